using System;
using UnityEngine;
using Xunit;

public class TimelineTests
{
    public TimelineTests()
    {
        Engine.Reset();
    }

    private static T Timeline<T>(GameObject go, float startTime, float endTime) where T : AbsTimeline
    {
        T timeline = go.AddComponent<T>();
        timeline.curve = AnimationCurve.Linear(0, 0, 1, 1);
        timeline.startTime = startTime;
        timeline.endTime = endTime;
        return timeline;
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(0.25f);
        }
    }

    [Fact]
    public void PlayRunsEachTimelineAfterItsStartTime()
    {
        GameObject cube = new GameObject("Cube");
        MoveToTimeline move = Timeline<MoveToTimeline>(cube, 1f, 2f);
        move.toPosition = new Vector3(0, 0, 4);
        move.targetTransform = cube.transform;
        CallbackTimeline callback = Timeline<CallbackTimeline>(cube, 0f, 1f);
        int calls = 0;
        callback.callback = delegate() { calls++; };

        TimelineManager.Instance.Play(move, callback);
        Frames(3);
        Assert.Equal(0f, cube.transform.position.z);
        Assert.Equal(0, calls);
        Frames(3);
        Assert.Equal(1, calls);
        Assert.InRange(cube.transform.position.z, 0.5f, 3.5f);
        Frames(4);
        Assert.Equal(4f, cube.transform.position.z);
        Assert.Equal(1, calls);
    }
}
