/*
 * Starts PlayC of every given timeline through Handler.Instance.StartCoroutineCustom in one call,
 * so they run side by side and each one's startTime sets its delay.
 */
using jalriNor.Cs;
using jalriNor.Unity;

public class TimelineManager : SingletonScript<TimelineManager>
{
    public void Play(params AbsTimeline[] timelines)
    {
        for (int i = 0; i < timelines.Length; i++)
        {
            AbsTimeline timeline = timelines[i];
            Handler.Instance.StartCoroutineCustom(timeline.PlayC());
        }
    }
}
