/*
 * Aligns the player with a straight road section. On entry, a player heading within 30 degrees of
 * this trigger's forward takes the trigger's yaw and is moved sideways onto its centre line. While
 * keep is set, Update repeats this snap for the stored target until it exits.
 */
using UnityEngine;

public class PositionFixedTrigger : MonoBehaviour
{
    public GameObject target;
    /// <summary>
    /// Countdown to the next snap in Update. The first snap waits 0.5 s and later ones follow every
    /// 0.1 s.
    /// </summary>
    float times = 0.5f;
    public bool keep;
    void Start ()
    {
	
	}
	
	void Update ()
    {
        if (keep &&target != null)
        {
            
            times -= Time.deltaTime;
            if (times < 0)
            {
                Vector3 playerDir = target.transform.forward;
                // Heights are zeroed so only the horizontal heading counts toward the 30-degree
                // test. The test in OnTriggerEnter does not flatten its vectors.
                playerDir.y = 0;
                Vector3 roadDir = transform.forward;
                roadDir.y = 0;

                if (
                Vector3.Angle(
                    playerDir,
                    roadDir)
                < 30)
                {
                    target.transform.eulerAngles = new Vector3(target.transform.eulerAngles.x, transform.eulerAngles.y, target.transform.eulerAngles.z);
                    // In the trigger's local space, a local point (2.5, 0.3, 10) becomes (0, 0.3,
                    // 10), which keeps height and distance along the road.
                    Vector3 pos = transform.InverseTransformPoint(target.transform.position);
                    pos.x = 0;
                    pos = transform.TransformPoint(pos);
                    target.transform.position = pos;
                }
                times = 0.1f;
            }

        }
    }
    void OnTriggerExit(Collider other)
    {
        if (target != null && other.transform.root.gameObject == target)
        {
            target = null;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.tag == "Player")
        {
            target = other.transform.root.gameObject;
            Vector3 playerDir = other.transform.forward;
            Vector3 roadDir = transform.forward;
            Debug.Log( Vector3.Angle(
                    playerDir,
                    roadDir));

            if (
            Vector3.Angle(
                playerDir,
                roadDir)
            < 30)
            {
                target.transform.eulerAngles = new Vector3(target.transform.eulerAngles.x, transform.eulerAngles.y, target.transform.eulerAngles.z);
                Vector3 pos = transform.InverseTransformPoint(target.transform.position);
                pos.x = 0;
                pos = transform.TransformPoint(pos);
                target.transform.position = pos;
                target.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                // The existing speed is kept and pointed along the new heading, so a car at speed
                // 20 entering at an angle leaves at 20 straight down the road.
                target.GetComponent<Rigidbody>().velocity = target.transform.forward * target.GetComponent<Rigidbody>().velocity.magnitude;
            }
        }
    }
}
