using UnityEngine;
using FluffyUnderware.Curvy;

namespace RootMotion {
    // Contains all controller axes.
    [System.Serializable]
    public enum Axis
    {
        /// <summary>
        /// X, Y and Z map to 0, 1 and 2, matching Vector3 component indices.
        /// </summary>
        X,
        Y,
        Z,
    }

}
