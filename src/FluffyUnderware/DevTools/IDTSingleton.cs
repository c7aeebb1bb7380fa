/*
 * Contract letting an existing singleton merge with a newly loaded instance.
 */
namespace FluffyUnderware.DevTools
{
    public interface IDTSingleton
    {
        void MergeDoubleLoaded(IDTSingleton newInstance);
    }
}
