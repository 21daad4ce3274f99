/*
 * Plays timeline components through TimelineManager.Instance and advances Engine.Frame in steps of
 * 0.25 s to see what each one does to a cube, a camera or an object it creates. Timeline<T> adds
 * the component to the cube with its start and end times. Play starts it and runs some frames, and
 * Frames runs more frames on the same run. Values are read both part way through and after the
 * end, and Near compares vectors within 0.001.
 */
using System;
using UnityEngine;
using Xunit;

// Timelines played through TimelineManager, frames of a quarter second.
public class TimelineTests
{
    private GameObject cube;

    public TimelineTests()
    {
        Engine.Reset();
        cube = new GameObject("Cube");
    }

    private T Timeline<T>(float startTime, float endTime) where T : AbsTimeline
    {
        T timeline = cube.AddComponent<T>();
        // A linear curve from 0 to 1 makes progress equal to the fraction of time between
        // startTime and endTime, unless a test replaces the curve.
        timeline.curve = AnimationCurve.Linear(0, 0, 1, 1);
        timeline.startTime = startTime;
        timeline.endTime = endTime;
        return timeline;
    }

    private static void Play(AbsTimeline timeline, int frames)
    {
        TimelineManager.Instance.Play(timeline);
        Frames(frames);
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(0.25f);
        }
    }

    private static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 0.001f, "expected " + expected + ", was " + actual);
    }

    [Fact]
    public void PlayWaitsStartTimeInRealSecondsThenRunsWhileProgressAtMostOne()
    {
        MoveToTimeline move = Timeline<MoveToTimeline>(1f, 2f);
        move.toPosition = new Vector3(0, 0, 4);
        move.targetTransform = cube.transform;
        // At a time scale of 0.1, scaled time would reach only 0.25 s after ten frames. The move
        // still finishes at z = 4 by then, so the timeline counts real frame seconds. After 0.75 s
        // it has not begun, and after 1.5 s it is part way.
        Time.timeScale = 0.1f;

        Play(move, 3);
        Assert.Equal(0f, cube.transform.position.z);
        Frames(3);
        Assert.InRange(cube.transform.position.z, 0.5f, 3.5f);
        Frames(4);
        Assert.Equal(4f, cube.transform.position.z);
    }

    [Fact]
    public void ProgressFollowsTheCurveUpToTheEndThenGrowsOn()
    {
        CallbackTimeline timeline = Timeline<CallbackTimeline>(1f, 3f);
        // Zero tangents at both keys make the curve 3t² − 2t³. At currentTime 1.5, t = (1.5 − 1) /
        // (3 − 1) = 0.25, which gives 0.1875 − 0.03125 = 0.15625.
        timeline.curve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 0, 0));
        timeline.currentTime = 1.5f;
        Assert.Equal(0.15625f, timeline.Progress, 5);
        // Past the end the curve is bypassed: (4 − 1) / 2 gives 1.5 as it is, where the curve
        // would stop at 1.
        timeline.currentTime = 4f;
        Assert.Equal(1.5f, timeline.Progress);
    }

    [Fact]
    public void CallbackIsCalledOnceAfterTheEnd()
    {
        CallbackTimeline timeline = Timeline<CallbackTimeline>(0f, 1f);
        int calls = 0;
        timeline.callback = delegate() { calls++; };
        // At 0.75 s into a 1 s timeline it is too early. Six more frames take it well past the
        // end, and the count stays at 1, so the callback does not repeat on later frames.
        Play(timeline, 3);
        Assert.Equal(0, calls);
        Frames(6);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void ComponentActiveSetsEnabledAfterTheEnd()
    {
        ComponentActiveTimeline timeline = Timeline<ComponentActiveTimeline>(0f, 1f);
        timeline.targetComp = cube.AddComponent<yXUITag>();
        Play(timeline, 3);
        // Components start enabled. With no other value set on the timeline, it is expected to
        // disable the component once the end has passed.
        Assert.True(timeline.targetComp.enabled);
        Frames(6);
        Assert.False(timeline.targetComp.enabled);
    }

    [Fact]
    public void GameObjectActiveSetsActiveAfterTheEnd()
    {
        GameObjectActiveTimeline timeline = Timeline<GameObjectActiveTimeline>(0f, 1f);
        timeline.targetGo = new GameObject("Door");
        timeline.targetGo.SetActive(false);
        timeline.isActive = true;
        Play(timeline, 9);
        Assert.True(timeline.targetGo.activeSelf);
    }

    [Fact]
    public void EffectStandsAtPositionAfterTheEnd()
    {
        // The effect is loaded by the name given to the timeline and found afterwards by its clone
        // name.
        Engine.AddResource("Spark", new GameObject("Spark"));
        EffectTimeline timeline = Timeline<EffectTimeline>(0f, 1f);
        timeline.effectName = "Spark";
        timeline.position = new Vector3(1, 2, 3);
        Play(timeline, 3);
        Assert.Null(GameObject.Find("Spark(Clone)"));
        Frames(6);
        Near(timeline.position, GameObject.Find("Spark(Clone)").transform.position);
    }

    [Fact]
    public void SoundPlaysTheClipOnceAfterTheEnd()
    {
        AudioClip clip = new AudioClip();
        Engine.AddResource("Boom", clip);
        SoundTimeline timeline = Timeline<SoundTimeline>(0f, 1f);
        timeline.soundName = "Boom";
        Play(timeline, 9);
        // The clip is expected on the AudioSource of an object named _SoundManager, playing
        // without loop.
        AudioSource source = GameObject.Find("_SoundManager").GetComponent<AudioSource>();
        Assert.Same(clip, source.clip);
        Assert.True(source.isPlaying);
        Assert.False(source.loop);
    }

    [Fact]
    public void FovGoesFromFromFovToToFov()
    {
        FovTimeline timeline = Timeline<FovTimeline>(0f, 1f);
        timeline.targetCamera = new GameObject("Camera").AddComponent<Camera>();
        timeline.fromFov = 80f;
        // Only fromFov is set, so the end value of 30 comes from the timeline's own default. After
        // 0.75 s a linear blend would give 80 − 50 × 0.75 = 42.5, and the wide range leaves room
        // for how the first frame is counted.
        Play(timeline, 3);
        Assert.InRange(timeline.targetCamera.fieldOfView, 31f, 79f);
        Frames(6);
        Assert.Equal(30f, timeline.targetCamera.fieldOfView);
    }

    [Fact]
    public void LookAtFacesTheTargetPosition()
    {
        LookAtTimeline timeline = Timeline<LookAtTimeline>(0f, 1f);
        timeline.targetTransform = cube.transform;
        timeline.targetPosition = new Vector3(3, 3, 0);
        Play(timeline, 2);
        // After the turn, the forward axis must point from the origin toward (3, 3, 0), which is
        // (1, 1, 0) normalized.
        Near(new Vector3(0.7071f, 0.7071f, 0), cube.transform.rotation * new Vector3(0, 0, 1));
    }

    [Fact]
    public void KeepPositionHoldsTheStartPosition()
    {
        cube.transform.position = new Vector3(1, 1, 1);
        KeepPositionTimeline timeline = Timeline<KeepPositionTimeline>(0f, 1f);
        timeline.targetTransform = cube.transform;
        Play(timeline, 1);
        // The cube is moved away after the timeline has started, and one frame must put it back
        // where it stood when the timeline began.
        cube.transform.position = new Vector3(5, 5, 5);
        Frames(1);
        Near(new Vector3(1, 1, 1), cube.transform.position);
    }

    [Fact]
    public void ShakeMovesAroundTheStartBySize()
    {
        ShakeTimeline timeline = Timeline<ShakeTimeline>(0f, 1f);
        timeline.targetTransform = cube.transform;
        Play(timeline, 2);
        float offset = cube.transform.position.magnitude;
        // The offset must be nonzero but no larger than size, measured from the origin where the
        // cube started.
        Assert.InRange(offset, 0.0001f, timeline.size);
    }

    [Fact]
    public void MoveToTofAndTotTurnTheirOffsetsByTheTargetsRotation()
    {
        cube.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        MoveToTofTimeline tof = Timeline<MoveToTofTimeline>(0f, 1f);
        tof.targetTransform = cube.transform;
        tof.toPosition = new Vector3(0, 0, 5);
        tof.fromOffsetByTo = new Vector3(0, 0, 2);
        Play(tof, 1);
        // A 90 degree turn about Y maps (0, 0, 2) to (2, 0, 0). On the first frame the cube
        // therefore sits at toPosition plus that offset: (0, 0, 5) + (2, 0, 0).
        Near(new Vector3(2, 0, 5), cube.transform.position);

        GameObject ball = new GameObject("Ball");
        ball.transform.rotation = cube.transform.rotation;
        MoveToTotTimeline tot = Timeline<MoveToTotTimeline>(0f, 1f);
        tot.targetTransform = ball.transform;
        tot.toOffsetByTo = new Vector3(0, 0, 2);
        Play(tot, 8);
        // The same turn is applied to toOffsetByTo, and with toPosition left at zero the end point
        // is (2, 0, 0).
        Near(new Vector3(2, 0, 0), ball.transform.position);
    }

    [Fact]
    public void MoveToLocalTimelinesMoveRelativeToTheBase()
    {
        Transform baseTransform = new GameObject("Base").transform;
        baseTransform.position = new Vector3(10, 0, 0);
        baseTransform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        MoveToLocalTimeline local = Timeline<MoveToLocalTimeline>(0f, 1f);
        local.baseTransform = baseTransform;
        local.targetTransform = cube.transform;
        local.toPosition = new Vector3(0, 0, 1);
        Play(local, 8);
        // toPosition is local to the base: (0, 0, 1) turned 90 degrees about Y is (1, 0, 0), and
        // adding the base at (10, 0, 0) gives (11, 0, 0).
        Near(new Vector3(11, 0, 0), cube.transform.position);

        MoveToLocalOffsetTimeline offset = Timeline<MoveToLocalOffsetTimeline>(0f, 1f);
        offset.baseTransform = baseTransform;
        offset.targetTransform = cube.transform;
        offset.toPosition = new Vector3(0, 0, -3);
        Play(offset, 8);
        // The offset variant turns (0, 0, −3) into (−3, 0, 0) and ends at (7, 0, 0).
        Near(new Vector3(7, 0, 0), cube.transform.position);

        // The base rotation is cleared, so the random offset can be checked on world axes: x
        // between 5 and 10 either way, and z between −10 and −5.
        baseTransform.rotation = Quaternion.identity;
        RandomMoveToLocalOffsetTimeline random = Timeline<RandomMoveToLocalOffsetTimeline>(0f, 1f);
        random.baseTransform = baseTransform;
        random.targetTransform = cube.transform;
        Play(random, 8);
        Vector3 moved = cube.transform.position - baseTransform.position;
        Assert.InRange(Math.Abs(moved.x), 5f, 10f);
        Assert.InRange(moved.z, -10f, -5f);
    }

    [Fact]
    public void TimeScaleHoldsStartScaleWhileRunningAndEndScaleAfter()
    {
        TimeScaleTimeline timeline = Timeline<TimeScaleTimeline>(0f, 1f);
        Play(timeline, 3);
        // While running the time scale is 0.1, and after the end it is 1, with no values set on
        // the timeline.
        Assert.Equal(0.1f, Time.timeScale);
        Frames(6);
        Assert.Equal(1f, Time.timeScale);
    }
}
