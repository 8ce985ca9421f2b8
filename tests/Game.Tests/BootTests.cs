/*
 * Boot-time tests that drive the game through Host and check what a boot leaves behind: the active
 * scene, the language, save data, racket data, the chosen country and the server registration or
 * login. Each test sets SaveData, MainManager or Host values before Host.Boot, and then checks how
 * the boot treated them. Host.Frames advances a fixed number of frames. Steps that wait on the
 * server are polled with Host.RunUntil, and LogCount checks that a log line was written exactly
 * once.
 */
using System.Collections.Generic;
using System.Linq;
using JALNEDOR;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BootTests : GameTest
    {
        [Fact]
        public void BootMovesToSettingCountsLoginCreatesRacketAndKeepsPlayTime()
        {
            // Sixty frames are enough for the boot to reach the Setting scene and to create the
            // first racket from racketModlData[0].
            Host.Boot();
            Host.Frames(60);

            Assert.Equal("Setting", ActiveScene);
            Assert.Equal(Language.LANGUAGE.Japanese, Language.NowLanguage);
            Assert.Equal(1, SaveData.LogInCount);
            Assert.Equal(3, SaveData.CountrySelect);
            var racket = SaveData.PlayerRacketParameterLoad();
            Assert.Equal(new List<int> { 1 }, racket.racketIDList);
            Assert.Equal(RacketData.racketModlData[0].minPower, racket.powerRankList[0]);
            Assert.Equal("Comon1200", RacketData.nameEng);

            // Sixty frames count as about one second of play, so pausing must already have stored
            // close to 1.0. Sixty more frames and Quit must bring it close to 2.0, which shows
            // both pause and quit record the elapsed time. The 0.1 margin allows for float
            // rounding.
            Host.Pause(true);
            Assert.InRange(SaveData.AllPlayTime, 0.9f, 1.1f);
            Host.Frames(60);
            Host.Quit();
            Assert.InRange(SaveData.AllPlayTime, 1.9f, 2.1f);
        }

        [Fact]
        public void LaterBootLoadsTheSelectedRacketAndOtherLanguagesDefaultToCountry22()
        {
            // With English as the system language and no country chosen, the boot is expected to
            // pick country 22 rather than the 3 that the Japanese boot gets.
            Host.Language = SystemLanguage.English;
            var racketManager = new GameObject("Setup").AddComponent<RacketModelManager>();
            racketManager.RacketIns(out var racket, out _);
            // One entry is added to every parallel list, so index 1 means the same racket in each
            // list. Selecting index 1 must then make the boot load ClassicalPen with spin 6.5.
            racket.racketIDList.Add(2);
            racket.nameList.Add("クラシカルペン");
            racket.nameEngList.Add("ClassicalPen");
            racket.powerRankList.Add(6f);
            racket.spinRankList.Add(6.5f);
            racket.staminaRankList.Add(7f);
            racket.controlRankList.Add(7.5f);
            racket.modelNumber.Add(1);
            SaveData.PlayerRacketParameterRecord(racket);
            SaveData.PlayerSelectRacket = 1;

            Host.Boot();
            Host.Frames(2);

            Assert.Equal(22, SaveData.CountrySelect);
            Assert.Equal("ClassicalPen", RacketData.nameEng);
            Assert.Equal(6.5f, RacketData.spinRank);
            Assert.Equal(2, SaveData.PlayerRacketParameterLoad().racketIDList.Count);
        }

        [Fact]
        public void ChosenCountryIsKeptAtBoot()
        {
            // Marking the country as already chosen must stop the boot from replacing 7 with a
            // default.
            SaveData.CountrySelectCheck = 1;
            SaveData.CountrySelect = 7;
            Host.Boot();
            Host.Frames(2);
            Assert.Equal(7, SaveData.CountrySelect);
        }

        [Fact]
        public void BootRegistersWithTheServerThenLogsInNextTime()
        {
            // The server is kept in a local, so the posts checked after Host.Reset are read from
            // this same object.
            var server = Server;
            Host.Boot();
            Assert.True(Host.RunUntil(() => MainManager.RegisterEnd));
            string id = SaveData.GenerateId;
            Assert.False(string.IsNullOrEmpty(id));
            Assert.Equal(id, MainManager.User.GenerateId);
            Assert.True(Host.RunUntil(() => server.Posts("/Referrer/SendReferrerTypeUser").Any(p => p["generate_id"] == id)));
            Assert.Equal(1, LogCount("[Firebase] SetUserId " + id));

            // Both SaveData and MainManager.User get the registered id back after the reset. The
            // second boot therefore counts as registered at once and logs in instead of
            // registering again.
            Host.Reset();
            server.ClearPosts();
            SaveData.GenerateId = id;
            MainManager.User.GenerateId = id;
            Host.Boot();
            Assert.True(MainManager.RegisterEnd);
            Assert.True(Host.RunUntil(() => LogCount("【ユーザーログイン】 成功") == 1));
            Assert.Contains(server.Posts("/User/Login"), p => p["generate_id"] == id);
            Assert.Equal(id, MainManager.User.GenerateId);
        }

        [Fact]
        public void UnknownIdTakesTheLoginFailurePath()
        {
            // This id was never registered, so it must be copied into both the user and the save
            // data, and the login must fail exactly once.
            MainManager.OldGenerateId = "not-registered";
            Host.Boot();
            Assert.Equal("not-registered", MainManager.User.GenerateId);
            Assert.Equal("not-registered", SaveData.GenerateId);
            Assert.True(Host.RunUntil(() => LogCount("【ユーザーログイン】 失敗") == 1));
        }
    }
}
