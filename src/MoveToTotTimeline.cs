/*
 * Goes from fromPosition to toPosition plus toOffsetByTo rotated by targetTransform's current
 * rotation, re-evaluated each frame after WaitForEndOfFrame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveToTotTimeline : MoveToTimeline
{
    public Vector3 toOffsetByTo;

    public override IEnumerator Coroutine()
    {
        while (Progress <= 1f)
        {
            yield return new WaitForEndOfFrame();
            targetTransform.position = Vector3.Lerp(fromPosition, toPosition + targetTransform.rotation * toOffsetByTo, Progress);
        }
    }
}
