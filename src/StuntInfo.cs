/*
 * Tracks progress of one named stunt that needs needTrigger distinct trigger objects, each reached
 * before the previous hit's keep time runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using System;

[Serializable]
public class StuntInfo
{
    public string stuntName;
    public string stuntNameEn;
    public int needTrigger;
    public int nowIndex;
    public float nowLeftTime;
    public List<GameObject> nowTriggers = new List<GameObject>(); 
    public int score;
    public bool isStunting;

    public void LoadData(GDEStuntDataData data)
    {
        stuntName = data.itemName;
        needTrigger = data.needTrigger;
        stuntNameEn = data.stuntName;
        score = data.score;
    }

    /// <summary>
    /// Ignores other stunt names. Repeating a trigger already in the chain restarts the chain with
    /// it as the first hit. With needTrigger 3, hitting A, B and C in time completes the stunt,
    /// while A, A leaves the count at 1.
    /// </summary>
    public void AddNewOne(string sname , GameObject target,float keepTime)
    {
        if (stuntName == sname)
        {
            if (nowTriggers.Contains(target))
            {
                Clear();
                AddNewOne(sname, target, keepTime);
                isStunting = true;
            }
            else
            {
                isStunting = true;
                nowTriggers.Add(target);
                nowIndex++;
                nowLeftTime = keepTime;
                if (nowIndex >= needTrigger)
                {
                    // Cheer plays only for stunts needing more than one trigger. A single-trigger
                    // stunt completes and clears silently.
                    if (nowIndex > 1)
                    {
                        MasterAudio.PlaySound("Cheer");
                    }
                    Clear();
                }
            }
        }
           
    }

    /// <summary>
    /// Subtracts Time.deltaTime, so the owner must call it once per frame. Timing out drops the
    /// partial chain.
    /// </summary>
    public void Deal()
    {
        if (isStunting)
        {
            nowLeftTime -= Time.deltaTime;

            if (nowLeftTime <= 0)
            {
                Clear();
            }
        }
    }

    public void Clear()
    {
        isStunting = false;
        nowTriggers.Clear();
        nowIndex = 0;
        nowLeftTime = 0;
    }
}
