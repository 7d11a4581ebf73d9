/*
 * Covers the UI language: choosing one in the language dialog, saving it for the next start, and
 * the English strings. A restart is imitated by disposing the form, setting the thread UI culture
 * from the saved one and opening a new form, after which button, label, menu and log texts are in
 * English; choosing zh-CN the same way brings the Chinese back. The resource test checks that the
 * English set has exactly the neutral set's keys and the same placeholders in each string.
 */
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using StatusDetector;
using X.CommLib.Ctrl.Langs;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Choosing the UI language, and the English strings.
    /// </summary>
    public partial class MainFormTests
    {
        [Fact]
        public void ChosenLanguageIsSavedAndShownAtTheNextStart()
        {
            Open();
            // OK saves en and shows a single message that it applies after a restart.
            var messages = Ui.Answer(() => Ui.Field<Button>(form, "languageButtonX").PerformClick(), Choose("en", true), DialogResult.OK);
            Assert.Equal("语言设置成功，重新启动程序后生效", messages.Single());
            // Cancel leaves the saved choice at en although zh-CN was selected.
            Ui.Answer(() => Ui.Field<Button>(form, "languageButtonX").PerformClick(), Choose("zh-CN", false));
            Assert.Equal("en", LangManager.GetSavedUICultureInfo().Name);

            // The next start, as Program.Main makes it.
            form.Dispose();
            LangManager.SetCurrentThreadUICultureInfo(LangManager.GetSavedUICultureInfo());
            Open();
            Assert.Equal(new[] { "Start", "Import URLs", "Export 4xx errors" }, new[] { "startButtonX", "importButtonX", "export4ButtonX" }.Select(name => Ui.Field<Button>(form, name).Text));
            Assert.Equal("Tasks:", Ui.Field<Label>(form, "threadNumberLabelX").Text);
            Assert.Equal("Copy URL", Ui.Field<ToolStripItem>(form, "copyUrlButtonItem").Text);
            // With an empty list the English error line is logged.
            Run("startButtonX");
            Assert.Equal("The check failed,URL list empty", LogLine);

            Ui.Answer(() => Ui.Field<Button>(form, "languageButtonX").PerformClick(), Choose("zh-CN", true), DialogResult.OK);
            form.Dispose();
            LangManager.SetCurrentThreadUICultureInfo(LangManager.GetSavedUICultureInfo());
            Open();
            Assert.Equal("开 始", Ui.Field<Button>(form, "startButtonX").Text);
        }

        [Fact]
        public void EnglishStringsHaveTheNeutralKeysAndPlaceholders()
        {
            var strings = new ResourceManager("StatusDetector.Langs.Strings", typeof(MainForm).Assembly);
            // tryParents is false, so each set holds only that culture's own strings and a key
            // missing from English is not filled in from the neutral set.
            var neutral = strings.GetResourceSet(CultureInfo.InvariantCulture, true, false).Cast<DictionaryEntry>().ToDictionary(entry => (string)entry.Key, entry => (string)entry.Value);
            var english = strings.GetResourceSet(CultureInfo.GetCultureInfo("en"), true, false).Cast<DictionaryEntry>().ToDictionary(entry => (string)entry.Key, entry => (string)entry.Value);
            // The neutral set holds 76 strings.
            Assert.Equal(76, neutral.Count);
            Assert.Equal(neutral.Keys.OrderBy(key => key), english.Keys.OrderBy(key => key));
            foreach (var key in neutral.Keys)
            {
                // Placeholder lists are sorted, so a translation may put {0} and {1} in another
                // order.
                Assert.Equal(Placeholders(neutral[key]), Placeholders(english[key]));
            }
        }

        /// <summary>
        /// Picks a language in the language dialog, which lists the neutral Chinese and English,
        /// then presses OK or Cancel.
        /// </summary>
        private static System.Action<Form> Choose(string culture, bool ok)
        {
            return dialog =>
            {
                var languages = dialog.Controls.OfType<ComboBox>().Single();
                // The dialog lists exactly zh-CN, then en.
                Assert.Equal(new[] { "zh-CN", "en" }, languages.Items.Cast<CultureInfo>().Select(language => language.Name));
                languages.SelectedItem = CultureInfo.GetCultureInfo(culture);
                dialog.Controls.OfType<Button>().Single(button => button.Text == (ok ? "OK" : "Cancel")).PerformClick();
            };
        }

        private static string[] Placeholders(string text)
        {
            // Only single-digit placeholders such as {0} are found; sorting makes the comparison
            // order-free.
            return Regex.Matches(text, @"\{\d\}").Cast<Match>().Select(match => match.Value).OrderBy(value => value).ToArray();
        }
    }
}
