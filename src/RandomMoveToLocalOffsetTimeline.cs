/*
 * Same motion as MoveToLocalOffsetTimeline, but first overwrites toPosition's x and z with random
 * values, leaving y as set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomMoveToLocalOffsetTimeline : MoveToLocalTimeline
{
    public override IEnumerator Coroutine()
    {
        // A coin flip on Random.value picks which of two x ranges is used. The new values stay in
        // toPosition on this component and remain visible after the run.
        this.toPosition.x = UnityEngine.Random.value > 0.5f ? UnityEngine.Random.Range(5f, 10f) : UnityEngine.Random.Range(-5f, -10f);
        this.toPosition.z = UnityEngine.Random.Range(-5f, -10f);
        Vector3 fPosition = targetTransform.position;
        while (Progress <= 1f)
        {
            targetTransform.position = Vector3.Lerp(fPosition, baseTransform.position + baseTransform.rotation * toPosition, Progress);
            yield return null;
        }
    }
}
