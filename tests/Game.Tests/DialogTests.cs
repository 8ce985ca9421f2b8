/*
 * Tests for the contact form, the review dialogs, feedback sending and the update prompt. Each
 * test builds only the objects a manager uses with the GameTest helpers: Go for objects, Txt for
 * texts, and Make with an anonymous object whose member names match the fields it fills. It then
 * calls the manager's public methods and checks active states, texts, SaveData and ServerSave
 * values, opened URLs and server posts. Field reads a private field back by name.
 */
using System;
using JALNEDOR;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class DialogTests : GameTest
    {
        /// <summary>
        /// Wires a ContactManager to a mail input, an error text and a dropdown with a caption, and
        /// hands the input and error text back through out parameters for the asserts.
        /// </summary>
        ContactManager Contact(out InputField input, out Text error)
        {
            input = Go("Mail").AddComponent<InputField>();
            error = Txt("Error");
            var dropdown = Make<Dropdown>(new { m_CaptionText = Txt("Caption") });
            return Make<ContactManager>(new
            {
                _dropdown = dropdown,
                _gmailInputField = input,
                _titleText = Txt(),
                _descriptionText = Txt(),
                _exampleMailAddressText = Txt(),
                _errorText = error
            });
        }

        [Fact]
        public void ContactFormRejectsBadGmailAndOpensTheMailLink()
        {
            var contact = Contact(out var input, out var error);
            Assert.False(error.gameObject.activeSelf);

            // Three inputs are rejected: an empty one, the example text with its Japanese prefix,
            // and an address with nothing before the @. Each must show the error, and 130 frames
            // of 1/60 s, about 2.17 s, must hide it again, so every attempt starts with the error
            // hidden.
            foreach (var bad in new[] { "", "例:etc@gmail.com", "@gmail.com" })
            {
                input.text = bad;
                contact.OpenMailer();
                Assert.True(error.gameObject.activeSelf);
                Assert.Equal("Gmailアドレスを入力してください！", error.text);
                Host.Frames(130, 1f / 60f);
                Assert.False(error.gameObject.activeSelf);
            }
            Assert.Empty(Host.OpenedUrls);

            SaveData.GenerateId = "user-1";
            // An address on another domain is accepted: its local part is kept and the domain
            // becomes gmail.com, both in the input and in the mail body.
            input.text = "taro@example.com";
            contact.OpenMailer();
            Assert.Equal("taro@gmail.com", input.text);
            var url = Assert.Single(Host.OpenedUrls);
            Assert.StartsWith("mailto:contact@support.example?subject=" + Uri.EscapeDataString("TableTennis3D 【バグ報告】") + "&body=", url);
            // The body is everything after "&body=", six characters long, unescaped so the
            // Japanese text and the labelled lines can be checked.
            var body = Uri.UnescapeDataString(url.Substring(url.IndexOf("&body=") + 6));
            Assert.StartsWith("どのようなバグですか？", body);
            Assert.Contains("Gmail    : taro@gmail.com", body);
            Assert.Contains("UserID   : user-1", body);

            // A manager with no dropdown and no error text still opens a mail link, and its
            // subject is only the product name. The result is at index 1 because the first link is
            // still in the list.
            var plain = Go("Plain").AddComponent<InputField>();
            plain.text = "hanako";
            Make<ContactManager>(new { _gmailInputField = plain, _exampleMailAddressText = Txt() }).OpenMailer();
            Assert.StartsWith("mailto:contact@support.example?subject=TableTennis3D&body=", Host.OpenedUrls[1]);
        }

        [Fact]
        public void RateDialogTextsAndAnswers()
        {
            var dialog = Make<RateDialog>(new { titleText = Txt(), messageText = Txt(), rateButtonText = Txt() });
            // The server title is cleared again right after one frame, yet the dialog must still
            // show it. This shows the title is copied into the text on that frame, not read when
            // it is displayed.
            ServerSave.RateDialogTitleJP = "サーバーの題";
            Host.Frame();
            ServerSave.RateDialogTitleJP = string.Empty;
            Assert.Equal("サーバーの題", ((Text)Field(dialog, "titleText")).text);
            Assert.Equal("評価", ((Text)Field(dialog, "rateButtonText")).text);

            dialog.RatePositive();
            Assert.Equal(1, SaveData.AppRateFlg);
            Assert.Equal(1, SaveData.FirstAppRateFlg);
            Assert.False(dialog.gameObject.activeSelf);
            Assert.Single(Host.OpenedUrls);

            // A neutral answer must reset a pending count, here from 4 to 0.
            SaveData.AppRateCount = 4;
            dialog.RateNeutral();
            Assert.Equal(0, SaveData.AppRateCount);
        }

        [Fact]
        public void TitleRateCheckOpensOnceTheCountIsReachedAndOncePerSession()
        {
            var rate = Go("Rate", false);
            var title = Make<RateDialogTitle>(new { rateDialog = rate, titleText = Txt(), messageText = Txt(), rateButtonText = Txt() });
            // Language key 1 together with SetLanguage must give the English title "Review" after
            // one frame.
            SaveData.LanguageKey = 1;
            Language.SetLanguage();
            Host.Frame();
            Assert.Equal("Review", ((Text)Field(title, "titleText")).text);

            ServerSave.TitleRateDialogActive = 0;
            Assert.False(title.RateCheck());
            ServerSave.TitleRateDialogActive = 1;

            // Starting from a count of 1, two checks in the same session must both stay closed and
            // move the count only to 2.
            SaveData.TitleAppRateCount = 1;
            RateDialogTitle.TitleRateShownFlg = false;
            Assert.False(title.RateCheck());
            Assert.False(title.RateCheck());
            Assert.Equal(2, SaveData.TitleAppRateCount);

            // Clearing the per-session flag lets the next check open the review dialog. A negative
            // answer then closes it again.
            RateDialogTitle.TitleRateShownFlg = false;
            Assert.True(title.RateCheck());
            Assert.True(rate.activeSelf);
            title.RateNegative();
            Assert.False(rate.activeSelf);

            // After a negative answer, a check in a new session must stay closed.
            RateDialogTitle.TitleRateShownFlg = false;
            Assert.False(title.RateCheck());
        }

        /// <summary>
        /// Builds a SecondRateDialog with three hidden step dialogs, a hidden review dialog and a
        /// feedback input, and hands the objects back for the asserts.
        /// </summary>
        SecondRateDialog Second(out GameObject d1, out GameObject d2, out GameObject d3, out GameObject rate, out InputField input)
        {
            d1 = Go("1", false);
            d2 = Go("2", false);
            d3 = Go("3", false);
            rate = Go("Rate", false);
            input = Go("Input").AddComponent<InputField>();
            return Make<SecondRateDialog>(new
            {
                dialog1 = d1, dialog2 = d2, dialog3 = d3, rateDialog = rate, inputField = input,
                secondRateMeesageText = Txt(), secondRateButtonYText = Txt(), secondRateButtonNoText = Txt()
            });
        }

        [Fact]
        public void SecondRateDialogOpensOnlyWhenItsConditionsHoldAndStepsOn()
        {
            var second = Second(out var d1, out var d2, out _, out var rate, out _);
            // With the default count, Initialize(0) refuses. With the count at 3, only the
            // argument 0 opens the first step, and only once: the repeated call returns false.
            Assert.False(second.Initialize(0));
            SaveData.SecondAppRateCount = 3;
            Assert.False(second.Initialize(1));
            Assert.True(second.Initialize(0));
            Assert.True(d1.activeSelf);
            Assert.False(second.Initialize(0));

            // A positive first answer swaps the first step for the review dialog. A negative first
            // answer must show the second step.
            second.DialogPositive1();
            Assert.True(rate.activeSelf);
            Assert.False(d1.activeSelf);
            second.DialogDebugButton();
            second.Dialognegative1();
            Assert.True(d2.activeSelf);
        }

        [Fact]
        public void FeedbackIsSentAndEmptyTextSendsNothing()
        {
            var server = Server;
            SaveData.GenerateId = "user-2";
            var second = Second(out _, out var d2, out var d3, out _, out var input);
            // Sending with an empty input must keep the second step open. No post is checked here,
            // and the later assert that exactly one post arrives shows nothing was sent.
            d2.SetActive(true);
            second.DialogPositive2();
            Assert.True(d2.activeSelf);

            input.text = "もっと相手を増やしてほしい";
            second.DialogPositive2();
            Assert.False(d2.activeSelf);
            Assert.True(d3.activeSelf);
            // The post is sent over later frames, so RunUntil waits for it. The type, comment,
            // user id and app version are then checked.
            Assert.True(Host.RunUntil(() => server.Posts("/FeedBack/Send").Count == 1));
            var post = server.Posts("/FeedBack/Send")[0];
            Assert.Equal("user-2", post["generate_id"]);
            Assert.Equal("0", post["type"]);
            Assert.Equal("もっと相手を増やしてほしい", post["comment"]);
            Assert.Equal("1.0.0", post["app_ver"]);
        }

        [Fact]
        public void UpdatePromptShowsForANewerServerVersionOnTheNextUpdate()
        {
            var dialog = Go("Dialog", false);
            var close = Go("Close");
            var sub = Txt();
            Make<MarketInduction>(new { dialogObject = dialog, closeButton = close, titleText = Txt(), titleSubText = sub, yesButtonText = Txt() });
            // The shown flag is cleared first, so the prompt is not marked as already shown when
            // the test starts.
            MarketInduction.ShowFlg = false;

            // A server version equal to the app's 1.0.0 must not open the prompt, and the close
            // button stays.
            MarketInduction.DataSet("1.0.0", "更新", "Update", 1, 0);
            Host.Frame();
            Assert.False(dialog.activeSelf);
            Assert.True(close.activeSelf);

            // The newer 1.0.10 does not open the prompt during DataSet itself, only on the next
            // frame. Then the close button is hidden, the Japanese sub text is shown and the
            // update flag is set.
            MarketInduction.DataSet("1.0.10", "更新があります", "Update", 1, 1);
            Assert.False(dialog.activeSelf);
            Host.Frame();
            Assert.True(dialog.activeSelf);
            Assert.False(close.activeSelf);
            Assert.Equal("更新があります", sub.text);
            Assert.True(MarketInduction.MarketUpdateFlg);
        }

        /// <summary>
        /// Versions are compared number by number, not as text. 10 beats 9, 10 beats 2, and a
        /// missing part counts the same as 0, so 1.2 equals 1.2.0.
        /// </summary>
        [Theory]
        [InlineData("1.0.10", "1.0.9", 1)]
        [InlineData("1.2", "1.2.0", 0)]
        [InlineData("0.9.9", "1.0", -1)]
        [InlineData("2.0.0", "10.0.0", -1)]
        public void CompareVersionComparesEachNumber(string a, string b, int expected)
        {
            Assert.Equal(expected, ApplicationExtensions.CompareVersion(a, b));
        }
    }
}
