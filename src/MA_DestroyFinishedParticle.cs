using UnityEngine;

// Attaching this script to a particle effect will cause it to destroy its gameObject whenever the particles have all completed their lifetimes.
public class MA_DestroyFinishedParticle : MonoBehaviour
{
    private ParticleSystem particles;

    // Use this for initialization
    void Awake()
    {
        useGUILayout = false;
        particles = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        // IsAlive is false once all particles, including child systems, have expired.
        if (!particles.IsAlive())
            Destroy(gameObject);
    }
}
