/*
 * Drives VehicleController through the host's frames with a two-wheel car and checks what reaches
 * the wheel colliders and the rigid body. The file also covers the wheel-contact messages, the
 * road-line snapping trigger and the speed-driven smoke. Car builds the car inactive and runs each
 * test's set-up before activation, so changed fields and set-up errors are in place when the
 * controller initialises.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
    // A car of two wheels: the first drives, steers and brakes; the second only takes torque.
    static VehicleController Car(Action<VehicleController> setUp)
    {
        GameObject car = new GameObject("Car");
        // The car stays inactive until setUp has run, because the controller's checks happen on
        // activation.
        car.SetActive(false);
        VehicleController vehicle = car.AddComponent<VehicleController>();
        for (int i = 0; i < 2; i++)
        {
            WheelControl wheel = new WheelControl();
            wheel.Collider = new GameObject("Wheel" + i).AddComponent<WheelCollider>();
            wheel.Collider.transform.parent = car.transform;
            wheel.Collider.transform.localPosition = new Vector3(i, 0, 2);
            wheel.Collider.forwardFriction = new WheelFrictionCurve { stiffness = 1.5f };
            wheel.Transform = new GameObject("Mesh" + i).transform;
            // Only wheel 0 drives, steers and brakes. Both wheels have Torque 100 and SteerAngle
            // 20, so a value on wheel 1 comes from the controller, not from its flags.
            wheel.HasTorque = wheel.HasSteering = wheel.HasEBrake = i == 0;
            wheel.Torque = 100;
            wheel.SteerAngle = 20;
            vehicle.Wheels.Add(wheel);
        }
        vehicle.NumWheels = 2;
        vehicle.EBrakePower = 50;
        vehicle.isCanUse = true;
        setUp(vehicle);
        car.SetActive(true);
        return vehicle;
    }

    [Fact]
    public void InputReachesTheWheelsAndTheDragFollowsIt()
    {
        VehicleController vehicle = Car(v => v.GetComponent<Rigidbody>().drag = 0.3f);
        vehicle.transform.position = new Vector3(0, 0, 5);
        WheelCollider front = vehicle.Wheels[0].Collider;
        WheelCollider rear = vehicle.Wheels[1].Collider;
        Input.SetAxis("Vertical", 0.5f);
        Input.SetAxis("Horizontal", -1);
        Input.SetAxis("Jump", 1);
        Host.Frame();
        // Throttle 0.5 × Torque 100 gives 50 on both wheels, and steer -1 × 20 gives -20 on the
        // steering wheel only. Jump 1 × EBrakePower 50 gives brake 50 on the e-brake wheel only,
        // whose forward stiffness rises from 1.5 to 2 while it brakes.
        Assert.Equal(new float[] { 50, 50, -20, 0, 50, 0, 2, 1.5f }, new float[] { front.motorTorque, rear.motorTorque, front.steerAngle, rear.steerAngle, front.brakeTorque, rear.brakeTorque, front.forwardFriction.stiffness, rear.forwardFriction.stiffness });
        // While input is held, the drag set in setUp stays.
        Assert.Equal(0.3f, vehicle.rigibody.drag);
        // The mesh follows its collider: the car at z 5 plus local (1, 0, 2) gives (1, 0, 7).
        Assert.Equal(new Vector3(1, 0, 7), vehicle.Wheels[1].Transform.position);

        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Jump", 0);
        Host.Frame();
        Assert.Equal(1.5f, front.forwardFriction.stiffness);
        // Releasing the input puts the stiffness back and switches the drag to NotCtrlGrag.
        Assert.Equal(vehicle.NotCtrlGrag, vehicle.rigibody.drag);

        vehicle.isCanUse = false;
        Input.SetAxis("Vertical", 1);
        Host.Frame();
        // With isCanUse false, input no longer reaches the wheels.
        Assert.Equal(0, front.motorTorque);
    }

    [Fact]
    public void HorizontalSpeedIsClampedAndTheBodyTurnsOnlyInTheAir()
    {
        VehicleController vehicle = Car(v =>
        {
            v.LimitHorizontalVelocity = true;
            v.MaxHorizontalVelocity = 25;
            v.HasInAirControl = true;
            v.InAirYawSpeed = 90;
        });
        // The horizontal speed is |(30, 40)| = 50, twice the limit of 25, so x and z are halved to
        // 15 and 20 while y keeps 5.
        vehicle.rigibody.velocity = new Vector3(30, 5, 40);
        Input.SetAxis("Horizontal", 1);
        Host.Frame();
        Assert.Equal(15, vehicle.rigibody.velocity.x, 3);
        Assert.Equal(5, vehicle.rigibody.velocity.y, 3);
        Assert.Equal(20, vehicle.rigibody.velocity.z, 3);
        // No wheel has ground, so the car is in the air: 90 degrees a second × steer 1 × a 0.02 s
        // frame gives 1.8.
        Assert.Equal(1.8f, vehicle.transform.eulerAngles.y, 3);

        vehicle.Wheels[1].Collider.ground = new GameObject("Road").AddComponent<Collider>();
        Host.Frame();
        // One wheel on the road is enough to stop in-air yaw, so the angle stays at 1.8.
        Assert.Equal(1.8f, vehicle.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void SetUpErrorsLeaveTheCarUninitialisedAndExtraWheelsGo()
    {
        // An unknown axis name, or a wheel without a collider, leaves IsInitialized false and logs
        // a message naming the car and the fault's place.
        Assert.False(Car(v => v.ThrottleAxisName = "Throttle").IsInitialized);
        Assert.Contains("Car's throttle axis (Throttle) is not a valid axis name.", log.ToString());
        Assert.False(Car(v => v.Wheels[1].Collider = null).IsInitialized);
        Assert.Contains("Car's wheel #2 does not have a wheel collider.", log.ToString());

        // A NumWheels below the list length trims the extra wheels.
        VehicleController oneWheel = Car(v => v.NumWheels = 1);
        Assert.True(oneWheel.IsInitialized);
        Assert.Single(oneWheel.Wheels);
    }

    class Ground : MonoBehaviour
    {
        public static List<string> heard = new List<string>();

        void OnWheelHitEnter()
        {
            heard.Add(gameObject.name + " enter");
        }

        void OnWheelHitExit()
        {
            heard.Add(gameObject.name + " exit");
        }
    }

    [Fact]
    public void WheelTellsTheGroundItLandsOnAndLeaves()
    {
        Ground.heard.Clear();
        WheelCollider wheel = new GameObject("Wheel").AddComponent<WheelCollider>();
        wheel.gameObject.AddComponent<WheelColiiderEnter>();
        Collider road = new GameObject("Road").AddComponent<Collider>();
        road.gameObject.AddComponent<Ground>();
        Collider ramp = new GameObject("Ramp").AddComponent<Collider>();
        ramp.gameObject.AddComponent<Ground>();
        // The road twice in a row raises one enter. Switching to the ramp raises the road's exit,
        // then the ramp's enter, and null raises the ramp's exit.
        foreach (Collider ground in new[] { road, road, ramp, null })
        {
            wheel.ground = ground;
            Host.Frame();
        }
        Assert.Equal(new[] { "Road enter", "Road exit", "Ramp enter", "Ramp exit" }, Ground.heard);
    }

    [Fact]
    public void PlayersCarIsPutOnTheRoadLineWhileItKeepsToTheRoad()
    {
        GameObject road = new GameObject("Road");
        // Turned 90 degrees, the road runs along world x through z 0.
        road.transform.eulerAngles = new Vector3(0, 90, 0);
        PositionFixedTrigger trigger = road.AddComponent<PositionFixedTrigger>();
        Collider body = Player();
        Rigidbody car = body.gameObject.AddComponent<Rigidbody>();
        car.transform.position = new Vector3(5, 0, 2);
        car.transform.eulerAngles = new Vector3(0, 70, 0);
        car.velocity = new Vector3(0, 0, 10);
        // Entering snaps the car onto the line: yaw 90, z 0, and the speed of 10 now along x.
        road.SendMessage("OnTriggerEnter", body);
        Assert.Equal(90, car.transform.eulerAngles.y, 3);
        Assert.Equal(0, car.transform.position.z, 3);
        Assert.Equal(10, car.velocity.x, 3);

        trigger.keep = true;
        car.transform.position = new Vector3(8, 0, 1);
        // With keep set, the car is put back on the line again: it is still at z 1 after 24 frames
        // and at 0 after 26.
        Host.Frame(24);
        Assert.Equal(1, car.transform.position.z, 3);
        Host.Frame(2);
        Assert.Equal(0, car.transform.position.z, 3);

        road.SendMessage("OnTriggerExit", body);
        Assert.Null(trigger.target);
        car.transform.eulerAngles = Vector3.zero;
        car.transform.position = new Vector3(8, 0, 1);
        // After the exit clears the target, a car facing 90 degrees away from the road is left at
        // z 1 when it enters.
        road.SendMessage("OnTriggerEnter", body);
        Assert.Equal(1, car.transform.position.z, 3);
    }

    [Fact]
    public void SmokeStopsAboveFiveUnitsPerSecond()
    {
        GameObject car = new GameObject("Car");
        SmokePar smoke = car.AddComponent<SmokePar>();
        smoke.smoke = car.AddComponent<ParticleSystem>();
        smoke.smoke.emissionRate = 30;
        Host.Frame();
        car.transform.position += new Vector3(0, 0, 0.2f);
        // 0.2 units in one 0.02 s frame is 10 units a second, above 5, so emission stops. Then
        // 0.05 units is 2.5 units a second, so the rate of 30 comes back.
        Host.Frame();
        Assert.Equal(0, smoke.smoke.emissionRate);
        car.transform.position += new Vector3(0, 0, 0.05f);
        Host.Frame();
        Assert.Equal(30, smoke.smoke.emissionRate);
    }
}
