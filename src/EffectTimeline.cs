/*
 * Waits until Progress exceeds 1, then asks EffectManager.Instance to play effectName at position,
 * passing Vector3.zero as the third argument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using jalriNor.Cs;

public class EffectTimeline : AbsTimeline
{
    public string effectName;
    public Vector3 position;

    public override IEnumerator Coroutine()
    {
        while (Progress <= 1f)
        {
            yield return null;
        }
        EffectManager.Instance.Play(effectName, position, Vector3.zero);
    }
}
