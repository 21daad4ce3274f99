/*
 * Moves targetTransform between fromPosition and toPosition, both offsets in baseTransform's local
 * frame. World points are rebuilt every frame as base position plus base rotation times offset, so
 * the path follows a moving or turning base.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveToLocalTimeline : AbsTimeline
{
    public Vector3 fromPosition;
    public Vector3 toPosition;

    public Transform baseTransform;
    public Transform targetTransform;

    public override IEnumerator Coroutine()
    {
        while (Progress <= 1f)
        {
            // E.g. base at (0,0,10) unrotated, from (0,0,0), to (0,2,0) and Progress 0.5 give
            // (0,1,10).
            targetTransform.position = Vector3.Lerp(baseTransform.position + baseTransform.rotation * fromPosition, baseTransform.position + baseTransform.rotation * toPosition, Progress);
            yield return null;
        }
    }
}
