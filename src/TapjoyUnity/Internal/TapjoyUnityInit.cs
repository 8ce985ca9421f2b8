/*
 * Installs the Android API binding and connects Unity's scene manager to UnityDependency, the
 * first time an instance of this component wakes. Scene change, load and unload events are
 * forwarded as SceneCompat snapshots. Scene count, active-scene and scene-by-index queries, along
 * with JSON serialization, are handed to UnityDependency as delegates.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TapjoyUnity.Internal.UnityCompat;

namespace TapjoyUnity.Internal
{
    public sealed class TapjoyUnityInit : MonoBehaviour
    {
        #region Unity Overrides
        /// <summary>
        /// Static, so it is shared by every instance: later instances skip the whole setup and the
        /// scene handlers are not subscribed twice.
        /// </summary>
        private static bool initialized = false;

        private void Awake()
        {
            if (!initialized)
            {
                initialized = true;

                ApiBindingAndroid.Install();

                // Cache some UnityEngine objects on the main thread.
                UnityEngine.SceneManagement.SceneManager.activeSceneChanged +=
                    (oldScene, newScene) =>
                        UnityDependency.OnActiveSceneChanged(Wrap(oldScene), Wrap(newScene));
                UnityEngine.SceneManagement.SceneManager.sceneLoaded +=
                    (scene, mode) =>
                        UnityDependency.OnSceneLoaded(Wrap(scene), (int) mode);
                UnityEngine.SceneManagement.SceneManager.sceneUnloaded +=
                    scene => UnityDependency.OnSceneUnloaded(Wrap(scene));

                // These lambdas query the scene manager each time they are called, so they return
                // current values rather than values captured here.
                UnityDependency.sceneCount = () => UnityEngine.SceneManagement.SceneManager.sceneCount;
                UnityDependency.GetActiveScene = () => Wrap(UnityEngine.SceneManagement.SceneManager.GetActiveScene());
                UnityDependency.GetSceneAt = index => Wrap(UnityEngine.SceneManagement.SceneManager.GetSceneAt(index));

                UnityDependency.ToJson = UnityEngine.JsonUtility.ToJson;
            }
        }
        #endregion

        /// <summary>
        /// Copies the scene's validity, build index, name and path into a new SceneCompat.
        /// </summary>
        private static SceneCompat Wrap(Scene scene)
        {
            return new SceneCompat(scene, scene.IsValid(), scene.buildIndex, scene.name, scene.path);
        }
    }
}
