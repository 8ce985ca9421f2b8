/*
 * Runs the game's server-backed features against the test server. A registered user claims gifts
 * and views their history, an incentive offer is accepted or declined, user stats are posted, and
 * JsonController reports why a request failed. Tests that need a user call Register first, because
 * claims and posts use MainManager.User.GenerateId, which Register copies into SaveData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using JALNEDOR;
using JALNEDOR.FeedBack;
using JALNEDOR.Json;
using JALNEDOR.TableTennis3DUser;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ServerTests : GameTest
    {
        /// <summary>
        /// Lets tests read the requests the server received, each post indexed by its field names.
        /// </summary>
        readonly GameServer.Server server = Server;

        void Register()
        {
            MainManager.User.Register(null, null);
            // Registration ends when the server gives back a non-empty id; RunUntil returns false
            // if that never happens, and the test fails.
            Assert.True(Host.RunUntil(() => MainManager.User.GenerateId != string.Empty));
            SaveData.GenerateId = MainManager.User.GenerateId;
        }

        GiftWinodw GiftWindow()
        {
            GiftWinodw window = null;
            // The row is made inactive under List and wired before the window, which takes it as
            // indexOriginal; the row's giftWindow link can only be set once the window exists.
            Host.Build(() =>
            {
                var list = Go("List");
                var row = Go("Row", false, list);
                var icon = Img("Icon", row);
                icon.sprite = Sprite("present");
                var index = row.AddComponent<GiftIndex>();
                Wire(index, new
                {
                    textLabel = Txt("Label", row), insertTimeLabel = Txt("Insert", row), getTimeLabel = Txt("Get", row), getCountLabel = Txt("Count", row),
                    icon, background = Img("Background", row), getButton = Go("Button", true, row),
                    presentSpriteList = new List<Sprite> { Sprite("coin"), Sprite("point") }
                });
                window = Make<GiftWinodw>(new
                {
                    giftTabSprite = Img(), recordTabSprite = Img(), giftTabLabel = Txt(), recordTabLabel = Txt(), indexOriginal = index,
                    openButton = Go(), newLabel = Go(), newLabel2 = Go(), newLabel3 = Go()
                });
                Host.Set(index, "giftWindow", window);
            });
            return window;
        }

        /// <summary>
        /// Drops destroyed rows and inactive ones such as the template, so the count is only the
        /// rows on screen.
        /// </summary>
        static List<GiftIndex> Rows(GiftWinodw window, string list)
        {
            return ((List<GiftIndex>)Field(window, list))
                .Where(r => r != null && r.gameObject.activeInHierarchy).ToList();
        }

        [Fact]
        public void GiftBoxListsClaimsAndShowsHistoryGreyed()
        {
            Register();
            var window = GiftWindow();
            Host.Frame();
            // A new user starts with two gifts, the coin one first; its icon sprite is picked from
            // presentSpriteList one frame later.
            Assert.True(Host.RunUntil(() => Rows(window, "indexList").Count == 2));
            var rows = Rows(window, "indexList");
            Assert.Equal("ようこそ！コインのプレゼント", rows[0].textLabel.text);
            Assert.Equal("100", rows[0].getCountLabel.text);
            Host.Frame();
            Assert.Equal("coin", rows[0].icon.sprite.name);
            Assert.True(window.newLabel.activeSelf);

            var id = MainManager.User.GenerateId;
            var points = SaveData.PointCount;
            var failures = LogCount("失敗");
            // A claim with an unknown id must log a failure and leave points unchanged; the real
            // id is put back before the next claim.
            MainManager.User.GenerateId = "nobody";
            rows[1].OnClick();
            Assert.True(Host.RunUntil(() => LogCount("失敗") > failures));
            Assert.Equal(points, SaveData.PointCount);
            MainManager.User.GenerateId = id;

            // The claimed row is destroyed, leaving one row, and its 100 coins go to SaveData.
            rows[0].OnClick();
            Assert.True(Host.RunUntil(() => rows[0] == null && Rows(window, "indexList").Count == 1));
            Assert.Equal(100, SaveData.CoinCount);

            // History replaces the list: the received gift shows with its icon at red 0.5 and its
            // button destroyed.
            window.GetHistory();
            Assert.True(Host.RunUntil(() => Rows(window, "indexHistoryList").Count == 1));
            var received = Rows(window, "indexHistoryList")[0];
            Assert.Empty(Rows(window, "indexList"));
            Assert.Equal("ようこそ！コインのプレゼント", received.textLabel.text);
            Assert.Equal(0.5f, received.icon.color.r);
            Assert.True(received.getButton == null);

            // Going back to the list clears the history rows, and the remaining gift is worth 50
            // points.
            window.GetList();
            Assert.True(Host.RunUntil(() => Rows(window, "indexList").Count == 1));
            Assert.Empty(Rows(window, "indexHistoryList"));
            var left = Rows(window, "indexList")[0];
            Assert.Equal("ようこそ！ポイントのプレゼント", left.textLabel.text);
            left.OnClick();
            Assert.True(Host.RunUntil(() => SaveData.PointCount == points + 50));
        }

        IncentiveManager2 Offer(out GameObject dialog, out Text title)
        {
            dialog = Go("Dialog", false);
            title = Txt();
            // Shown is static and would keep the dialog hidden in later tests, so each offer
            // resets it before the component is made.
            IncentiveManager2.Shown = false;
            return Make<IncentiveManager2>(new { incentiveDialog = dialog, titleText = title, messageText = Txt(), yesButtonText = Txt(), noButtonText = Txt() });
        }

        [Fact]
        public void IncentiveOfferShowsOnceAndYesOpensAndGrantsIt()
        {
            Register();
            var offer = Offer(out var dialog, out var title);
            Host.Frame();
            Assert.True(Host.RunUntil(() => dialog.activeSelf));
            Assert.Equal("新作のお知らせ", title.text);

            // Yes hides the dialog, opens the single store link, grants 100 coins, turns Judge
            // false and posts once to /Incentive/Last.
            offer.Yes();
            Assert.False(dialog.activeSelf);
            Assert.Equal("market://details?id=com.example.newgame", Assert.Single(Host.OpenedUrls));
            Assert.Equal(100, SaveData.CoinCount);
            Assert.False(offer.Judge());
            Assert.True(Host.RunUntil(() => server.Posts("/Incentive/Last").Count == 1));

            Offer(out var again, out _);
            Host.Frame();
            // The result is ignored: this only runs 100 steps, giving a second offer time to
            // appear, which it must not.
            Host.RunUntil(() => false, 100);
            Assert.False(again.activeSelf);
        }

        [Fact]
        public void IncentiveNoOnlyCloses()
        {
            Register();
            var offer = Offer(out var dialog, out _);
            Host.Frame();
            Assert.True(Host.RunUntil(() => dialog.activeSelf));
            // No only hides the dialog: no link is opened, no coins are granted and Judge stays
            // true.
            offer.No();
            Assert.False(dialog.activeSelf);
            Assert.Empty(Host.OpenedUrls);
            Assert.Equal(0, SaveData.CoinCount);
            Assert.True(offer.Judge());
        }

        [Fact]
        public void UserStatsArePosted()
        {
            SaveData.GenerateId = "user-4";
            SaveData.LogInCount = 3;
            // 12.7 seconds of play are posted as "12", so the fraction is dropped.
            SaveData.AllPlayTime = 12.7f;
            TableTennis3DUserJson answer = null;
            var request = TableTennis3DUserManager.Send(json => answer = json);
            Assert.True(Host.RunUntil(() => answer != null));
            Assert.Equal(1, answer.result);
            Assert.Equal(JsonConnectionStatus.Success, request.Status);
            var post = Assert.Single(server.Posts("/TableTennis3DUser/Send"));
            Assert.Equal("12", post["play_time"]);
            Assert.Equal("3", post["login_count"]);
        }

        [Fact]
        public void JsonControllerFailsWithNoServerAndWithABodyThatIsNotJson()
        {
            bool failed = false;
            // Nothing listens on 47812, so the request ends in WWWError; the success callbacks
            // throw, so reaching them would not set failed.
            var down = new JsonController<FeedBackJson>("http://localhost:47812/FeedBack/Send", json => throw new Exception("no success"), () => failed = true);
            Assert.True(Host.RunUntil(() => failed));
            Assert.Equal(JsonConnectionStatus.WWWError, down.Status);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:47811/");
            listener.Start();
            // The listener answers one request, with HTML instead of JSON, which ends in
            // JsonDeserializationFailure.
            Task.Run(() =>
            {
                var context = listener.GetContext();
                var body = Encoding.UTF8.GetBytes("<html>maintenance</html>");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            failed = false;
            var broken = new JsonController<FeedBackJson>("http://localhost:47811/FeedBack/Send", json => throw new Exception("no success"), () => failed = true);
            Assert.True(Host.RunUntil(() => failed));
            Assert.Equal(JsonConnectionStatus.JsonDeserializationFailure, broken.Status);
            listener.Close();
        }
    }
}
