/*
 * Waits frame by frame until Progress exceeds 1, then sets targetComp.enabled to isActive;
 * targetComp must be assigned by then or that step throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using jalriNor.Cs;

public class ComponentActiveTimeline : AbsTimeline
{
    public MonoBehaviour targetComp;
    public bool isActive;

    public override IEnumerator Coroutine()
    {
        while (Progress <= 1f)
        {
            yield return null;
        }
        targetComp.enabled = isActive;
    }
}
