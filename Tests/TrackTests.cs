/*
 * Checks track props, a spline placer, the MasterAudio demo scripts and two small debug scripts by
 * stepping frames and sending trigger and collision messages. AssertColor compares colours channel
 * by channel within 0.01, since halved and faded colours come from float arithmetic.
 */
using FluffyUnderware.Curvy;
using UnityEngine;
using Xunit;

public class TrackTests : GameTest
{
    static void AssertColor(Color expected, Color actual)
    {
        Assert.Equal(new[] { expected.r, expected.g, expected.b, expected.a }, new[] { actual.r, actual.g, actual.b, actual.a }, (a, b) => System.Math.Abs(a - b) < 0.01f);
    }

    [Fact]
    public void DoorCyclesItsOwnColourAndStartsAgain()
    {
        GameObject door = new GameObject("Door");
        Renderer renderer = door.AddComponent<Renderer>();
        door.AddComponent<ColorDoor>();
        // The door shows red, green and yellow at half strength, 15 frames (0.3 s) apiece, then
        // red again. It colours its own material, so the shared one stays white.
        Host.Frame(16);
        AssertColor(Color.red * 0.5f, renderer.material.color);
        Host.Frame(15);
        AssertColor(Color.green * 0.5f, renderer.material.color);
        Host.Frame(15);
        AssertColor(Color.yellow * 0.5f, renderer.material.color);
        Host.Frame(15);
        AssertColor(Color.red * 0.5f, renderer.material.color);
        AssertColor(Color.white, renderer.sharedMaterial.color);
    }

    [Fact]
    public void RingHidesOnAnyHitFireworkPlaysForThePlayerAndTheTipSpawnsOnce()
    {
        FireRing ring = new GameObject("Ring").AddComponent<FireRing>();
        ring.t0 = new GameObject("Flame0");
        ring.t1 = new GameObject("Flame1");
        Collider rock = new GameObject("Rock").AddComponent<Collider>();
        // A rock's hit is enough to hide both flames.
        ring.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = rock });
        Assert.False(ring.t0.activeSelf || ring.t1.activeSelf);

        GameObject effect = new GameObject("Sparks");
        effect.SetActive(false);
        FireWork firework = new GameObject("Firework").AddComponent<FireWork>();
        firework.effect = effect.AddComponent<ParticleSystem>();
        firework.effect.playOnAwake = false;
        effect.SetActive(true);
        firework.gameObject.SendMessage("OnTriggerEnter", rock);
        // The firework plays only for the player.
        Assert.False(firework.effect.IsAlive());
        firework.gameObject.SendMessage("OnTriggerEnter", Player());
        Assert.True(firework.effect.IsAlive());

        LoadTipTrigger tipTrigger = new GameObject("TipTrigger").AddComponent<LoadTipTrigger>();
        tipTrigger.tip = Host.Prefab("Tip");
        tipTrigger.gameObject.SendMessage("OnTriggerEnter", Player());
        Host.Frame();
        Assert.True(tipTrigger == null);
        // The tip trigger spawns one tip and removes itself.
        Assert.Single(Host.objects.FindAll(go => go.name == "Tip(Clone)"));
    }

    [Fact]
    public void BigTestStandsOnTheRoadSpline()
    {
        CurvySpline road = new GameObject("Road").AddComponent<CurvySpline>();
        road.transform.position = new Vector3(100, 0, 0);
        // The path runs 10 units up z from the spline's origin at (100, 0, 0), then 10 units along
        // x: 20 units in all.
        foreach (Vector3 at in new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 10), new Vector3(10, 0, 10) })
        {
            Transform point = new GameObject("Point").transform;
            point.parent = road.transform;
            point.localPosition = at;
        }
        bigTest placer = new GameObject("Placer").AddComponent<bigTest>();
        placer.road = road;
        placer.ff = new GameObject("Car").transform;
        // 0.75 is 15 units along, at (105, 0, 10) on the x leg. The expected position lies 2 units
        // to the left of the path there, and the car faces along the path, +x.
        placer.value = 0.75f;
        placer.p = 2;
        placer.a = 90;
        Host.Frame();
        Assert.Equal(new Vector3(105, 0, 12).ToString(), placer.ff.position.ToString());
        Assert.Equal(new Vector3(1, 0, 0).ToString(), placer.ff.forward.ToString());
        placer.value = 0.25f;
        Host.Frame();
        // 0.25 is 5 units along, at (100, 0, 5) on the z leg, and 2 units to its left is (98, 0,
        // 5).
        Assert.Equal(new Vector3(98, 0, 5).ToString(), placer.ff.position.ToString());
    }

    [Fact]
    public void MasterAudioDemoScenes()
    {
        new GameObject("Bootstrapper").AddComponent<MA_Bootstrapper>();
        new GameObject("Game").AddComponent<MA_GameScene>();
        Host.Frame();
        // Each demo scene draws its own label. Clicking the bootstrapper's button loads level 1,
        // and the scene is emptied.
        Assert.StartsWith("This is the Bootstrapper Scene.", GUI.drawn[0]);
        Assert.StartsWith("This is the Game Scene.", GUI.drawn[2]);
        GUI.Click("Load Game Scene");
        Host.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Empty(Host.objects);
    }

    [Fact]
    public void EnemiesAreSpawnedFallTurnExplodeAndGo()
    {
        GameObject enemy = Host.Prefab("Enemy");
        enemy.AddComponent<MA_EnemyOne>().ExplosionParticlePrefab = Host.Prefab("Boom");
        MA_EnemySpawner spawner = new GameObject("Spawner").AddComponent<MA_EnemySpawner>();
        spawner.Enemy = enemy;
        Host.Frame(50);
        // A disabled spawner makes no enemies; once it is enabled, 36 frames give between 2 and 6.
        Assert.Empty(Host.objects.FindAll(go => go.name == "Enemy(Clone)"));
        spawner.spawnerEnabled = true;
        Host.Frame(36);
        Assert.InRange(Host.objects.FindAll(go => go.name == "Enemy(Clone)").Count, 2, 6);

        MA_EnemyOne one = GameObject.Find("Enemy(Clone)").GetComponent<MA_EnemyOne>();
        float y = one.transform.position.y;
        Vector3 heading = one.transform.forward;
        Host.Frame();
        Assert.InRange(one.transform.position.y - y, -0.15f, -0.05f);
        // Each frame the enemy falls between 0.05 and 0.15 units and turns 6 degrees.
        Assert.Equal(6, Vector3.Angle(heading, one.transform.forward), 1);
        one.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Player() });
        // Touching the player spawns the explosion clone, and the enemy is gone within 90 frames.
        Assert.NotNull(GameObject.Find("Boom(Clone)"));
        Host.Frame(90);
        Assert.True(one == null);
    }

    [Fact]
    public void FinishedParticlesRemoveTheirObject()
    {
        GameObject effect = new GameObject("Effect");
        ParticleSystem particles = effect.AddComponent<ParticleSystem>();
        particles.duration = 1;
        particles.startLifetime = 0.5f;
        effect.AddComponent<MA_DestroyFinishedParticle>();
        // Duration 1 plus lifetime 0.5 is 1.5 s, or 75 frames: the object stays at 70 frames and
        // is gone by 80.
        Host.Frame(70);
        Assert.False(effect == null);
        Host.Frame(10);
        Assert.True(effect == null);
    }

    [Fact]
    public void DebugMoverCountsFramesUntilOverAndTheTriggerLogs()
    {
        xttest mover = new GameObject("Mover").AddComponent<xttest>();
        Host.Frame(10);
        mover.over = true;
        Host.Frame(5);
        Assert.Equal(10, mover.index);
        // The mover stops counting once over is set: 10 frames move it 0.2 in x, and the frames
        // after add nothing.
        Assert.Equal(0.2f, mover.transform.position.x, 3);

        new GameObject("Logger").AddComponent<TriggerLogger>().gameObject.SendMessage("OnTriggerEnter", Player());
        // The logger's line appears in the console output that GameTest captures.
        Assert.Contains("hhhhhh", log.ToString());
    }
}
