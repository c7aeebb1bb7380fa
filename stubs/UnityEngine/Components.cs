// Stand-in for Unity (UnityEngine): physics, particle and rendering components.
// Nothing is simulated: components hold their values, and the host sets what a simulation
// would (velocity, a wheel's ground) and sends the trigger and collision messages.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 centerOfMass;
        public float drag;
        public bool isKinematic;

        public void Sleep()
        {
        }
    }

    public class Collider : Component
    {
    }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }

    public struct WheelHit
    {
        public Collider collider;
    }

    public class WheelCollider : Collider
    {
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public Vector3 center;
        public float steerAngle;
        public float motorTorque;
        public float brakeTorque;
        public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
        // Host side: what the wheel stands on, null while in the air.
        public Collider ground;

        public bool isGrounded
        {
            get { return ground != null; }
        }

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit { collider = ground };
            return isGrounded;
        }

        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.TransformPoint(center);
            quat = transform.rotation;
        }
    }

    public class Collision
    {
        public Collider collider;

        public Transform transform
        {
            get { return collider.transform; }
        }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public struct RaycastHit
    {
        public float distance;
    }

    public static class Physics
    {
        // No colliders are simulated, so a ray finds nothing.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }

    public enum RigidbodyConstraints { None = 0 }

    public class ParticleSystem : Component
    {
        public float startSpeed = 5;
        public float startLifetime = 5;
        public float emissionRate = 10;
        public float duration = 5;
        public bool playOnAwake = true;
        float playedAt = float.NegativeInfinity;

        void Awake()
        {
            if (playOnAwake)
                Play();
        }

        public void Play()
        {
            playedAt = Time.time;
        }

        // Alive from Play until its duration and the last particle's lifetime have passed.
        public bool IsAlive()
        {
            return Time.time < playedAt + duration + startLifetime;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material()
        {
        }

        public Material(Material source)
        {
            color = source.color;
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial = new Material();
        Material own;

        // As in Unity, the first read gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (own == null)
                    own = new Material(sharedMaterial);
                return own;
            }
        }
    }

    public class Sprite : Object
    {
    }
}
