/*
 * Declares option enums for generator modules and the interfaces through which modules answer slot
 * data requests, create and destroy resources, and expose collections of components.
 */
using UnityEngine;
using PrinoDex.QuickRopes;

namespace FluffyUnderware.Curvy.Generator
{
    #region enums

    public enum CGReferenceMode
    {
        Source,
        Self,
    }

    public enum CGUVEnum
    {
        U,
        V,
    }

    public enum CGKeepAspectMode
    {
        Off,
        ScaleU,
        ScaleV,
    }

    public enum CGColliderEnum
    {
        None,
        Mesh,
        Box,
        Sphere
    }

    public enum CGYesNoAuto
    {
        Yes,
        No,
        Auto
    }
    #endregion

    #region Interfaces

    public interface IOnRequestProcessing
    {
        /// <summary>
        /// Returns data for the output slot that an input slot asked for, and params lets a caller
        /// pass zero or more request parameters.
        /// </summary>
        CGData[] OnSlotDataRequest(CGModuleInputSlot requestedBy, CGModuleOutputSlot requestedSlot, params CGDataRequestParameter[] requests);
    }

    /// <summary>
    /// Adds path length and closed state to the slot data request callback.
    /// </summary>
    public interface IOnRequestPath : IOnRequestProcessing
    {
        float PathLength { get; }

        bool PathIsClosed { get; }
    }

    public interface IExternalInput
    {
        bool SupportsIPE { get; }
    }

    public interface ICGResourceLoader
    {
        Component Create(CGModule module, string context);
        void Destroy(CGModule module, Component obj, string context, bool kill);
    }

    public interface ICGResourceCollection
    {
        Component[] ItemsArray { get; }
        int Count { get; }

    }


    #endregion
}
