/*
 * Records targetTransform's world position when the coroutine starts and writes it back every
 * frame while Progress is at most 1, pinning the object against other movement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KeepPositionTimeline : AbsTimeline
{
    public Transform targetTransform;


    public override IEnumerator Coroutine()
    {
        Vector3 position = targetTransform.position;
        while (Progress <= 1f)
        {
            targetTransform.position = position;
            yield return null;
        }
    }
}
