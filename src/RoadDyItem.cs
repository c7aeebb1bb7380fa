/*
 * A breakable road prop. It stays kinematic until Start, then sleeps until something hits it. Each
 * collision may play hitSound, and the first collision records a stunt and can schedule removal.
 */
using UnityEngine;

public class RoadDyItem : MonoBehaviour {
	
    public string itemName;
    public bool hasHit;
    public bool playSoundOnlyOneTime;
    public bool onlyWithPlayer;
    public float destoryTime = -1;
	public string  hitSound = "Smash_Wood";
	// Use this for initialization
	void Awake ()
    {
        GetComponent<Rigidbody>().isKinematic = true;
	}

    void Start()
    {
        GetComponent<Rigidbody>().isKinematic = false;
        // Sleep keeps the now non-kinematic body still until a contact wakes it.
        GetComponent<Rigidbody>().Sleep();
    }
    void OnCollisionEnter(Collision collision)
    {
        // Without playSoundOnlyOneTime the sound plays on every collision, limited to
        // player-rooted hits when onlyWithPlayer is set.
        if (!playSoundOnlyOneTime)
        {
            if (onlyWithPlayer)
            {
                if (collision.transform.root.tag == "Player")
                {
					MasterAudio.PlaySound3DAndForget (hitSound, transform);
                }
            }
            else
            {
				MasterAudio.PlaySound3DAndForget (hitSound, transform);
            }
        }
        if (!hasHit)
        {
            if(playSoundOnlyOneTime)
            {
                if (onlyWithPlayer)
                {
                    if (collision.transform.root.tag == "Player")
                    {
						MasterAudio.PlaySound3DAndForget (hitSound, transform);
                    }
                }
                else
                {
					MasterAudio.PlaySound3DAndForget (hitSound, transform);
                }
            }
            // hasHit is set on the first collision even when that hit played no sound. With both
            // flags set and a non-player first hit, no sound ever plays.
            hasHit = true;
            StuntDetector.single.AddStunts(itemName, gameObject, 1);
            // The default of -1 never destroys the prop. A value of 3 removes it 3 s after the
            // first hit.
            if (destoryTime > 0)
            {
                Destroy(gameObject, destoryTime);
            }
           
        }
    }
}
