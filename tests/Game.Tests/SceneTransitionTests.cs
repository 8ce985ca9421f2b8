/*
 * Drives the scene-change effects from the Main scene, which the constructor loads before each
 * test. Each test checks the overlay's opacity, the active scene and SceneLoader.IsActive at fixed
 * frame counts.
 */
using SceneChangeEffect;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class SceneTransitionTests : GameTest
    {
        public SceneTransitionTests()
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
        }

        [Fact]
        public void FadeInOutChangesSceneOnceCoveredDropsOtherRequestsAndDestroysTheOverlay()
        {
            // SceneLoader.IsActive is already true while the first fade runs, so the Ranking
            // request in the next call is dropped and the test still ends in Game.
            SceneChange.FadeInOut((int)SceneName.Game + 1);
            var fade = Object.FindObjectOfType<FadeInOut>();
            SceneChange.FadeInOut("Ranking");
            Assert.True(SceneLoader.IsActive);

            // After 500 frames the overlay is about half opaque and the scene has not changed.
            // After 510 more (1010 in total) it is nearly opaque and Game is loaded. By 2020
            // frames the overlay is destroyed and the loader is idle.
            Host.Frames(500);
            var image = fade.GetComponent<Image>();
            Assert.InRange(image.color.a, 0.4f, 0.6f);
            Assert.Equal("Main", ActiveScene);

            Host.Frames(510);
            Assert.Equal("Game", ActiveScene);
            Assert.True(image.color.a > 0.9f);

            Host.Frames(1010);
            Assert.True(fade == null);
            Assert.False(SceneLoader.IsActive);
            Assert.Equal("Game", ActiveScene);
        }

        [Fact]
        public void AsyncFadesAndFadeInReachTheirScenes()
        {
            SceneChange.FadeInOutAsync("Ranking");
            Assert.True(Host.RunUntil(() => !SceneLoader.IsActive, 3000, 0.016f));
            Assert.Equal("Ranking", ActiveScene);

            // Training is active after 1100 frames, and once the loader goes idle the group is
            // back at alpha 0.
            SceneChange.FadeCanvasGroupAsync("Training");
            var group = Object.FindObjectOfType<FadeCanvasGroup>().GetComponent<CanvasGroup>();
            Host.Frames(1100);
            Assert.Equal("Training", ActiveScene);
            Assert.True(Host.RunUntil(() => !SceneLoader.IsActive, 3000));
            Assert.Equal(0f, group.alpha);

            // FadeIn switches scene within the call and starts from a fully opaque overlay.
            SceneChange.FadeIn("Main");
            Assert.Equal("Main", ActiveScene);
            Assert.Equal(1f, Object.FindObjectOfType<FadeInOut>().GetComponent<Image>().color.a);
            Assert.True(Host.RunUntil(() => !SceneLoader.IsActive, 3000));
        }
    }
}
