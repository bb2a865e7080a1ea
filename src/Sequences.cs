using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour
{
    public Transform target;

    /// <summary>
    /// Move Y and rotate run over 0–1 s, then scale over 1–2 s. The X move spans all 2 s because
    /// Duration() is read before Insert. Yoyo plays four passes, 8 s in total.
    /// </summary>
    void Start()
    {
        // Create a sequence
        Sequence sequence = DOTween.Sequence();

        // Insert a move on the timeline at position 0
        sequence.Append(target.DOMoveY(2, 1));

        // Play both animations at the same time
        sequence.Join(target.DORotate(new Vector3(0, 135, 0), 1));

        // Insert a scale tween after the first move and last rotation are done
        sequence.Append(target.DOScaleY(0.2f, 1));


        // Insert a move animation after 0 second
        sequence.Insert(0, target.DOMoveX(4, sequence.Duration()).SetRelative());


        // Loop four times back and forth
        sequence.SetLoops(4, LoopType.Yoyo);
    }
}
