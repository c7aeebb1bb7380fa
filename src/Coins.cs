/*
 * Shows the player's money in a UI text, refreshed every half second, and opens the shop scene on
 * request.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{
    public Text text;

    void Start()
    {
        // The method is looked up by this string, so it must match the method name exactly.
        InvokeRepeating("FreashCoins", 0.01f, 0.5f);
    }

    void FreashCoins()
    {
        text.text = string.Empty + Main.Sington().GetUserData().money;
    }


    public void OnShop()
    {
        ChangeScene.StartChange("Shop", 2f);
    }
}
