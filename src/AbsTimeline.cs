/*
 * Base for time-driven effects: PlayC waits startTime seconds through WaitForRealSeconds, then
 * steps the subclass Coroutine and keeps currentTime from real time, so Time.timeScale does not
 * stretch it.
 */
using System;
using System.Collections;
using UnityEngine;
using jalriNor.Async;

public abstract class AbsTimeline : MonoBehaviour
{
    public float startTime;
    public float endTime = 10f;
    public float currentTime;
    public AnimationCurve curve;

    public float Progress
    {
        get
        {
            // E.g. start 2, end 10, current 6 gives 0.5. Only values up to 1 go through curve, so
            // subclass loops testing Progress <= 1 stop once raw time overruns.
            float progress = (currentTime - startTime)/(endTime - startTime);
            if (progress <= 1f)
            {
                return curve.Evaluate(progress);
            }
            return progress;
        }
    }

    public virtual IEnumerator PlayC()
    {
        yield return new WaitForRealSeconds(startTime);
        IEnumerator itr = Coroutine();
        float startRealTime = Time.realtimeSinceStartup;
        currentTime = startTime;
        while (itr.MoveNext())
        {
            currentTime = Time.realtimeSinceStartup - startRealTime + startTime;
            yield return itr.Current;
        }
    }

    public abstract IEnumerator Coroutine();
}
