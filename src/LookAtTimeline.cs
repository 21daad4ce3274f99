/*
 * Turns targetTransform toward the fixed world point targetPosition every frame while Progress is
 * at most 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LookAtTimeline : AbsTimeline
{
    public Vector3 targetPosition;
    public Transform targetTransform;

    public override IEnumerator Coroutine()
    {
        while (Progress <= 1f)
        {
            targetTransform.LookAt(targetPosition);
            yield return null;
        }
    }
}
