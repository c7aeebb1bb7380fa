/*
 * Spawns the tip prefab once when the player's root object enters, then removes this trigger
 * object.
 */
using UnityEngine;

public class LoadTipTrigger : MonoBehaviour
{
    public GameObject tip;
	void Start ()
    {
        
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.tag == "Player")
        {
            Instantiate(tip);
            Destroy(gameObject);
        }
    }
}
