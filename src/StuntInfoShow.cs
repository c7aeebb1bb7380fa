/*
 * Shows recent stunts as a stacked list of texts, newest on top. AddNewSuntInfo either merges a
 * repeat of the top stunt into it or inserts a new text at index 0. Update slides each text toward
 * its slot and fades it out once its keepTime runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StuntInfoShow : MonoBehaviour
{
    public GameObject simpleText;
    public List<StuntTextData> list = new List<StuntTextData>();
    void Start ()
    {
	   
    }
	
	// Update is called once per frame
	void Update ()
    {
        for (int i = 0; i < list.Count; i++)
        {

            // Each text eases toward its slot, 30 units below the previous one. Entry i = 2 heads
            // for (-100, -160), and the factor 10 * deltaTime covers about a sixth of the gap per
            // frame at 60 fps.
            list[i].info.GetComponent<RectTransform>().anchoredPosition =
                Vector2.Lerp(
                    list[i].info.GetComponent<RectTransform>().anchoredPosition,
                    new Vector2(-100, -100 - i * 30),
                    10 * Time.deltaTime);

            list[i].keepTime -= Time.deltaTime;
            if (list[i].keepTime <= 0)
            {
                // The alpha drops by 1 per second, so a text fades fully in about one second
                // before it is destroyed and removed.
                list[i].info.color= 
                    new Color(1, 1, 1, list[i].info.color.a - Time.deltaTime);
                if (list[i].info.color.a <= 0)
                {
                    Destroy(list[i].info.gameObject);
                    list.RemoveAt(i);
                }
            }
        }
	}

    /// <summary>
    /// Only the top entry can absorb a repeat. The sequence A, B, A makes three texts, while A, A
    /// makes one text with the summed score.
    /// </summary>
    public  void AddNewSuntInfo(string sname ,int score)
    {
        if (list.Count != 0)
        {
            if (sname != list[0].stuntName)
            {
                StuntTextData newInfo = new StuntTextData();
                GameObject newstuntTextObject = Instantiate(simpleText);
                // The copy becomes a child of this object but is then placed at the template's
                // world position, rotation and unit scale, so it starts at the template's spot
                // before sliding.
                newstuntTextObject.transform.parent = transform;
                newstuntTextObject.transform.position = simpleText.transform.position;
                newstuntTextObject.transform.rotation = simpleText.transform.rotation;
                newstuntTextObject.transform.localScale = Vector3.one;
                newInfo.info = newstuntTextObject.GetComponent<Text>();
                newInfo.stuntName = sname;
                newInfo.score = score;
                newInfo.SetText();
                // Inserting at 0 pushes older texts down one slot each, which Update then
                // animates.
                list.Insert(0, newInfo);
            }
            else
            {
                list[0].score += score;
                // A merge brings the top text back to full opacity.
                list[0].info.color = Color.white;
                list[0].SetText();  
            }   
        }
        else
        {
            StuntTextData newInfo = new StuntTextData();
            GameObject newstuntTextObject = Instantiate(simpleText);
            newstuntTextObject.transform.parent = transform;
            newstuntTextObject.transform.position = simpleText.transform.position;
            newstuntTextObject.transform.rotation = simpleText.transform.rotation;
            newstuntTextObject.transform.localScale = Vector3.one;
            newInfo.info = newstuntTextObject.GetComponent<Text>();
            newInfo.stuntName = sname;
            newInfo.score = score;
            newInfo.SetText();
            list.Insert(0, newInfo);
        }
    }
}
