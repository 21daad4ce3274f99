/*
 * While Progress is at most 1, sets the camera's field of view each frame to Lerp(fromFov, toFov,
 * Progress); with the defaults, a Progress of 0.5 gives 45.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FovTimeline : AbsTimeline
{
    public Camera targetCamera;
    public float fromFov = 60f;
    public float toFov = 30f;

    public override IEnumerator Coroutine()
    {
        while (Progress <= 1f)
        {
            targetCamera.fieldOfView = Mathf.Lerp(fromFov, toFov, Progress);
            yield return null;
        }
    }
}
