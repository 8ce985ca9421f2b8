// Stand-in for the Unity engine: the scene manager. The host gives the build list and a builder per
// scene, which stands in for the scene file.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        internal readonly int handle;

        internal Scene(int handle) { this.handle = handle; }

        SceneManager.Info Info { get { SceneManager.Loaded.TryGetValue(handle, out var info); return info; } }

        // An unloaded scene keeps its handle but no longer has a name or index.
        public int buildIndex { get { return Info == null ? -1 : Info.buildIndex; } }
        public string name { get { return Info != null ? Info.name : handle < 0 ? "DontDestroyOnLoad" : null; } }
        public string path { get { return Info != null ? "Assets/Scenes/" + name + ".unity" : string.Empty; } }
        public bool IsValid() { return handle < 0 || SceneManager.Loaded.ContainsKey(handle); }

        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
        public override bool Equals(object other) { return other is Scene s && s.handle == handle; }
        public override int GetHashCode() { return handle; }
    }

    public static class SceneManager
    {
        internal class Info
        {
            internal string name;
            internal int buildIndex;
        }

        internal static readonly List<string> BuildList = new List<string>();
        internal static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        internal static readonly SortedDictionary<int, Info> Loaded = new SortedDictionary<int, Info>();
        static readonly List<KeyValuePair<AsyncOperation, int>> loading = new List<KeyValuePair<AsyncOperation, int>>();
        static int nextHandle = 1;
        static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static int sceneCount { get { return Loaded.Count; } }

        public static Scene GetActiveScene() { return active; }

        public static Scene GetSceneAt(int index) { return new Scene(Loaded.Keys.ElementAt(index)); }

        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(IndexOf(sceneName), mode); }

        /// <summary>
        /// In this stub the scene is built and sceneLoaded is raised before this returns, while
        /// Unity finishes a LoadScene in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= BuildList.Count)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            var old = active;
            if (mode == LoadSceneMode.Single)
            {
                foreach (var go in Engine.Objects.ToArray())
                {
                    if (go.transform.parent == null && go.scene.handle >= 0) Engine.DestroyNow(go);
                }
                foreach (var handle in Loaded.Keys.ToArray())
                {
                    var unloaded = new Scene(handle);
                    sceneUnloaded?.Invoke(unloaded);
                    Loaded.Remove(handle);
                }
            }
            var scene = new Scene(nextHandle++);
            Loaded[scene.handle] = new Info { name = BuildList[sceneBuildIndex], buildIndex = sceneBuildIndex };
            if (mode == LoadSceneMode.Single) active = scene;
            if (Builders.TryGetValue(scene.name, out var build)) Host.Build(build);
            if (old != active) activeSceneChanged?.Invoke(old, active);
            sceneLoaded?.Invoke(scene, mode);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(IndexOf(sceneName), LoadSceneMode.Single); }

        /// <summary>
        /// The mode is ignored in this stub, since Tick always loads the scene as Single, while
        /// Unity honours Additive.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            var operation = new AsyncOperation();
            loading.Add(new KeyValuePair<AsyncOperation, int>(operation, sceneBuildIndex));
            return operation;
        }

        static int IndexOf(string sceneName) { return BuildList.IndexOf(sceneName); }

        // Once a frame: loading reaches 0.9, the scene loads when activation is allowed, and the
        // operation is done the frame after.
        internal static void Tick()
        {
            foreach (var entry in loading.ToArray())
            {
                var operation = entry.Key;
                if (operation.progressValue >= 1f)
                {
                    loading.Remove(entry);
                    operation.Complete();
                }
                else if (operation.progressValue < 0.9f)
                {
                    operation.progressValue = 0.9f;
                }
                else if (operation.allowSceneActivation)
                {
                    operation.progressValue = 1f;
                    LoadScene(entry.Value, LoadSceneMode.Single);
                }
            }
        }

        internal static void Reset()
        {
            Loaded.Clear();
            loading.Clear();
            active = default(Scene);
        }
    }
}
