// The start: plays the engine's part for one race scene built from the game's own classes, drives
// the car down the road past a two-trigger jump, a star and a crate, and prints what the game shows.
using System;
using UnityEngine;
using UnityEngine.UI;

class Program
{
    static void Main()
    {
        // The player's saved game, as an earlier session leaves it.
        PlayerPrefs.SetInt("money", 1200);
        // With these saved values Coins is expected to show 1200 and the level label "Level 03",
        // as in the HUD tests.
        PlayerPrefs.SetInt("nowlevel", 3);

        // The stunt HUD pairs a line display with a detector that feeds it. The prefab gets a Text
        // so each line cloned from it has one to write into.
        GameObject hud = new GameObject("StuntHud");
        StuntInfoShow show = hud.AddComponent<StuntInfoShow>();
        show.simpleText = Host.Prefab("StuntText");
        show.simpleText.AddComponent<Text>();
        hud.AddComponent<StuntDetector>().stuntInfoShow = show;
        GameObject coins = new GameObject("Coins");
        coins.AddComponent<Coins>().text = coins.AddComponent<Text>();
        GameObject level = new GameObject("Level");
        level.AddComponent<Text>();
        level.AddComponent<LevelText>().ftx = "Level ";

        Collider road = new GameObject("Road").AddComponent<Collider>();
        GameObject car = new GameObject("Car");
        car.tag = "Player";
        // The car stays inactive until its wheels are in place, so the controller's set-up on
        // activation sees all four.
        car.SetActive(false);
        Collider body = car.AddComponent<Collider>();
        VehicleController vehicle = car.AddComponent<VehicleController>();
        vehicle.NumWheels = 4;
        vehicle.EBrakePower = 3000;
        vehicle.isCanUse = true;
        // Even indices sit on the left (x -0.8), and indices 0 and 1 at the front (z 1.3). The
        // front pair steers up to 30 degrees; the rear pair drives with 400 and takes the e-brake.
        for (int i = 0; i < 4; i++)
        {
            GameObject w = new GameObject("Wheel" + i);
            w.transform.parent = car.transform;
            w.transform.localPosition = new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0.3f, i < 2 ? 1.3f : -1.3f);
            WheelControl wheel = new WheelControl();
            wheel.Collider = w.AddComponent<WheelCollider>();
            // Every wheel touches the road, so the car counts as grounded and in-air yaw does not
            // turn it.
            wheel.Collider.ground = road;
            wheel.Transform = new GameObject("WheelMesh" + i).transform;
            wheel.Transform.parent = car.transform;
            wheel.HasTorque = wheel.HasEBrake = i >= 2;
            wheel.Torque = i >= 2 ? 400 : 0;
            wheel.HasSteering = i < 2;
            wheel.SteerAngle = i < 2 ? 30 : 0;
            vehicle.Wheels.Add(wheel);
        }
        car.SetActive(true);

        // The props stand 15 units apart from z 20: the jump triggers at 20 and 35, the star at
        // 50, the crate at 65.
        GameObject[] props = new GameObject[4];
        for (int i = 0; i < 2; i++)
        {
            props[i] = new GameObject("JumpTrigger" + i);
            StuntTrigger trigger = props[i].AddComponent<StuntTrigger>();
            trigger.stuntName = "飞跃";
            trigger.keepTime = 2;
        }
        props[2] = new GameObject("Star");
        props[2].AddComponent<StarItem>().eatEffect = Host.Prefab("StarEffect");
        props[3] = new GameObject("Crate");
        props[3].AddComponent<Rigidbody>();
        RoadDyItem crate = props[3].AddComponent<RoadDyItem>();
        crate.itemName = "木箱";
        crate.destoryTime = 1;
        for (int i = 0; i < props.Length; i++)
            props[i].transform.position = new Vector3(0, 0, 20 + 15 * i);

        // Full throttle and a little steering; the host moves the car as physics would.
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Horizontal", 0.5f);
        // No Rigidbody is added here; this is the one the car has once VehicleController is on it,
        // which the driving tests also rely on.
        Rigidbody rigidbody = car.GetComponent<Rigidbody>();
        for (int frame = 0; frame < 230; frame++)
        {
            // The speed is set again each frame, overriding whatever the last frame left in the
            // velocity. At 20 units a second and 0.02 s a frame, the car covers 0.4 units a frame
            // and 92 units in 230 frames.
            rigidbody.velocity = Vector3.forward * 20;
            // The position before the frame and after the move bracket one step, so a prop is
            // struck on the single frame the car crosses its z.
            float before = car.transform.position.z;
            Host.Frame();
            car.transform.position += rigidbody.velocity * Time.deltaTime;
            foreach (GameObject prop in props)
            {
                // Removed props compare equal to null, so the eaten star and the expired crate are
                // skipped.
                if (prop != null && before < prop.transform.position.z && car.transform.position.z >= prop.transform.position.z)
                {
                    // The crate has a Rigidbody and is struck as a collision; the triggers and the
                    // star are entered as triggers. The two jump triggers, 15 units apart, are
                    // crossed 0.75 s apart, within their keepTime of 2.
                    if (prop == props[3])
                        prop.SendMessage("OnCollisionEnter", new Collision { collider = body });
                    else
                        prop.SendMessage("OnTriggerEnter", body);
                }
            }
        }

        Console.WriteLine("After {0:F1} s the car is at {1}", Time.time, car.transform.position);
        foreach (WheelControl wheel in vehicle.Wheels)
            Console.WriteLine("{0}: motor torque {1}, steer angle {2}, brake torque {3}", wheel.Collider.gameObject.name, wheel.Collider.motorTorque, wheel.Collider.steerAngle, wheel.Collider.brakeTorque);
        foreach (StuntTextData line in show.list)
            Console.WriteLine("Stunt line: " + line.info.text);
        Console.WriteLine("Coins: " + coins.GetComponent<Text>().text);
        Console.WriteLine("Level text: " + level.GetComponent<Text>().text);
        Console.WriteLine("Sounds played: " + string.Join(", ", MasterAudio.played));
        // The crate is hit at about 3.25 s and, with destoryTime 1, is expected to be gone before
        // the run ends at 4.6 s.
        Console.WriteLine("Crate still on the road: " + (props[3] != null));
    }
}
