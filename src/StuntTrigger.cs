/*
 * On entry by a collider tagged Player, this reports stuntName with keepTime to the stunt
 * detector. When slowMode is set, slowdown starts for any entering collider.
 */
using UnityEngine;

public class StuntTrigger : MonoBehaviour
{
    public string stuntName;
    public bool slowMode;
    public float keepTime = 1;
    void Start ()
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            StuntDetector.single.AddStunts(stuntName, gameObject, keepTime);
        }

        if (slowMode)
        {
            StuntDetector.single.StarSlow(0.5f);
        }
    }
}
