using System;
using UnityEngine.UI;

/// <summary>
/// One line of StuntInfoShow: a stunt's name and score, held for keepTime seconds before it fades.
/// </summary>
[Serializable]
public class StuntTextData
{
    public Text info;
    public string stuntName;
    public int score;
    public float keepTime;

    public void SetText()
    {
        info.text = stuntName + " +" + score;
        keepTime = 2;
    }
}
