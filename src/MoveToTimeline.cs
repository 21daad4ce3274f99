/*
 * Moves targetTransform from fromPosition to toPosition in world space, writing after each
 * WaitForEndOfFrame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveToTimeline : AbsTimeline
{
    public Vector3 fromPosition;
    public Vector3 toPosition;

    public Transform targetTransform;

    public override IEnumerator Coroutine()
    {
        while (Progress <= 1f)
        {
            // The wait comes first, so the last write happens with Progress already past 1;
            // Vector3.Lerp clamps it, leaving the object exactly on toPosition.
            yield return new WaitForEndOfFrame();
            targetTransform.position = Vector3.Lerp(fromPosition, toPosition, Progress);
        }
    }
}
