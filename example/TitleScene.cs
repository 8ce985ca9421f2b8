// The engine host's part of the start: the build list, the fade prefabs and the Title scene's
// objects, wired as the scene file and the prefabs would wire them.
using System;
using System.Linq;
using SceneChangeEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The build list joins the names from both scene enums and drops any name that appears in
    /// both, so every scene can be loaded by name.
    /// </summary>
    public static class TitleScene
    {
        public static void Setup()
        {
            var scenes = Enum.GetNames(typeof(SceneList)).Concat(Enum.GetNames(typeof(SceneName))).Distinct().ToArray();
            Host.SetBuildList(scenes);

            // Each factory builds a new object on every call and puts a fresh Image or CanvasGroup
            // into the fade component's image field.
            Host.RegisterPrefab("SceneChangeEffect/FadeInOut", () =>
            {
                var go = new GameObject("FadeInOut");
                Host.Set(go.AddComponent<FadeInOut>(), "image", go.AddComponent<Image>());
                return go;
            });
            Host.RegisterPrefab("SceneChangeEffect/FadeCanvasGroup", () =>
            {
                var go = new GameObject("FadeCanvasGroup");
                Host.Set(go.AddComponent<FadeCanvasGroup>(), "image", go.AddComponent<CanvasGroup>());
                return go;
            });

            // The Title scene gets a hidden loading spinner parented under MainManager, plus one
            // OldMainManager object and one RacketModelManager object.
            Host.RegisterScene(SceneList.Title.ToString(), () =>
            {
                var spinner = new GameObject("Loading");
                var spinnerImage = new GameObject("LoadingImage");
                spinnerImage.transform.SetParent(spinner.transform);
                spinner.AddComponent<AdLoadingEffect>().loadingImage = spinnerImage;
                // The spinner starts inactive, and MainManager reaches it through loadingObject.
                spinner.SetActive(false);

                var main = new GameObject("MainManager");
                main.AddComponent<MainManager>().loadingObject = spinner;
                spinner.transform.SetParent(main.transform);

                new GameObject("OldMainManager").AddComponent<OldMainManager>();
                new GameObject("RacketModelManager").AddComponent<RacketModelManager>();
            });
        }
    }
}
