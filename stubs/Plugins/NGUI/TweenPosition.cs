// Stand-in for NGUI's TweenPosition: moves its object's local position to a point over a time.
using UnityEngine;

/// <summary>
/// Steps linearly by Time.deltaTime, without NGUI's curve, delay, loop styles or finish callbacks.
/// </summary>
public class TweenPosition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration;
    private float _time;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tween.from = go.transform.localPosition;
        tween.to = pos;
        tween.duration = duration;
        tween._time = 0;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        _time += Time.deltaTime;
        transform.localPosition = Vector3.Lerp(from, to, duration > 0 ? _time / duration : 1);
        if (_time >= duration)
        {
            enabled = false;
        }
    }
}
