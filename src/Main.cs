using UnityEngine;

/// <summary>
/// The game's one Main, which hands out the player's data as saved in PlayerPrefs.
/// </summary>
public class Main
{
    static Main single;

    public static Main Sington()
    {
        if (single == null)
        {
            single = new Main();
        }
        return single;
    }

    /// <summary>
    /// Read each time, so what was saved last is what shows.
    /// </summary>
    public UserData GetUserData()
    {
        UserData data = new UserData();
        data.money = PlayerPrefs.GetInt("money", 0);
        data.nowlevel = PlayerPrefs.GetInt("nowlevel", 1);
        return data;
    }
}
