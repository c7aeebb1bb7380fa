/*
 * Polls the wheel's ground contact each frame and sends OnWheelHitEnter or OnWheelHitExit to the
 * touched objects. target is the object being touched, or this wheel's own object while airborne.
 */
using UnityEngine;

public class WheelColiiderEnter : MonoBehaviour
{
    public WheelCollider wheel;
    public bool hasHit;
    public GameObject target;
    public WheelHit hit;
    void Start ()
    {
        if (GetComponent<WheelCollider>() != null)
        {
            wheel = GetComponent<WheelCollider>();
        }
        else
        {
            // Without a WheelCollider the component disables itself, so Update never runs.
            this.enabled = false;
        }
        target = gameObject;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (wheel.GetGroundHit(out hit))
        {
            if (target != hit.collider.gameObject)
            {
                // After a landing the old target is this wheel's own object, which was never entered.
                if (hasHit)
                    target.SendMessage("OnWheelHitExit", SendMessageOptions.DontRequireReceiver);
                target = hit.collider.gameObject;
                hasHit = false;
            }

            // Enter is sent once per contact, because hasHit stays true while the same collider is
            // touched.
            if (!hasHit)
            {
                hit.collider.gameObject.SendMessage("OnWheelHitEnter", SendMessageOptions.DontRequireReceiver);
            }
            hasHit = true;
        }
        else
        {
            // Exit is sent only if an enter was sent. Losing contact then resets target to the
            // wheel itself.
            if (hasHit)
            {
                target.SendMessage("OnWheelHitExit", SendMessageOptions.DontRequireReceiver);
            }
            target = gameObject;
            hasHit = false;
        }
    }
}
