/*
 * Tests the opponent-facing UI: ParameterCheck bars for an AI index, and the Result screen. The
 * Result screen's labels, costs and buttons depend on EnemyRacket.setNumber, the
 * PlayGameController gimmick settings, the language and SaveData.PointCount. The Result helper
 * builds the component on an inactive object with every field wired, so each test decides when it
 * activates.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class OpponentTests : GameTest
    {
        public OpponentTests()
        {
            // In C# the base constructor runs first, so these static resets come after the shared
            // ones.
            PlayGameController.GimmickGame = false;
            PlayGameController.GimmickNumber = 1;
            PlayGameController.GimmickLevel = 0;
            EnemyRacket.setNumber = 0;
        }

        [Fact]
        public void AiBarsShowTheOpponentsStats()
        {
            var check = Make<ParameterCheck>(new { powerPara = Img(), spinPara = Img(), controlPara = Img(), staminaPara = Img(), paraQuestionMarks = new GameObject[0] });
            // With one argument, ParameterCheckButton reads aiPara[9], and the stamina fill is
            // that stamina divided by 20.
            check.ParameterCheckButton(9);
            var image = (Image)Field(check, "staminaPara");
            Assert.Equal(EnemyAI.aiPara[9].stamina / 20f, image.fillAmount);
        }

        /// <summary>
        /// The out parameters give the test the two enemy-label Texts, which it would otherwise
        /// have to fetch with Field.
        /// </summary>
        Result Result(out Text winLabel, out Text loseLabel)
        {
            winLabel = Txt();
            loseLabel = Txt();
            var continueParent = Go("ContinueParent");
            return Make<Result>(new
            {
                enemyAi = Make<EnemyAI>(), winThirdHyphen = Go(), losThirdHyphen = Go(), winUI = Go("Win", false), loseUI = Go("Lose", false),
                winEnemylabel = winLabel, losEnemylabel = loseLabel, winNextLevelButton = Go("Next"), winContinueButton = Go("Continue", true, continueParent),
                winNonPointNextLevel = Go("NoNext"), winNonPointCotinue = Go("NoContinue"), losContinueButton = Go("LoseContinue"),
                losNonPointContinue = Go("LoseNoContinue"), winPointIcon = Go(), winContinuePointIcon = Go(), winNextLevelPointIcon = Go(),
                losContinuePointIcon = Go(), winContinueCost = Txt(), winNextLevelCost = Txt(), losContinueCost = Txt()
            }, Go("Result", false));
        }

        [Fact]
        public void EnemyLabelInJapaneseAndEnglishAndLastOpponentHidesNextLevel()
        {
            // setNumber 9 hides the next-level button, and the continue button's parent sits at y
            // 20.
            EnemyRacket.setNumber = 9;
            var result = Result(out var winLabel, out var loseLabel);
            result.gameObject.SetActive(true);
            var next = (GameObject)Field(result, "winNextLevelButton");
            Assert.False(next.activeSelf);
            Assert.Equal(20f, ((GameObject)Field(result, "winContinueButton")).transform.parent.localPosition.y);

            result.ResultStart(true, true);
            // The label format follows the language: the Japanese and key-1 texts for the same
            // opponent differ.
            Assert.Equal("1 チャン", winLabel.text);
            Assert.False(((GameObject)Field(result, "winThirdHyphen")).activeSelf);

            SaveData.LanguageKey = 1;
            Language.SetLanguage();
            result.ResultStart(false, false);
            Assert.Equal("1 Zhang", loseLabel.text);
            Assert.True(((GameObject)Field(result, "loseUI")).activeSelf);
        }

        [Fact]
        public void ChallengeCostsAndButtonsFollowThePoints()
        {
            // Gimmick 2 at level 1 costs 30 to continue and 40 for the next level. With 25 points
            // neither is affordable, so the continue button is off and the lose-side no-point
            // button is on.
            PlayGameController.GimmickGame = true;
            PlayGameController.GimmickNumber = 2;
            PlayGameController.GimmickLevel = 1;
            SaveData.PointCount = 25;
            var result = Result(out var winLabel, out _);
            result.gameObject.SetActive(true);
            Assert.Equal("30", ((Text)Field(result, "winContinueCost")).text);
            Assert.Equal("40", ((Text)Field(result, "winNextLevelCost")).text);
            Assert.False(((GameObject)Field(result, "winContinueButton")).activeSelf);
            Assert.True(((GameObject)Field(result, "losNonPointContinue")).activeSelf);

            SaveData.PointCount = 35;
            // Buttons refresh over frames while the screen is active: with 35 points, continue
            // (30) becomes available but next level (40) does not.
            Host.Frames(2);
            Assert.True(((GameObject)Field(result, "winContinueButton")).activeSelf);
            Assert.False(((GameObject)Field(result, "winNonPointCotinue")).activeSelf);
            Assert.True(((GameObject)Field(result, "losContinueButton")).activeSelf);
            Assert.False(((GameObject)Field(result, "winNextLevelButton")).activeSelf);

            SaveData.PointCount = 40;
            // At 40 points the next-level button appears too, and the lose-side no-point button
            // hides.
            Host.Frames(2);
            Assert.True(((GameObject)Field(result, "winContinueButton")).activeSelf);
            Assert.True(((GameObject)Field(result, "winNextLevelButton")).activeSelf);
            Assert.False(((GameObject)Field(result, "losNonPointContinue")).activeSelf);

            SaveData.PointCount = 35;
            // Dropping back to 35 and re-enabling hides the next-level button and shows its
            // no-point version instead.
            result.gameObject.SetActive(false);
            result.gameObject.SetActive(true);
            Assert.False(((GameObject)Field(result, "winNextLevelButton")).activeSelf);
            Assert.True(((GameObject)Field(result, "winNonPointNextLevel")).activeSelf);
            Assert.True(((GameObject)Field(result, "winContinueButton")).activeSelf);
            result.ResultStart(true, false);
            // In this gimmick game, ResultStart(true, false) leaves the win label empty.
            Assert.Equal(string.Empty, winLabel.text);

            // At GimmickLevel 4 the next-level button stays hidden even with 100 points. The
            // continue button then sits at y 25 inside a parent at y 20.
            PlayGameController.GimmickLevel = 4;
            var last = Result(out _, out _);
            last.gameObject.SetActive(true);
            SaveData.PointCount = 100;
            Host.Frames(2);
            last.gameObject.SetActive(false);
            last.gameObject.SetActive(true);
            var lastContinue = (GameObject)Field(last, "winContinueButton");
            Assert.Equal(20f, lastContinue.transform.parent.localPosition.y);
            Assert.Equal(25f, lastContinue.transform.localPosition.y);
            Assert.False(((GameObject)Field(last, "winNextLevelButton")).activeSelf);
        }
    }
}
