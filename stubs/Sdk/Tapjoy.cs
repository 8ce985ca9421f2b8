// Stand-in for the Tapjoy SDK: the runtime callbacks base, the Android binding and the Unity
// compatibility layer that TapjoyUnityInit feeds. UnityDependency keeps the delegates it is given
// and records the scene events with Debug.Log.
using System;
using UnityEngine;

namespace TapjoyUnity
{
    public abstract class TapjoyRuntimeCallbacks
    {
        public abstract string GetFyberUserId();
    }
}

namespace TapjoyUnity.Internal
{
    public static class ApiBindingAndroid
    {
        public static void Install() { Debug.Log("[Tapjoy] ApiBindingAndroid installed"); }
    }
}

namespace TapjoyUnity.Internal.UnityCompat
{
    public sealed class SceneCompat
    {
        public SceneCompat(object scene, bool isValid, int buildIndex, string name, string path)
        {
            Scene = scene;
            IsValid = isValid;
            BuildIndex = buildIndex;
            Name = name;
            Path = path;
        }

        public object Scene { get; private set; }
        public bool IsValid { get; private set; }
        public int BuildIndex { get; private set; }
        public string Name { get; private set; }
        public string Path { get; private set; }
    }

    public static class UnityDependency
    {
        public static Func<int> sceneCount;
        public static Func<SceneCompat> GetActiveScene;
        public static Func<int, SceneCompat> GetSceneAt;
        public static Func<object, string> ToJson;

        public static void OnActiveSceneChanged(SceneCompat oldScene, SceneCompat newScene)
        {
            Debug.Log("[Tapjoy] activeSceneChanged " + oldScene.Name + " -> " + newScene.Name);
        }

        public static void OnSceneLoaded(SceneCompat scene, int mode)
        {
            Debug.Log("[Tapjoy] sceneLoaded " + scene.Name + " (" + scene.BuildIndex + ") mode " + mode);
        }

        public static void OnSceneUnloaded(SceneCompat scene)
        {
            Debug.Log("[Tapjoy] sceneUnloaded " + scene.Name);
        }
    }
}
