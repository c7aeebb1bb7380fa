using UnityEngine;
using System;

/// <summary>
/// One wheel of a VehicleController: its visual, its collider, and what it does with the input.
/// </summary>
[Serializable]
public class WheelControl
{
    public Transform Transform;
    public WheelCollider Collider;
    /// <summary>
    /// Spin of the visual in degrees, accumulated by VehicleController.AlignWheel.
    /// </summary>
    public float Rotation;
    public bool HasTorque;
    public float Torque;
    public bool HasSteering;
    public float SteerAngle;
    public bool HasEBrake;
    /// <summary>
    /// Forward-friction stiffness read from the collider at start, restored when the e-brake is off.
    /// </summary>
    public float nomralStiffness;
    public WheelFrictionCurve fwheelFrinctionCure;
}
