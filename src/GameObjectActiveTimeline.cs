/*
 * Waits until Progress exceeds 1, then calls SetActive(isActive) on targetGo, which must be
 * assigned by then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using jalriNor.Cs;

public class GameObjectActiveTimeline : AbsTimeline
{
    public GameObject targetGo;
    public bool isActive;

    public override IEnumerator Coroutine()
    {
        while (Progress <= 1f)
        {
            yield return null;
        }
        targetGo.SetActive(isActive);
    }
}
