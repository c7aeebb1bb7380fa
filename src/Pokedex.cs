/*
 * Pages a PageSelect with two buttons. Start wires the clicks, OnRight and OnLeft step nowPage
 * within 0 to maxPage - 1, and Update hides a button when its direction has no further page.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pokedex : MonoBehaviour
{
    public PageSelect pages;
    public Button RightButton;
    public Button LeftButton;
	// Use this for initialization
	void Start ()
    {
        RightButton.onClick.AddListener(OnRight);
        LeftButton.onClick.AddListener(OnLeft);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // With maxPage 3, pages 0 and 1 show the right button and page 2 hides it.
        if (pages.nowPage < pages.maxPage - 1)
        {
            RightButton.gameObject.SetActive(true);
        }
        else
        {
            RightButton.gameObject.SetActive(false);
        }
        if (pages.nowPage > 0)
        {
            LeftButton.gameObject.SetActive(true);
        }
        else
        {
            LeftButton.gameObject.SetActive(false);
        }
    }

    void OnRight()
    {
        if (pages.nowPage < pages.maxPage - 1)
        {
            pages.nowPage++;
        }
    }
    void OnLeft()
    {
        if (pages.nowPage >0 )
        {
            pages.nowPage--;
        }
    }
}
