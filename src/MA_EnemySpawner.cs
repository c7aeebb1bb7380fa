using UnityEngine;

public class MA_EnemySpawner : MonoBehaviour
{
    public GameObject Enemy;     // game object to instantiate
    public bool spawnerEnabled;

    private Transform trans;
    private float nextSpawnTime;  // the time after which the game object will be instantiated

    void Awake()
    {
        useGUILayout = false;
        trans = transform;
        nextSpawnTime = Time.time + Random.Range(0.3f, 0.7f);
    }

    void Update()
    {
        if (!spawnerEnabled)
            return;

        if (Time.time >= nextSpawnTime)
        {
            Vector3 vec = trans.position;
            // Spawns one or two enemies, since the upper bound is excluded.
            int enemyNum = Random.Range(1, 3);

            for (int i = 0; i < enemyNum; i++)
            {   // "enemyNum" sets the # of game objects to instantiate
                // Each spawn shifts x from the previous one, so the second enemy can land up to 12
                // units from the spawner.
                vec.x = Random.Range(vec.x - 6, vec.x + 6);   // randomly selects the x position within a range

                Instantiate(Enemy, vec, Enemy.transform.rotation);
            }

            nextSpawnTime = Time.time + Random.Range(0.3f, 0.7f);  // readies instantiation after a time interval
        }
    }
}
