/*
 * Waits until Progress exceeds 1, then has SoundManager.Instance play soundName, passing false as
 * the second argument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using jalriNor.Cs;

public class SoundTimeline : AbsTimeline
{
    public string soundName;

    public override IEnumerator Coroutine()
    {
        while (Progress <= 1f)
        {
            yield return null;
        }
        SoundManager.Instance.PlayEffect(soundName, false);
    }
}
