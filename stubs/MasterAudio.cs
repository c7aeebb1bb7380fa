// Stand-in for the Master Audio package. There is no sound device: each sound is logged and its
// name kept in played, for the host to read.
using System.Collections.Generic;
using UnityEngine;

public static class MasterAudio
{
    public static List<string> played = new List<string>();

    public static void PlaySound(string sType)
    {
        Debug.Log("MasterAudio: " + sType);
        played.Add(sType);
    }

    public static void PlaySound3DAndForget(string sType, Transform sourceTrans)
    {
        PlaySound(sType);
    }
}
