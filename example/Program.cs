// The start: plays the host's part, as Unity would. It builds a small scene, plays timelines, then
// loads a level through a loading level, running frames until each is done.
using System;
using UnityEngine;
using jalriNor.Unity.Scenes;

public class Program
{
    public static void Main()
    {
        // Reset runs first because it clears the level list, the prefs and the clock, so any level
        // added before it would be lost.
        Engine.Reset();
        // Build indices follow the order of AddLevel, so "Loading" is 0 and "Game" is 1; a null
        // builder leaves the level empty when it loads.
        Engine.AddLevel("Loading", null);
        Engine.AddLevel("Game", null);
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        GameObject cube = new GameObject("Cube");
        AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);

        MoveToTimeline move = cube.AddComponent<MoveToTimeline>();
        move.curve = curve;
        move.endTime = 1f;
        move.toPosition = new Vector3(0, 0, 5);
        move.targetTransform = cube.transform;
        FovTimeline fov = camera.gameObject.AddComponent<FovTimeline>();
        fov.curve = curve;
        fov.endTime = 1f;
        fov.targetCamera = camera;
        CallbackTimeline callback = cube.AddComponent<CallbackTimeline>();
        callback.curve = curve;
        callback.startTime = 0.5f;
        callback.endTime = 1f;
        callback.callback = delegate() { Console.WriteLine("callback called at " + Time.realtimeSinceStartup + " s"); };
        TimelineManager.Instance.Play(move, fov, callback);
        // Eight frames of 0.25 s move realtimeSinceStartup from 0 to 2 s.
        for (int i = 0; i < 8; i++)
        {
            Engine.Frame(0.25f);
        }
        Console.WriteLine("cube at " + cube.transform.position + ", field of view " + camera.fieldOfView);

        bool loaded = false;
        SceneManager.Instance.LoadLevelAsync("Game", "Loading", null, null, delegate() { loaded = true; });
        // Frames run until the delegate passed last sets loaded; if it is never called, this loop
        // does not end.
        while (!loaded)
        {
            Engine.Frame(0.25f);
        }
        Console.WriteLine("loaded scene " + SceneManager.Instance.GetCurrentSceneName());
    }
}
