/*
 * Drives a wheeled Rigidbody from cross-platform input. Each frame it applies motor torque,
 * e-brake torque with a changed forward friction, and steering to the wheel colliders, then places
 * each wheel mesh at its collider pose with an accumulated spin. Awake caches the body and its
 * drag, runs Initialize to check axis names and wheels, and sets the center of mass. Update and
 * FixedUpdate do nothing if that check failed. FixedUpdate caps horizontal speed and switches to a
 * separate drag while no throttle or brake input is held. The loop counter and raycast scratch
 * values are static, so every instance shares them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;



[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class VehicleController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake from GetComponent, replacing any inspector value.
    /// </summary>
    public Rigidbody rigibody;
    [SerializeField]
    public string ThrottleAxisName = "Vertical";
    [SerializeField]
    public string SteeringAxisName = "Horizontal";
    [SerializeField]
    public string EBrakeButtonName = "Jump";
    /// <summary>
    /// Initialize trims Wheels down to this count, and a larger count leaves the list unchanged.
    /// </summary>
    [SerializeField]
    public int NumWheels;
    [SerializeField]
    public List<WheelControl> Wheels = new List<WheelControl>();
    [SerializeField]
    public float EBrakePower;
    /// <summary>
    /// Forward-friction stiffness set on e-brake wheels while the brake input is nonzero. Each
    /// wheel gets back its own stored stiffness on release.
    /// </summary>
    [SerializeField]
    public float EBrakeStiffness = 2.0f;
    [SerializeField]
    public Vector3 CenterOfMass;
    [SerializeField]
    public bool HasInAirControl;
    [SerializeField]
    public float InAirYawSpeed;
    [SerializeField]
    public float InAirPitchSpeed;
    [SerializeField]
    public float InAirRollSpeed;
    [SerializeField]
    public bool LimitHorizontalVelocity;
    [SerializeField]
    public float MaxHorizontalVelocity;
	[SerializeField]
	public float NotCtrlGrag=2;
	float  normalDrag;
    public bool IsInitialized
    {
        get;
        private set;
    }
	/// <summary>
	/// When false, Update skips WheelUpdate, so no torque, brake or steering is written, but the
	/// wheel meshes still align.
	/// </summary>
	public bool isCanUse;
	Vector3 currentVelocity;
    void Awake()
    {
		rigibody = GetComponent<Rigidbody> ();
		// Captured before any drag switch, so FixedUpdate can restore the starting value.
		normalDrag = rigibody.drag;
        Initialize();
        if (!IsInitialized)
            Debug.LogError(string.Format("VehicleController: There were problems initializing {0}. This class will not run.", gameObject.name));
        // Runs even if initialization failed, since it only needs the Rigidbody.
        GetComponent<Rigidbody>().centerOfMass = CenterOfMass;
    }
    void FixedUpdate()
    {

        if (!IsInitialized)
        {
            return;
        }
		if (LimitHorizontalVelocity)
		{
				// Clamps only the XZ speed. For example, velocity (6, -3, 8) with a max of 5 has
				// horizontal length 10, so it becomes (3, 0, 4) and then gets y = -3 back.
				currentVelocity = GetComponent<Rigidbody>().velocity;
				currentVelocity.y = 0;
				if (currentVelocity.magnitude > MaxHorizontalVelocity)
				{
					currentVelocity.Normalize();
					currentVelocity *= MaxHorizontalVelocity;
					currentVelocity.y = GetComponent<Rigidbody>().velocity.y;
					GetComponent<Rigidbody>().velocity = currentVelocity;
				}

		}
		// Exact comparison, so any nonzero analog value, however small, keeps the normal drag.
		if (CrossPlatformInputManager.GetAxis (ThrottleAxisName) == 0 && CrossPlatformInputManager.GetAxis (EBrakeButtonName) == 0) {
			rigibody.drag =NotCtrlGrag;
		} else {
			rigibody.drag =normalDrag;
		}
    }
    void Update()
    {
        if (!IsInitialized)
        {
            return;
        }
		// The loop counter is the shared static index. OnGround also uses it, but only after this
		// loop has finished.
		for (index = 0; index < Wheels.Count; index++) {
			if (isCanUse) {
				WheelUpdate (Wheels [index]);
			}
		}
        // OnGround is true when any wheel collider touches ground, so in-air control needs every
        // wheel off the ground.
        if (HasInAirControl && !OnGround())
        {
			// Steering input drives both yaw and roll, and throttle drives pitch. Rates are per
			// second through Time.deltaTime. These read Input directly rather than
			// CrossPlatformInputManager.
			transform.Rotate(Vector3.down, -Input.GetAxis(SteeringAxisName) * InAirYawSpeed * Time.deltaTime, Space.Self);
			transform.Rotate(Vector3.right, -Input.GetAxis(ThrottleAxisName) * InAirPitchSpeed * Time.deltaTime, Space.Self);
			transform.Rotate(Vector3.forward, -Input.GetAxis(SteeringAxisName) * InAirRollSpeed * Time.deltaTime, Space.Self);
        }
		for (index = 0; index < Wheels.Count; index++) {
			AlignWheel(Wheels[index]);
		}
    }
	/// <summary>
	/// Static scratch fields shared by every VehicleController, and each use overwrites them before
	/// reading.
	/// </summary>
	static float wheelDistance;
	static float maxWheelDistance;
	static int index;
	static Vector3 colliderCenterPoint;
	static RaycastHit raycastHit;
    void AlignWheel(WheelControl wheel)
    {
        if (wheel.Transform == null)
        {
            return;
        }
		// The ray length is suspension travel plus wheel radius, and wheelDistance keeps that
		// maximum if the ray hits nothing.
		wheelDistance = maxWheelDistance = wheel.Collider.suspensionDistance + wheel.Collider.radius;
		colliderCenterPoint = wheel.Collider.transform.TransformPoint(wheel.Collider.center);
		if (Physics.Raycast(colliderCenterPoint, -wheel.Collider.transform.up, out raycastHit, maxWheelDistance))
			wheelDistance = raycastHit.distance;


		Vector3 localVelocity = rigibody.velocity;
		// Motion within 50 degrees of forward counts as forward and spins the wheel forward, and
		// anything else spins it backward. The rate is speed times 100 degrees per second: 2 m/s
		// over 0.02 s adds 4 degrees.
		if (Vector3.Angle(transform.forward, localVelocity) < 50f) {
			localVelocity.y = 0;
			wheel.Rotation += rigibody.velocity.magnitude*Time.deltaTime*100;
		} else {
			localVelocity.y = 0;
			wheel.Rotation -= rigibody.velocity.magnitude*Time.deltaTime*100;


		}
		        
		Vector3 temp;
        Quaternion quat;
        // Only the pose position is used, because the rotation is built from Rotation and the
        // steer angle below.
        wheel.Collider.GetWorldPose(out temp, out quat);
        wheel.Transform.position = temp;

        // X is the accumulated spin and Y is the collider's current steer angle. These are local
        // angles, so the parent's orientation still applies.
        wheel.Transform.localEulerAngles = new Vector3(wheel.Rotation, wheel.Collider.steerAngle, 0);
    }
    void Initialize()
    {
        // Starts true, and each failed check below sets it false while the rest still run, so
        // every problem is logged in one pass.
        IsInitialized = true;
		//delete extra wheels
		if (NumWheels < Wheels.Count)
		{
			// Drops entries past NumWheels: 6 entries with NumWheels 4 removes indices 4 and 5.
			Wheels.RemoveRange(NumWheels, Wheels.Count - NumWheels);
			Wheels.TrimExcess();
		}
        bool hasTorqueWheels = false;
        bool hasSteeringWheels = false;
		bool hasThrottleAxis = !string.IsNullOrEmpty(ThrottleAxisName);
		bool hasSteeringAxis = !string.IsNullOrEmpty(SteeringAxisName);
		bool hasEBrakeButton = !string.IsNullOrEmpty(EBrakeButtonName);
        // Any nonzero in-air rate counts as configured.
        bool hasInAirSpeeds = InAirYawSpeed != 0.0f || InAirPitchSpeed != 0.0f || InAirRollSpeed != 0.0f;
        if (hasThrottleAxis)
        {
            try
            {
                // Input.GetAxis throws for a name not defined in the input settings. The catch
                // logs that and fails initialization, and the value read is thrown away.
                Input.GetAxis(ThrottleAxisName);
            }
            catch
            {
                Debug.LogError(string.Format("VehicleController: {0}'s throttle axis ({1}) is not a valid axis name.", gameObject.name, ThrottleAxisName));
                IsInitialized = false;
            }
        }
        if (hasSteeringAxis)
        {
            try
            {
                Input.GetAxis(SteeringAxisName);
            }
            catch
            {
                Debug.LogError(string.Format("VehicleController: {0}'s steering axis ({1}) is not a valid axis name.", gameObject.name, SteeringAxisName));
                IsInitialized = false;
            }
        }
        if (hasEBrakeButton)
        {
            try
            {
                // The e-brake name is checked as an axis, which matches how WheelUpdate reads it.
                Input.GetAxis(EBrakeButtonName);
            }
            catch
            {
                Debug.LogError(string.Format("VehicleController: {0}'s e-brake button ({1}) is not a valid button name.", gameObject.name, EBrakeButtonName));
                IsInitialized = false;
            }
        }
		for (index = 0; index < Wheels.Count; ++index)
        {
			WheelControl wheel = Wheels [index];
			if (wheel.Collider != null)
			{
				// Stores the collider's starting forward stiffness and friction curve, so
				// WheelUpdate can restore them when the e-brake is released.
				wheel.nomralStiffness = wheel.Collider.forwardFriction.stiffness;
				wheel.fwheelFrinctionCure = wheel.Collider.forwardFriction;
			}
            // A wheel flagged for torque or steering with a zero amount only gets a warning and
            // does not fail initialization.
            if (wheel.HasTorque)
            {
                if (wheel.Torque != 0.0f)
                {
                    hasTorqueWheels = true;
                }
                else
                {
                    Debug.LogWarning(string.Format("VehicleController: {0}'s wheel #{1} is set to have torque but no torque value.", gameObject.name, index + 1));
                }
            }
            if (wheel.HasSteering)
            {
                if (wheel.SteerAngle != 0.0f)
                {
                    hasSteeringWheels = true;
                }
                else
                {
                    Debug.LogWarning(string.Format("VehicleController: {0}'s wheel #{1} is set to have steering but no steer angle.", gameObject.name, index + 1));
                }
            }
            if (wheel.Transform == null)
            {
                Debug.LogWarning(string.Format("VehicleController: {0}'s wheel #{1} does not have an object.", gameObject.name, index + 1));
            }
            // A missing collider is the only per-wheel problem that fails initialization, since
            // the per-frame wheel methods use the collider without a null check.
            if (wheel.Collider == null)
            {
                Debug.LogError(string.Format("VehicleController: {0}'s wheel #{1} does not have a wheel collider.", gameObject.name, index + 1));
                IsInitialized = false;
            }
        }
        // The paired checks below flag input setup and wheel setup that disagree, and they are
        // warnings only.
        if (hasThrottleAxis && !hasTorqueWheels)
            Debug.LogWarning(string.Format("VehicleController: {0} has a throttle axis but no wheels with torque.", gameObject.name));
        if (!hasThrottleAxis && hasTorqueWheels)
            Debug.LogWarning(string.Format("VehicleController: {0} has wheels with torque but no throttle axis.", gameObject.name));
        if (hasSteeringAxis && !hasSteeringWheels)
            Debug.LogWarning(string.Format("VehicleController: {0} has a steering axis but no wheels with steering angles.", gameObject.name));
        if (!hasSteeringAxis && hasSteeringWheels)
            Debug.LogWarning(string.Format("VehicleController: {0} has wheels with steering angles but no steering axis.", gameObject.name));
        if (hasEBrakeButton && EBrakePower == 0.0f)
            Debug.LogWarning(string.Format("VehicleController: {0} has an e-brake button but no e-brake power.", gameObject.name));
        if (!hasEBrakeButton && EBrakePower != 0.0f)
            Debug.LogWarning(string.Format("VehicleController: {0} has e-brake power but no e-brake button.", gameObject.name));
        if (HasInAirControl && !hasInAirSpeeds)
            Debug.LogWarning(string.Format("VehicleController: {0} has in-air control but has no in-air speeds.", gameObject.name));
        if (!HasInAirControl && hasInAirSpeeds)
            Debug.LogWarning(string.Format("VehicleController: {0} has in-air speeds but does not have in-air control.", gameObject.name));
        if (LimitHorizontalVelocity && MaxHorizontalVelocity == 0.0f)
            Debug.LogWarning(string.Format("VehicleController: {0} has a maximum horizontal velocity of 0.", gameObject.name));
    }
    bool OnGround()
    {
		// Returns at the first grounded wheel, and an empty list gives false.
		for (index = 0; index < Wheels.Count; ++index)
        {
			if (Wheels[index].Collider.isGrounded)
                return true;
        }
        return false;
    }
    void WheelUpdate(WheelControl wheel)
    {
        // The throttle axis scales full torque: Torque 300 at axis 0.5 gives 150, and a negative
        // axis reverses it.
        wheel.Collider.motorTorque = wheel.Torque *CrossPlatformInputManager.GetAxis(ThrottleAxisName);
        if (wheel.HasEBrake)
        {
			// Brake torque scales with the brake input. While that input is nonzero the forward
			// stiffness becomes EBrakeStiffness, and at exactly 0 the stored normal stiffness
			// returns. The edited curve is assigned back because WheelFrictionCurve is a struct,
			// so forwardFriction hands out a copy.
			wheel.Collider.brakeTorque =EBrakePower* CrossPlatformInputManager.GetAxis(EBrakeButtonName);
			if (CrossPlatformInputManager.GetAxis (EBrakeButtonName) == 0) {
				wheel.fwheelFrinctionCure.stiffness = wheel.nomralStiffness;
				wheel.Collider.forwardFriction = wheel.fwheelFrinctionCure;
			} else {
				wheel.fwheelFrinctionCure.stiffness = EBrakeStiffness;
				wheel.Collider.forwardFriction = wheel.fwheelFrinctionCure;
			}
        }
        if (wheel.HasSteering)
        {
            // The steering axis scales the angle: SteerAngle 30 at input -1 gives -30.
            wheel.Collider.steerAngle = wheel.SteerAngle *CrossPlatformInputManager.GetAxis(SteeringAxisName);
        }

    }
}
