/*
 * Cycles a shown sprite across runs by storing the next index in PlayerPrefs. Indices go 0 to 7,
 * then wrap back to 0.
 */
using UnityEngine;

public class StuntImageLoader : MonoBehaviour {
    public Sprite[] list;
    public int nowStuntShow;
	void Start ()
    {
        nowStuntShow = PlayerPrefs.GetInt("StuntShowIndex",0);
        // list needs at least eight sprites for every stored index to be valid.
        GetComponent<UnityEngine.UI.Image>().sprite = list[nowStuntShow];
        nowStuntShow++;
        if (nowStuntShow > 7)
        {
            nowStuntShow = 0;
        }
        PlayerPrefs.SetInt("StuntShowIndex", nowStuntShow);
    }
}
