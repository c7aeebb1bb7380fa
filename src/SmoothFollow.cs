using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Camera that follows its target from the current view: an object found by name whose local
/// position is the camera's place in the target's space.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public Transform view;
    /// <summary>
    /// When set the camera eases toward its place, damping per second; otherwise it keeps to it.
    /// </summary>
    public bool smooth;
    public float damping = 3;
    /// <summary>
    /// Full-screen image that hides the switch in ChangeCameraByNameWithFade.
    /// </summary>
    public Image fade;

    void LateUpdate()
    {
        if (target == null || view == null)
        {
            return;
        }
        Vector3 wanted = target.TransformPoint(view.localPosition);
        transform.position = smooth ? Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime) : wanted;
        transform.forward = target.position - transform.position;
    }

    public void ChangeTarget(Transform t)
    {
        target = t;
    }

    public void ChangeCameraByName(string name, bool smooth)
    {
        view = GameObject.Find(name).transform;
        this.smooth = smooth;
    }

    public void ChangeCameraByNameWithFade(string name, float fadeOut, float fadeIn)
    {
        StartCoroutine(Fade(name, fadeOut, fadeIn));
    }

    /// <summary>
    /// Darkens over fadeOut seconds, cuts to the view, then clears over fadeIn seconds.
    /// </summary>
    IEnumerator Fade(string name, float fadeOut, float fadeIn)
    {
        for (float t = 0; t < fadeOut; t += Time.deltaTime)
        {
            fade.color = new Color(0, 0, 0, t / fadeOut);
            yield return null;
        }
        ChangeCameraByName(name, false);
        for (float t = 0; t < fadeIn; t += Time.deltaTime)
        {
            fade.color = new Color(0, 0, 0, 1 - t / fadeIn);
            yield return null;
        }
        fade.color = new Color(0, 0, 0, 0);
    }
}
