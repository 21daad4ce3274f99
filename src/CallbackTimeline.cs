/*
 * Idles each frame until Progress exceeds 1, then invokes callback if one is assigned; with none,
 * the run just ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using jalriNor.Cs;

public class CallbackTimeline : AbsTimeline
{
    public Action callback;

    public override IEnumerator Coroutine()
    {
        while (Progress <= 1f)
        {
            yield return null;
        }
        if (callback != null)
        {
            callback();
        }
    }
}
