/*
 * Shows ftx followed by the current level padded to two digits, so 3 becomes 03.
 */
using UnityEngine;

public class LevelText : MonoBehaviour {
    public string ftx = string.Empty;
	void Start ()
    {
        GetComponent<UnityEngine.UI.Text>().text = ftx+ Main.Sington().GetUserData().nowlevel.ToString("00");
	}
	
}
