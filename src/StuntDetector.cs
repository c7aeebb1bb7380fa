using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// Follows every stunt of the game's data with its own StuntInfo, and shows each completed one
/// through StuntInfoShow.
/// </summary>
public class StuntDetector : MonoBehaviour
{
    public static StuntDetector single;
    public StuntInfoShow stuntInfoShow;
    public List<StuntInfo> stunts = new List<StuntInfo>();
    /// <summary>
    /// Game seconds that slow motion lasts.
    /// </summary>
    public float slowTime = 1;
    float slowLeft;

    void Awake()
    {
        single = this;
        Dictionary<string, object> all;
        GDEDataManager.Init("gde_data");
        GDEDataManager.GetAllDataBySchema("StuntData", out all);
        foreach (string key in all.Keys)
        {
            StuntInfo info = new StuntInfo();
            info.LoadData(new GDEStuntDataData(key));
            stunts.Add(info);
        }
    }

    void Update()
    {
        for (int i = 0; i < stunts.Count; i++)
        {
            stunts[i].Deal();
        }
        if (slowLeft > 0)
        {
            slowLeft -= Time.deltaTime;
            if (slowLeft <= 0)
            {
                Time.timeScale = 1;
            }
        }
    }

    public void AddStunts(string sname, GameObject target, float keepTime)
    {
        for (int i = 0; i < stunts.Count; i++)
        {
            stunts[i].AddNewOne(sname, target, keepTime);
            // AddNewOne clears a run as it completes, so a stunt of this name that is no longer
            // stunting has just been completed.
            if (stunts[i].stuntName == sname && !stunts[i].isStunting)
            {
                stuntInfoShow.AddNewSuntInfo(stunts[i].stuntNameEn, stunts[i].score);
            }
        }
    }

    public void StarSlow(float value)
    {
        Time.timeScale = value;
        slowLeft = slowTime;
    }
}
