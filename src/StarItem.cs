/*
 * A spinning pickup. When the player's root enters, it spawns eatEffect, records a stunt under its
 * fixed name, plays a sound and removes itself.
 */
using UnityEngine;

public class StarItem : MonoBehaviour {
    public GameObject eatEffect;
	void Start ()
    {
	
	}
	

	void Update ()
    {
        // 300 degrees per second about Y, independent of frame rate.
        transform.Rotate(0, 300 * Time.deltaTime, 0);
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.tag == "Player")
        {
            Instantiate(eatEffect, transform.position, transform.rotation);
            StuntDetector.single.AddStunts("星星", gameObject, 1);
            MasterAudio.PlaySound("Eat_Start");
            Destroy(gameObject);
        }
    }
}
