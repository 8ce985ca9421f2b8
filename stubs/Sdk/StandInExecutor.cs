// Part of the SDK stand-ins: runs their callbacks in a later frame, on the main loop, as the real
// SDKs hand theirs back to Unity.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class StandInExecutor : MonoBehaviour
{
    static StandInExecutor instance;
    readonly List<KeyValuePair<int, Action>> queue = new List<KeyValuePair<int, Action>>();

    internal static void NextFrame(Action action)
    {
        if (instance == null)
        {
            var go = new GameObject("SdkStandInExecutor");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<StandInExecutor>();
        }
        instance.queue.Add(new KeyValuePair<int, Action>(Time.frameCount, action));
    }

    void Update()
    {
        foreach (var entry in queue.ToArray())
        {
            if (entry.Key >= Time.frameCount) continue;
            queue.Remove(entry);
            entry.Value();
        }
    }
}
