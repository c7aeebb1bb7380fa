using UnityEngine;

/// <summary>
/// Shows the page at nowPage and hides the others; maxPage is the number of pages.
/// </summary>
public class PageSelect : MonoBehaviour
{
    public GameObject[] pages;
    public int nowPage;
    public int maxPage;

    void Awake()
    {
        maxPage = pages.Length;
    }

    void Update()
    {
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].SetActive(i == nowPage);
        }
    }
}
