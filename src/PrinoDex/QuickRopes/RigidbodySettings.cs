/*
 * Serializable bundle of Rigidbody settings, edited in the inspector as one field.
 */
using UnityEngine;

namespace PrinoDex.QuickRopes
{
    [System.Serializable]
    public struct RigidbodySettings
    {
        /// <summary>
        /// Min keeps the inspector value at 0.001 or above, so mass stays positive.
        /// </summary>
        [Min(0.001f)]
        public float mass;

        [Min(0.0f)]
        public float drag;

        [Min(0.0f)]
        public float angularDrag;

        public bool useGravity;
        public bool isKinematic;
        public RigidbodyInterpolation interpolate;
        public CollisionDetectionMode collisionDetection;
        
        [SerializeField]
        public RigidbodyConstraints constraints;

        /// <summary>
        /// Range limits the inspector value to 6 through 100.
        /// </summary>
        [Range(6, 100)]
        public int solverCount;
    }
}
