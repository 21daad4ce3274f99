/*
 * Jitters targetTransform around the position it had when the coroutine began while Progress is at
 * most 1, then waits one more frame. The position is not restored afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using jalriNor.Cs;

public class ShakeTimeline : AbsTimeline
{
    public Transform targetTransform;
    public float size = 0.1f;

    public override IEnumerator Coroutine()
    {
        Vector3 center = targetTransform.position;
        while (Progress <= 1f)
        {
            // Each frame moves 30% of the way toward a random point on a sphere of radius size
            // around center; starting at center, the object stays within size of it.
            targetTransform.position = Vector3.Lerp(targetTransform.position, center + UnityEngine.Random.onUnitSphere*size, 0.3f);
            yield return null;
        }

        yield return null;
    }
}
