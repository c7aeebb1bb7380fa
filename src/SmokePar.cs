/*
 * Turns off smoke emission while this object moves faster than 5 units per second and restores the
 * emission rate read in Start otherwise.
 */
using UnityEngine;

public class SmokePar : MonoBehaviour
{
    public ParticleSystem smoke;
    public float speed;
    public float startSpeedScale = 1;
    public float startLifeScale =1;
    public float emisScale = 1;
    float startSpeed;
    float startLife;
    float startemis;
    Vector3 oldPosition;
    void Start ()
    {
        oldPosition = transform.position;
        startSpeed = smoke.startSpeed;
        startLife = smoke.startLifetime;
        startemis = smoke.emissionRate;
	}
	

	void Update ()
    {
        // Speed is estimated from one frame's displacement. Moving 0.1 units in 0.016 s gives
        // 6.25, which stops the smoke.
        speed = ((transform.position - oldPosition) / Time.deltaTime).magnitude;
        oldPosition = transform.position;

        if (speed >5)
        {
           smoke.emissionRate = 0;
        }
        else
        {
            smoke.emissionRate = startemis;
        }
    }
}
