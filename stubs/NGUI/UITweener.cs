// Stand-in for the UI toolkit (NGUI 2 API): IgnoreTimeScale and the tweens, which run on real time and,
// at their end, disable themselves and send callWhenFinished to eventReceiver.
using System;
using UnityEngine;
public class IgnoreTimeScale : MonoBehaviour {
    float last = Time.realtimeSinceStartup;
    // Real seconds since the last call.
    protected float UpdateRealTimeDelta () {
        float d = Time.realtimeSinceStartup - last;
        last += d;
        return d;
    }
}
public abstract class UITweener : IgnoreTimeScale {
    public float duration = 1;
    public GameObject eventReceiver;
    public string callWhenFinished;
    float factor;
    float dir = 1;
    void Update () {
        factor = Math.Clamp(factor + dir * UpdateRealTimeDelta() / duration, 0, 1);
        Sample(factor);
        if(factor == (dir > 0 ? 1 : 0)){
            enabled = false;
            if(eventReceiver != null){
                eventReceiver.SendMessage(callWhenFinished);
            }
        }
    }
    // Plays back from where it is, else forward; the time it stood still is not counted.
    public void Toggle () {
        dir = factor > 0 ? -1 : 1;
        UpdateRealTimeDelta();
        enabled = true;
    }
    public void Reset () {
        factor = dir > 0 ? 0 : 1;
        UpdateRealTimeDelta();
        Sample(factor);
    }
    protected abstract void Sample (float f);
}
public class TweenPosition : UITweener {
    public Vector3 from, to;
    protected override void Sample (float f) {
        transform.localPosition = Vector3.Lerp(from,to,f);
    }
}
public class TweenTransform : UITweener {
    public Transform from, to;
    protected override void Sample (float f) {
        transform.localPosition = Vector3.Lerp(from.localPosition,to.localPosition,f);
    }
}
