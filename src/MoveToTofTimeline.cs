/*
 * Ignores fromPosition and starts from toPosition plus fromOffsetByTo turned by targetTransform's
 * current rotation. The start point therefore shifts if the object rotates during the move, and it
 * ends on toPosition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveToTofTimeline : MoveToTimeline
{
    public Vector3 fromOffsetByTo;

    public override IEnumerator Coroutine()
    {
        while (Progress <= 1f)
        {
            yield return new WaitForEndOfFrame();
            targetTransform.position = Vector3.Lerp(toPosition + targetTransform.rotation * fromOffsetByTo, toPosition, Progress);
        }
    }
}
