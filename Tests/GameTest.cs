using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene per process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player afresh: an empty scene at time 0, its own saved data, no sounds.
public class GameTest
{
    protected StringWriter log = new StringWriter();

    public GameTest()
    {
        Host.Reset();
        PlayerPrefs.path = Path.GetTempFileName();
        MasterAudio.played.Clear();
        Console.SetOut(log);
    }

    protected static Collider Player()
    {
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        return player.AddComponent<Collider>();
    }
}
