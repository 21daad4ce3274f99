/*
 * Reuses the parent's fields but starts from targetTransform's world position at launch, ignoring
 * fromPosition. It lerps toward toPosition in baseTransform's space, recomputed each frame so a
 * moving base is followed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveToLocalOffsetTimeline : MoveToLocalTimeline
{
    public override IEnumerator Coroutine()
    {
        Vector3 fPosition = targetTransform.position;
        while (Progress <= 1f)
        {
            targetTransform.position = Vector3.Lerp(fPosition, baseTransform.position + baseTransform.rotation * toPosition, Progress);
            yield return null;
        }
    }
}
