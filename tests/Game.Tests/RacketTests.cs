/*
 * Tests racket data and selection. StatusUp raises the selected racket's ranks up to each model's
 * caps. RacketModelManager clones and tints models. RacketSelectManager slots renumber by list
 * order, toggle selection, follow the frame's position and make an owned racket the player's, and
 * buying adds a racket only with enough coins. The constructor builds three model prefabs, each
 * with a Renderer child, plus the manager inside one Build call, then runs a frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class RacketTests : GameTest
    {
        RacketModelManager manager;
        List<GameObject> models = new List<GameObject>();

        public RacketTests()
        {
            Host.Build(() =>
            {
                for (int i = 0; i < 3; i++)
                {
                    var model = Go("Model" + i);
                    // The Renderer sits on a child, so tint checks use GetComponentInChildren.
                    Go("Blade", true, model).AddComponent<Renderer>();
                    Go("Label", true, model);
                    models.Add(model);
                }
                manager = Make<RacketModelManager>(new
                {
                    racketModelList = models,
                    racketImageList = new List<Sprite> { Sprite("r0"), Sprite("r1"), Sprite("r2") },
                    countryImageList = new List<Sprite>()
                });
            });
            Host.Frame();
        }

        [Fact]
        public void StatusUpRaisesTheSelectedRacketUpToItsCaps()
        {
            var racket = SaveData.PlayerRacketParameterLoad();
            // The arguments are power, spin, stamina and control for racket 0. Power becomes
            // minPower + 0.3, spin's 10 is capped at maxSpin, stamina stays at its minimum and
            // control becomes min + 1. The RacketData statics follow the same values.
            racket.StatusUp(0.3f, 10f, 0f, 1f);
            var model = RacketData.racketModlData[0];
            Assert.Equal(model.minPower + 0.3f, racket.powerRankList[0], 3);
            Assert.Equal(model.maxSpin, racket.spinRankList[0]);
            Assert.Equal(model.minStamina, RacketData.staminaRank);
            Assert.Equal(model.minController + 1f, RacketData.controlRank, 3);

            // Adding 100 to every rank caps each one at its model maximum.
            racket.StatusUp(100f, 100f, 100f, 100f);
            Assert.Equal(model.maxPower, RacketData.powerRank);
            Assert.Equal(model.maxController, racket.controlRankList[0]);
        }

        [Fact]
        public void ModelSetReplacesTheModelAndTintsItsChildren()
        {
            var parent = Go("Parent");
            Go("Old", true, parent);
            // The old child is replaced by a clone of Model1 at the local origin and tinted black,
            // while the prefab itself keeps white.
            manager.RacketModelSet(1, parent, true);
            Host.Frame();

            var child = parent.transform;
            GameObject shown = null;
            // The loop keeps the last child, which must be the new clone.
            foreach (Transform t in child) shown = t.gameObject;
            Assert.Equal("Model1(Clone)", shown.name);
            Assert.Equal(Vector3.zero, shown.transform.localPosition);
            var blade = shown.GetComponentInChildren<Renderer>(true);
            Assert.Equal(Color.black, blade.material.color);
            Assert.Equal(Color.white, models[1].GetComponentInChildren<Renderer>(true).material.color);

            // With the fourth argument true, the same renderer turns back to white.
            manager.RacketModelSet(1, parent, false, true);
            Assert.Equal(Color.white, blade.material.color);

            var image = Img();
            manager.RacketImageSet(2, image);
            Assert.Equal("r2", image.sprite.name);
        }

        /// <summary>
        /// nodeNumber is number + 10, and position places the slot so it can be compared with the
        /// frame's position.
        /// </summary>
        RacketSelectParameter Slot(RacketSelectManager select, int number, bool toll, Vector3 position, GameObject frame)
        {
            var node = Go("Node" + number);
            node.AddComponent<RectTransform>();
            var slot = Make<RacketSelectParameter>(new
            {
                manager = select,
                number,
                nodeNumber = number + 10,
                toll,
                nameText_Blue = Txt(),
                nameText_White = Txt(),
                powerMeter = Img(),
                spinMeter = Img(),
                staminaMeter = Img(),
                controlMeter = Img(),
                locks = new[] { Go("Lock") },
                selectOn = Go(),
                racketImage = Img(),
                canvasFrame = frame,
                nodeFrame = Img(),
                nodeParent = node,
                selectColor = Color.white,
                notSelectColor = Color.black
            });
            slot.transform.position = position;
            return slot;
        }

        [Fact]
        public void OpenedSlotsShowTheirModelsAndTheCentredSetOwnedSlotBecomesThePlayersRacket()
        {
            var frame = Go("Frame");
            var modelParent = Go("ModelParent");
            Go("Empty", true, modelParent);
            var select = Make<RacketSelectManager>(new { modelParent });
            var first = Slot(select, 5, false, Vector3.zero, frame);
            var viewOnly = Slot(select, 6, true, new Vector3(0, 300, 0), frame);
            var bought = Slot(select, 7, false, new Vector3(0, 600, 0), frame);
            // The list order, not the number fields, decides the slot numbers: 5, 6, 7 become 0,
            // 1, 2 after a frame.
            Host.Set(select, "racketSelectParameters", new List<RacketSelectParameter> { first, viewOnly, bought });
            SaveData.CoinCount = 0;
            Host.Frame();
            Assert.Equal(new[] { 0, 1, 2 }, new[] { first.number, viewOnly.number, bought.number });
            Assert.Equal("コモン1200", ((Text)Field(first, "nameText_White")).text);
            Assert.Equal(RacketData.racketModlData[0].minPower / 20, ((Image)Field(first, "powerMeter")).fillAmount, 3);
            // With 0 coins, slot 0 is owned and unlocked, while slot 2 is locked.
            Assert.False(((GameObject[])Field(first, "locks"))[0].activeSelf);
            Assert.Equal("ハイスピード20", ((Text)Field(bought, "nameText_Blue")).text);
            Assert.True(((GameObject[])Field(bought, "locks"))[0].activeSelf);

            // Selecting a slot clears the others, and selecting the same slot again deselects it.
            viewOnly.RacketSelectButton();
            Assert.True(viewOnly.setOn);
            first.RacketSelectButton();
            Assert.True(first.setOn);
            Assert.False(viewOnly.setOn);
            first.RacketSelectButton();
            Assert.False(first.setOn);

            first.RacketSelectButton();
            // The frame sits over the owned first slot, so after two frames the saved choice 3 is
            // replaced by 0. selectNodeNumber is 15, the 5 + 10 fixed before renumbering.
            SaveData.PlayerSelectRacket = 3;
            Host.Frames(2);
            Assert.Equal(0, SaveData.PlayerSelectRacket);
            Assert.Equal(15, select.selectNodeNumber);
            Assert.Equal("Comon1200", RacketData.nameEng);
            Assert.Equal(Color.white, modelParent.GetComponentInChildren<Renderer>().material.color);

            frame.transform.position = new Vector3(0, 300, 0);
            // Slot 1 is not owned, so its model is shown but tinted black.
            viewOnly.RacketSelectButton();
            Host.Frames(2);
            Assert.Equal("Model1(Clone)", modelParent.GetComponentInChildren<Renderer>().transform.parent.name);
            Assert.Equal(Color.black, modelParent.GetComponentInChildren<Renderer>().material.color);

            frame.transform.position = new Vector3(0, 600, 0);
            // With no ownership, the saved choice stays 0 and the model is black.
            bought.RacketSelectButton();
            Host.Frames(2);
            Assert.Equal(0, SaveData.PlayerSelectRacket);
            Assert.Equal(Color.black, modelParent.GetComponentInChildren<Renderer>().material.color);
            // After the purchase, slot 2 keeps number 2, but the saved choice becomes 1, its model
            // shows white and the other slots are deselected.
            bought.PurchaseRacket();
            Host.Frames(2);
            Assert.Equal(2, bought.number);
            Assert.Equal(1, SaveData.PlayerSelectRacket);
            Assert.Equal("HighSpeed20", RacketData.nameEng);
            Assert.Equal("Model2(Clone)", modelParent.GetComponentInChildren<Renderer>().transform.parent.name);
            Assert.Equal(Color.white, modelParent.GetComponentInChildren<Renderer>().material.color);
            Assert.False(first.setOn || viewOnly.setOn);
        }

        [Fact]
        public void BuyingAddsTheRacketToTheSaveAndTakesTheCoinsOnlyWhenEnough()
        {
            var select = Make<RacketSelectManager>(new { modelParent = Go("ModelParent") });
            var slot = Slot(select, 1, true, Vector3.zero, Go("Frame"));
            // At 99 coins a 100-coin racket is refused: the list keeps one entry and the coins are
            // untouched.
            slot.purchaseVolume = 100;
            SaveData.CoinCount = 99;
            slot.PurchaseRacket();
            Assert.Single(SaveData.PlayerRacketParameterLoad().racketIDList);
            Assert.Equal(99, SaveData.CoinCount);

            SaveData.CoinCount = 150;
            // At 150 coins the purchase adds an ID (giving { 1, 2 }) at the model's base power,
            // leaves 50 coins and sets sprite r1.
            slot.PurchaseRacket();
            var racket = SaveData.PlayerRacketParameterLoad();
            Assert.Equal(new List<int> { 1, 2 }, racket.racketIDList);
            Assert.Equal(RacketData.racketModlData[1].minPower, racket.powerRankList[1]);
            Assert.Equal(50, SaveData.CoinCount);
            Assert.Equal("r1", slot.racketImage.sprite.name);
            Assert.Equal(1, slot.number);
        }
    }
}
