/*
 * Moves the object around a horizontal circle of radius 60 centred on its starting position, while
 * the head and tail swing back and forth. Start builds the path, moves the object onto the path's
 * first point and sets the starting angles. A coroutine then waits a random delay and starts
 * looping DOTween tweens for the head, the tail and the path.
 */
using UnityEngine;
using DG.Tweening;
using System.Linq;
using System.Collections;

public class FishForce : MonoBehaviour
{
    [SerializeField]
    public Transform Head;
    [SerializeField]
    public float HeadAngle = 20f;
    [SerializeField]
    public Transform Tail;
    [SerializeField]
    public float TailAngle = 40f;

    private Vector3[] _path;
    private int nextPoint;
    private Vector3 nextWaypoint;

    private void Start ()
    {
        InitPath();
        nextWaypoint = _path.First();
        // Head and tail begin at the positive angle, and the Yoyo tweens below swing them to the
        // negative angle and back.
        Head.localRotation = Quaternion.Euler(Vector3.up * HeadAngle);
        Tail.localRotation = Quaternion.Euler(Vector3.up * TailAngle);
        StartCoroutine(DoAnimation());
    }

    private IEnumerator DoAnimation()
    {
        // The random delay of 0 to 2 seconds means separate instances start their motion at
        // different moments.
        yield return new WaitForSeconds(Random.Range(0,2f));
        Head.DOLocalRotate(Vector3.down * HeadAngle, 1f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo).Play();
        Tail.DOLocalRotate(Vector3.down * TailAngle, 1f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo).Play();
        // One lap takes 40 seconds at linear speed; SetLookAt keeps the object facing a point a
        // little further along the path.
        transform.DOPath(_path, 40f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental).SetLookAt(0.01f).Play();
        
    }

    private void InitPath()
    {
        _path = new Vector3[5];
        for(int i = 0; i < _path.Length; i++)
        {
            // The step is 2π/(5-1), so angles are 0°, 90°, 180°, 270° and 360°; the last point
            // matches the first, closing the loop, and the first is 60 units along +x from the
            // start.
            _path[i] = new Vector3(transform.position.x + Mathf.Cos( i * 2 *Mathf.PI/ (_path.Length -1)) * 60f, transform.position.y, transform.position.z + Mathf.Sin(i * 2 * Mathf.PI / (_path.Length - 1)) * 60f);
        }
        // The points are all computed from the original position before this move, so the circle
        // stays centred where the object began.
        transform.position = _path[0];
    }
}
