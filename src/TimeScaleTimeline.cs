/*
 * Sets Time.timeScale to startTimeScale at once and to endTimeScale once Progress exceeds 1. The
 * timeline runs on real time, so the scale does not stretch its own length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeScaleTimeline : AbsTimeline
{
    public float startTimeScale = 0.1f;
    public float endTimeScale = 1f;

    public override IEnumerator Coroutine()
    {
        Time.timeScale = startTimeScale;
        while (Progress <= 1f)
        {
            yield return null;
        }
        Time.timeScale = endTimeScale;
    }
}
