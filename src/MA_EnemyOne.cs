/*
 * Moves a falling enemy by per-frame steps picked once in Awake, spins it about the vertical axis,
 * and spawns an explosion at its position on every collision. Only the height check in Update
 * removes it.
 */
using UnityEngine;

public class MA_EnemyOne : MonoBehaviour
{
    public GameObject ExplosionParticlePrefab;

    private Transform trans;
    private float speed;
    private float horizSpeed;

    void Awake()
    {
        useGUILayout = false;
        trans = transform;
        speed = Random.Range(-3, -8) * Time.deltaTime;   // speed is negative because it will be falling downward
        horizSpeed = Random.Range(-3, 3) * Time.deltaTime;
    }

    void OnCollisionEnter(Collision collision)
    {
        // The enemy is not destroyed here, so several collisions each spawn an explosion.
        Instantiate(ExplosionParticlePrefab, trans.position, Quaternion.identity); 
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 vec = trans.position;
        vec.x += horizSpeed;
        vec.y += speed;
        trans.position = vec;

        trans.Rotate(Vector3.down * 300 * Time.deltaTime);

        // Below y = -5 the enemy is removed.
        if (trans.position.y < -5)
            Destroy(gameObject);
    }
}
