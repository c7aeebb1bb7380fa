/*
 * Draws an instruction label and a button on every GUI pass. Pressing the button loads the next
 * scene while Master Audio carries its music across the change.
 */
using UnityEngine;

public class MA_Bootstrapper : MonoBehaviour {

    // Use this for initialization
    void Awake()
    {
    }

    void OnGUI()
    {
        GUI.Label(new Rect(20, 40, 640, 190), "This is the Bootstrapper Scene. Set it up in BuildSettings as the first Scene. Then add 'Game Scene' as the second Scene. Hit play. Master Audio is configured in 'persist between Scenes' mode. Finally, click 'Load Game Scene' button and notice how the music doesn't get interruped even though we're changing Scenes. Normally a Bootstrapper Scene would not be seen. We are illustrating how to set up though. Notice that no Sound Groups are set up in Master Audio. Sample music provided by Alchemy Studios. This music 'The Epic Trailer' (longer version) is available on the Asset Store!");

        if (GUI.Button(new Rect(100, 150, 150, 100), "Load Game Scene"))
        {
            // Build index 1 is the second scene in Build Settings, which the label expects to be
            // the game scene, with this scene at index 0.
            Application.LoadLevel(1);
        }
    }
}
