/*
 * Fades this object's material through dimmed red, green and yellow, 0.3 seconds each, restarting
 * forever.
 */
using DG.Tweening;
using UnityEngine;

public class ColorDoor : MonoBehaviour
{
    Material mat;
    void Start()
    {
        // Renderer.material gives this object its own material instance, so other objects sharing
        // the material keep their color.
        mat = this.GetComponent<Renderer>().material;

        Sequence seq = DOTween.Sequence();
        seq.Append(mat.DOColor(Color.red * 0.5f, 0.3f));
        seq.Append(mat.DOColor(Color.green * 0.5f, 0.3f));
        seq.Append(mat.DOColor(Color.yellow * 0.5f, 0.3f));
        seq.SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);
    }
}
