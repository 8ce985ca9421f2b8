/*
 * Checks PlaySound start and stop, and the SettingManager toggles that silence or restart BGM and
 * sound effects. Also checks that UserDataSetting builds one country node per Country value,
 * highlights the saved and then the tapped country, and saves the name and country only on
 * DataSetButton.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class PlayerTests : GameTest
    {
        static AudioSource Source(string clip)
        {
            // Returns the first AudioSource whose clip has the given name, or null when none
            // exists.
            return Host.FindAll<AudioSource>().FirstOrDefault(s => s.clip != null && s.clip.name == clip);
        }

        [Fact]
        public void PlaySoundPlaysAndStopsAndBgmCheckStopsAndRestarts()
        {
            // int.MinValue is cast to the unused sound type so each PlaySound carries one sound.
            // _onEnable makes the BGM start as soon as the component is created.
            var bgm = Make<PlaySound>(new { _onEnable = true, _bgm = SoundName.Bgm.BGM_Title, _se = (SoundName.Se)int.MinValue });
            var se = Make<PlaySound>(new { _bgm = (SoundName.Bgm)int.MinValue, _se = SoundName.Se.SE_Break });
            Assert.True(Source("BGM_Title").isPlaying);
            se.Play();
            Assert.True(Source("SE_Break").isPlaying);
            se.Stop();
            bgm.Stop();
            Assert.False(Source("SE_Break").isPlaying);
            Assert.False(Source("BGM_Title").isPlaying);

            var setting = Make<SettingManager>(new { seCheck = Go(), bgmCheck = Go(), languageJpnCheck = Go(), languageEngCheck = Go() });
            bgm.Play();
            // BGMCheck toggles: the first call stops the BGM and blocks Play, and the second call
            // restarts it.
            setting.BGMCheck();
            Assert.False(Source("BGM_Title").isPlaying);
            bgm.Play();
            Assert.False(Source("BGM_Title").isPlaying);
            setting.BGMCheck();
            Assert.True(Source("BGM_Title").isPlaying);

            // After SECheck, Play produces no sound effect.
            setting.SECheck();
            se.Play();
            Assert.False(Source("SE_Break").isPlaying);
        }

        [Fact]
        public void UserDataSettingListsEveryCountryLightsTheTappedOneAndSaves()
        {
            var countries = System.Enum.GetValues(typeof(AIParameter.Country)).Length;
            // There is one flag sprite per Country value, named by index, so nodes[22] expects
            // "country22".
            Make<RacketModelManager>(new { countryImageList = Enumerable.Range(0, countries).Select(i => Sprite("country" + i)).ToList() });
            // The selection is saved before the screen is built, so the list opens with node 3
            // highlighted and the scrollbar at 3 / (count - 1).
            SaveData.CountrySelect = 3;
            var list = Go("List");
            var node = Go("Country", true, list);
            var template = Make<CountrySet>(new { selectFrame = Img("Frame", node), countryImage = Img("Flag", node) }, node);
            var input = Go("Name").AddComponent<InputField>();
            var scrollbar = Go("Scroll").AddComponent<Scrollbar>();
            var setting = Make<UserDataSetting>(new { playerNameInput = input, countrySetOriginal = template, scrollbar });
            Host.Frames(2);

            // Only active nodes are counted, and there must be exactly one per country.
            var nodes = Host.FindAll<CountrySet>().Where(n => n.gameObject.activeSelf).ToList();
            Assert.Equal(countries, nodes.Count);
            Assert.Equal("Player", input.text);
            Assert.Equal(3f / (countries - 1), scrollbar.value, 3);
            Assert.True(nodes[3].selectFrame.gameObject.activeSelf);
            Assert.Equal("country22", ((Image)Field(nodes[22], "countryImage")).sprite.name);

            nodes[22].CountryButton();
            // Tapping node 22 moves the highlight so that only that node's frame is on.
            Assert.Equal(new[] { 22 }, Enumerable.Range(0, countries).Where(i => nodes[i].selectFrame.gameObject.activeSelf));
            input.text = "Taro";
            setting.PlayerNameInput();
            // PlayerNameInput does not save the country; only DataSetButton writes 22, the name
            // and both flags.
            Assert.Equal(3, SaveData.CountrySelect);
            setting.DataSetButton();
            Assert.Equal(22, SaveData.CountrySelect);
            Assert.Equal("Taro", SaveData.UserName);
            Assert.Equal(1, SaveData.CountrySelectCheck);
            Assert.Equal(1, SaveData.UserDataSet);
        }
    }
}
