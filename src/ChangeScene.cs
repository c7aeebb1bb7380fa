using UnityEngine;
using System.Collections;

/// <summary>
/// Loads a scene after a delay, from an object of its own.
/// </summary>
public class ChangeScene : MonoBehaviour
{
    public static void StartChange(string scene, float seconds)
    {
        GameObject changer = new GameObject("ChangeScene");
        changer.AddComponent<ChangeScene>().StartCoroutine(Change(scene, seconds));
    }

    static IEnumerator Change(string scene, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Application.LoadLevel(scene);
    }
}
