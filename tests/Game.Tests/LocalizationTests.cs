/*
 * Checks that localized components follow a language change. Texts and images that registered
 * while enabled update when SaveData.LanguageKey changes and Language.SetLanguage runs, an unknown
 * key blanks its text, and a destroyed text is skipped on the next change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class LocalizationTests : GameTest
    {
        [Fact]
        public void LanguageChangeRefreshesRegisteredTextsAndImages()
        {
            var byKey = Make<LocalizationUGUI>(new { key = "13" }, Go("Name"));
            // This LocalizationUGUI was made with no text field; the Text is added to the same
            // object afterwards.
            var text = byKey.gameObject.AddComponent<Text>();
            // Toggling enabled runs OnDisable and OnEnable again, now with the Text present, and
            // the next assertion expects it to show key 13.
            byKey.enabled = false;
            byKey.enabled = true;
            var custom = Make<LocalizationUGUICustom>(new { text = Txt(), key = 14 });
            var jp = Sprite("jp");
            var en = Sprite("en");
            var image = Make<LocalizationImage>(new { image = Img(), imageList = new List<Sprite> { jp, en } });
            Assert.Equal("ラリー", text.text);
            Assert.Equal("ラリーを続けよう", custom.text.text);
            Assert.Same(jp, image.image.sprite);

            // The enum value is cast to int because LanguageKey is stored as a number.
            SaveData.LanguageKey = (int)Language.LANGUAGE.English;
            Language.SetLanguage();

            Assert.Equal("Rally", text.text);
            Assert.Equal("Keep the rally going.", custom.text.text);
            Assert.Same(en, image.image.sprite);
            Assert.Equal(" Bonus!", Localization.GetText("42"));
        }

        [Fact]
        public void UnknownKeyBlanksTheTextAndDestroyedTextsAreDropped()
        {
            var missing = Make<LocalizationUGUI>(new { text = Txt(), key = "no-such-key" });
            Assert.Equal(string.Empty, missing.text.text);
            Object.Destroy(missing.text.gameObject);
            // Object.Destroy takes effect at the end of a frame, so a frame is run before the
            // language change must skip the destroyed text.
            Host.Frame();
            SaveData.LanguageKey = 1;
            Language.SetLanguage();
            // A component blanks its text for an unknown key, but a direct GetText call with that
            // key throws.
            Assert.Throws<System.NullReferenceException>(() => Localization.GetText("no-such-key"));
        }
    }
}
