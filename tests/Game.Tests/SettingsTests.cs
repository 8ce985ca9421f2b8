/*
 * Builds a SettingManager around four check objects and checks that the sound toggles and the
 * language switch update SaveData, the check marks and the current language.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SettingsTests : GameTest
    {
        SettingManager Setting(out GameObject se, out GameObject bgm, out GameObject jpn, out GameObject eng)
        {
            se = Go("SE");
            bgm = Go("BGM");
            jpn = Go("JPN");
            eng = Go("ENG");
            return Make<SettingManager>(new { seCheck = se, bgmCheck = bgm, languageJpnCheck = jpn, languageEngCheck = eng });
        }

        [Fact]
        public void TogglesAndLanguageChangeWithDefaultCountry()
        {
            // With SE saved as 0 its check starts hidden, while the BGM and Japanese checks start
            // shown.
            SaveData.ConfigSE = 0;
            var setting = Setting(out var se, out var bgm, out var jpn, out var eng);
            Host.Frame();
            Assert.False(se.activeSelf);
            Assert.True(bgm.activeSelf);
            Assert.True(jpn.activeSelf);

            // Each toggle flips its value, SE from 0 to 1 and BGM to 0, and its check mark
            // follows.
            setting.SECheck();
            setting.BGMCheck();
            Assert.Equal(1, SaveData.ConfigSE);
            Assert.Equal(0, SaveData.ConfigBGM);
            Assert.True(se.activeSelf);
            Assert.False(bgm.activeSelf);

            // With no country chosen, switching to English sets CountrySelect to 22 and switching
            // back to Japanese sets 3.
            setting.LanguageChenge(1);
            Assert.Equal(Language.LANGUAGE.English, Language.NowLanguage);
            Assert.True(eng.activeSelf);
            Assert.False(jpn.activeSelf);
            Assert.Equal(22, SaveData.CountrySelect);
            Assert.Equal("English", Localization.CurrentLanguage);

            setting.LanguageChenge(0);
            Assert.Equal(3, SaveData.CountrySelect);
        }

        [Fact]
        public void LanguageChangeKeepsAChosenCountry()
        {
            // CountrySelectCheck 1 marks the country as chosen, so 9 survives the switch.
            SaveData.CountrySelectCheck = 1;
            SaveData.CountrySelect = 9;
            Setting(out _, out _, out _, out _).LanguageChenge(1);
            Assert.Equal(9, SaveData.CountrySelect);
        }
    }
}
