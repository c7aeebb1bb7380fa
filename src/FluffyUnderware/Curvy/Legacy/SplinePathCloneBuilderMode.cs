/*
 * Single enum choosing individual or grouped cloning for the path builder.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Legacy
{
    public enum SplinePathCloneBuilderMode
    {
        CloneIndividual,
        CloneGroup
    }
}
