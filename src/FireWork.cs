/*
 * Plays the effect particle system when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class FireWork : MonoBehaviour
{
    public ParticleSystem effect;
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            effect.Play();
        }
    }
}
