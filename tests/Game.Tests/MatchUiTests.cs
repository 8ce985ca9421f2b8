/*
 * Each test builds one match or menu component with Make and wired fields, drives it through its
 * public methods and Host frames, then asserts object activity, field values, the active scene,
 * saved data or server posts. Some tests change global state such as Physics.gravity,
 * Time.timeScale, the screen size or the active scene; gravity and timeScale are put back inside
 * the tests themselves.
 */
using System.Linq;
using TapjoyUnity.Internal;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MatchUiTests : GameTest
    {
        [Fact]
        public void JudgeShowsOneCallAndHidesItselfASecondLater()
        {
            var outUI = Go("Out", false);
            var judge = Make<Judge>(new { outUI, netUI = Go(), twoBoundsUI = Go(), letUI = Go(), deuse = Go() });
            // Two calls come before the check, and only outUI, from the second call, is asserted
            // visible.
            judge.JudgeAnim(Judge.BallJugle.ZeroBounce);
            judge.JudgeAnim(Judge.BallJugle.Out);
            Assert.True(outUI.activeSelf);
            // The judge must still be active after 50 frames and inactive by 65, so its hide delay
            // falls between those frame counts.
            Host.Frames(50);
            Assert.True(judge.gameObject.activeSelf);
            Host.Frames(15);
            Assert.False(outUI.activeSelf);
            Assert.False(judge.gameObject.activeSelf);
        }

        [Fact]
        public void ScoreBoardShowsTheServerAndServesLeft()
        {
            var player = Enumerable.Range(0, 2).Select(i => Go("P" + i)).ToArray();
            var board = Make<ScoreBoard>(new
            {
                serverLinePlayer = Go(), serverLineEnemy = Go(), playerServeIconParent = Go(), enemyServeIconParent = Go(),
                playerServeIcons = player, enemyServeIcons = new[] { Go(), Go() }
            });
            // ServeCountCheck(0, true) shows both player serve icons. Each ServeHit(true) hides
            // one: after one hit only icon 0 remains, and the third hit, with no icons left, must
            // not fail.
            board.ServeCountCheck(0, true);
            Assert.True(player.All(p => p.activeSelf));
            board.ServeHit(true);
            Assert.True(player[0].activeSelf && !player[1].activeSelf);
            board.ServeHit(true);
            board.ServeHit(true);
            Assert.True(player.All(p => !p.activeSelf));
        }

        [Fact]
        public void ParameterBarsForThePlayerAndWhenLocked()
        {
            var marks = new[] { Go(), Go() };
            var check = Make<ParameterCheck>(new { powerPara = Img(), spinPara = Img(), controlPara = Img(), staminaPara = Img(), paraQuestionMarks = marks });
            Host.Frame();
            // The bar fill is rank over 20: a powerRank of 15 gives 15 / 20 = 0.75.
            RacketData.powerRank = 15f;
            check.ParameterCheckButton(0, true);
            Assert.Equal(0.75f, ((Image)Field(check, "powerPara")).fillAmount);
            Assert.False(marks[0].activeSelf);
            // With the third argument true, the bars read 0 and every question mark is shown.
            check.ParameterCheckButton(0, false, true);
            Assert.Equal(0f, ((Image)Field(check, "powerPara")).fillAmount);
            Assert.True(marks.All(m => m.activeSelf));
        }

        [Fact]
        public void RigidBodyChengeTogglesGravityAndSizeOnlyWhenAllowed()
        {
            var ball = Make<BallMove>();
            // With gravityScaleChenge false, GravityChenge leaves grabity at -9.81, but
            // BallSizeChenge still scales the ball to 1.5 because ballSizeChenge is true.
            var change = Make<RigidBodyChenge>(new { chenge = true, ballSizeChenge = true, gravityScaleChenge = false, ball });
            Host.Frame();
            change.GravityChenge();
            Assert.Equal(-9.81f, ball.grabity);
            change.BallSizeChenge();
            Assert.Equal(1.5f, ball.transform.localScale.x);

            // Once allowed, GravityChenge toggles: the first call sets both the ball and
            // Physics.gravity.y to -5, and the second call returns the ball to -9.81.
            Host.Set(change, "gravityScaleChenge", true);
            change.GravityChenge();
            Assert.Equal(-5f, ball.grabity);
            Assert.Equal(-5f, Physics.gravity.y);
            change.GravityChenge();
            Assert.Equal(-9.81f, ball.grabity);
            // Physics.gravity is global, so the test resets it itself.
            Physics.gravity = new Vector3(0f, -9.81f, 0f);
        }

        [Fact]
        public void PlaneDebugSetsSpriteAndSizeAndFadesToTitle()
        {
            // Starting in the Game scene makes the later Title call an observable scene change.
            UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
            var plane = Go("Plane").AddComponent<SpriteRenderer>();
            var slider = Go("Slider").AddComponent<Slider>();
            slider.value = 2f;
            var debug = Make<PlaneDebug>(new { plane, planesprite = new[] { Sprite("a"), Sprite("b") }, slider, text = Txt() });
            var dropdown = Go("Dropdown").AddComponent<Dropdown>();
            dropdown.options.Add(new Dropdown.OptionData("a"));
            dropdown.options.Add(new Dropdown.OptionData("b"));
            dropdown.value = 1;
            debug.PlaneChenge(dropdown);
            debug.PlaneSizeChenge(slider);
            Assert.Equal("b", plane.sprite.name);
            // Slider value 2 sets x and y to 2, while z stays 0.1. Dropdown index 1 picks the
            // second sprite, "b".
            Assert.Equal(new Vector3(2f, 2f, 0.1f), plane.transform.localScale);

            debug.Title();
            // RunUntil must report that the scene loader went idle within the 3000 limit before
            // the scene name is checked.
            Assert.True(Host.RunUntil(() => !SceneLoader.IsActive, 3000));
            Assert.Equal("Title", ActiveScene);
        }

        [Fact]
        public void CameraRotatesAndSpinnerTurnsInUnscaledTime()
        {
            var rotate = Make<CameraRotate>(new { moveSpeed = 30f });
            var spinner = Make<AdLoadingEffect>(new { loadingImage = Go("Spinner") });
            // With timeScale 0 the camera stays at 0 while the spinner reaches 300 degrees, which
            // shows the spinner advances on unscaled time.
            Time.timeScale = 0f;
            Host.Frames(10, 0.1f);
            Assert.Equal(0f, rotate.transform.eulerAngles.y, 3);
            Assert.Equal(300f, spinner.loadingImage.transform.eulerAngles.z, 2);
            Time.timeScale = 1f;
            Host.Frames(10, 0.1f);
            // After timeScale returns to 1, moveSpeed 30 gives 30 degrees over the same ten
            // frames.
            Assert.Equal(30f, rotate.transform.eulerAngles.y, 2);
        }

        [Theory]
        [InlineData(1080, 2400, 0f, 0.1f, 1f, 0.8f)]
        [InlineData(1536, 2048, 0.125f, 0f, 0.75f, 1f)]
        public void AdjustAspectFitsTheCameraTo9By16(int width, int height, float x, float y, float w, float h)
        {
            Host.SetScreen(width, height);
            var camera = Go("Camera").AddComponent<Camera>();
            camera.gameObject.AddComponent<AdjustAspect>();
            // The rect is checked straight after AddComponent, with no frame run in between.
            Assert.Equal(x, camera.rect.x, 3);
            Assert.Equal(y, camera.rect.y, 3);
            Assert.Equal(w, camera.rect.width, 3);
            Assert.Equal(h, camera.rect.height, 3);
        }

        [Fact]
        public void ShopActiveAndFontManager()
        {
            var on = Go("On", false);
            var off = Go("Off");
            // ActiveButton turns every OnObject on and every OffObject off.
            Make<ShopActive>(new { OnObject = new[] { on }, OffObject = new[] { off } }).ActiveButton();
            Assert.True(on.activeSelf);
            Assert.False(off.activeSelf);

            var font = new Font();
            var text = Txt();
            text.font = font;
            var manager = Make<FontManager>(new { fontDefault = text, fontChange = Txt() });
            Assert.Same(manager, FontManager.Instance);
            // FontDefault comes from the font of the fontDefault Text. Because the language is
            // still Japanese, ChineseSet leaves that font on the text.
            Assert.Same(font, manager.FontDefault);
            manager.ChineseSet(ref text);
            Assert.Same(font, text.font);
        }

        [Fact]
        public void GlobeTurnsToTheCountryThenShowsTheParticle()
        {
            var particle = Go("Particle");
            var anim = Go("Model").AddComponent<Animator>();
            anim.transform.rotation = Quaternion.Euler(0f, 40f, 0f);
            // There are 23 angles, 0, 10, … 220, so index i maps to i × 10 degrees.
            var angles = Enumerable.Range(0, 23).Select(i => new Vector3(0f, i * 10f, 0f)).ToArray();
            var globe = Make<GlobeMotion>(new { particle, anim, countryAngles = angles });
            Host.Frame();
            Assert.False(particle.activeSelf);

            globe.RotationButton();
            // RotationButton disables the Animator first, so it cannot overwrite the scripted
            // rotation.
            Assert.False(anim.enabled);
            Host.Frames(8, 0.02f);
            // After 8 frames the model is partway from 40 toward 0 and the globe has not turned
            // yet. After 30 more frames the model is at 0 and the globe at 30, entry 3 of the
            // table, with the particle shown.
            Assert.InRange(anim.transform.eulerAngles.y, 1f, 39f);
            Assert.Equal(0f, globe.transform.eulerAngles.y, 2);
            Host.Frames(30, 0.02f);
            Assert.Equal(0f, anim.transform.eulerAngles.y, 2);
            Assert.Equal(30f, globe.transform.eulerAngles.y, 2);
            Assert.True(particle.activeSelf);

            // A CountryCheck after the turn leaves the particle visible.
            globe.CountryCheck(AIParameter.Country.Japan);
            Host.Frame();
            Assert.True(particle.activeSelf);

            // ResetModel re-enables the Animator and returns the model to 0.
            globe.ResetModel();
            Assert.True(anim.enabled);
            Assert.Equal(0f, anim.transform.eulerAngles.y, 3);
        }

        [Fact]
        public void PointShopTurnsCoinsIntoPointsAndShowsNotEnough()
        {
            var server = Server;
            var confirmation = Go("Confirm", false);
            var bought = Go("Bought", false);
            var notEnough = Go("NotEnough", false);
            var shop = Make<PointShop>(new { confirmation, volumeText = Txt(), priceText = Txt(), purchaseDialog = bought, notEnoughDialog = notEnough });
            var bonus = Txt();
            var node = Make<PointShopNode>(new { pointShop = shop, volumeText = Txt(), priceText = Txt(), valueText = bonus, valueCount = 20, volume = 300, price = 320 });
            // The node's valueCount of 20 appears in the bonus text.
            Assert.Equal("20ポイントお得!", bonus.text);

            SaveData.GenerateId = "user-3";
            SaveData.CoinCount = 400;
            // PurchaseCheck only opens the confirmation; the purchase itself happens in
            // PointPurchase.
            node.PurchaseCheck();
            Assert.True(confirmation.activeSelf);
            shop.PointPurchase();
            Assert.True(bought.activeSelf);
            // 400 coins minus the price of 320 leaves 80, and the post reports the same two
            // numbers as strings.
            Assert.Equal(80, SaveData.CoinCount);
            Assert.Equal(400, SaveData.PointCount);
            // The post is checked after a RunUntil wait for it to arrive.
            Assert.True(Host.RunUntil(() => server.Posts("/GameHistory/InsertDiamondUse").Count == 1));
            var post = server.Posts("/GameHistory/InsertDiamondUse")[0];
            Assert.Equal("320", post["use_diamond"]);
            Assert.Equal("80", post["have_diamond"]);

            // 80 coins cannot cover 320, so the not-enough dialog opens, the shop hides and the
            // coins stay at 80.
            shop.PointPurchase();
            Assert.True(notEnough.activeSelf);
            Assert.False(shop.gameObject.activeSelf);
            Assert.Equal(80, SaveData.CoinCount);
        }

        [Fact]
        public void TapjoyInitHandsSceneEventsToUnityDependency()
        {
            Go("Tapjoy").AddComponent<TapjoyUnityInit>();
            UnityEngine.SceneManagement.SceneManager.LoadScene("Ranking");
            // Each log line must appear exactly once, so the scene-loaded handler is attached only
            // once. UnityDependency must then report Ranking as the active scene and a scene count
            // of 1.
            Assert.Equal(1, LogCount("[Tapjoy] sceneLoaded Ranking (4) mode 0"));
            Assert.Equal(1, LogCount("-> Ranking"));
            Assert.Equal("Ranking", TapjoyUnity.Internal.UnityCompat.UnityDependency.GetActiveScene().Name);
            Assert.Equal(1, TapjoyUnity.Internal.UnityCompat.UnityDependency.sceneCount());
        }
    }
}
