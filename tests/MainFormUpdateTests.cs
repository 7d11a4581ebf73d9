/*
 * Tests the main form's update check by writing a JSON manifest with a chosen version into an
 * update folder under the app's base directory, opening the form and clicking its check-update
 * button. Ui.Answer answers each message box that appears and returns the message texts, and the
 * tests assert on those texts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Checking for updates against the manifest that the tests' App.config names.
    /// </summary>
    public partial class MainFormTests
    {
        /// <summary>
        /// WriteManifest and the missing-manifest test both use this one path, so each test decides
        /// whether the file exists before it calls Open.
        /// </summary>
        private static readonly string Manifest = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update", "HttpStatusDetector.json");

        [Fact]
        public void CheckUpdateOffersTheDownloadOfANewerVersion()
        {
            WriteManifest("999.1.0.0");
            Open();
            var message = Ui.Answer(() => Ui.Field<Button>(form, "checkUpdateButtonX").PerformClick(), DialogResult.No)[0];
            Assert.StartsWith("[试用版] HttpStatusDetector 有新版本 999.1.0.0（当前版本 ", message);
            Assert.EndsWith("是否打开下载页面？", message);
        }

        [Fact]
        public void StartAndCheckUpdateSayUpToDateForAnOlderVersion()
        {
            WriteManifest("0.0.0.1");
            Open();
            // The test expects the startup check to have already logged this text, and the
            // button's message box must then show the same text.
            Assert.StartsWith("[试用版] HttpStatusDetector 已是最新版本（", LogLine);
            var message = Ui.Answer(() => Ui.Field<Button>(form, "checkUpdateButtonX").PerformClick(), DialogResult.OK)[0];
            Assert.Equal(LogLine, message);
        }

        [Fact]
        public void CheckUpdateReportsAMissingManifest()
        {
            File.Delete(Manifest);
            Open();
            var message = Ui.Answer(() => Ui.Field<Button>(form, "checkUpdateButtonX").PerformClick(), DialogResult.OK)[0];
            Assert.StartsWith("[试用版] HttpStatusDetector 检查更新失败：", message);
            // The failure message is expected to name the manifest file.
            Assert.Contains("HttpStatusDetector.json", message);
        }

        private static void WriteManifest(string version)
        {
            // CreateDirectory does nothing when the folder already exists, so WriteManifest also
            // works on a first run.
            Directory.CreateDirectory(Path.GetDirectoryName(Manifest));
            // The version is put into the JSON without escaping, so it must contain no quote
            // characters.
            File.WriteAllText(Manifest, "{ \"version\": \"" + version + "\", \"download\": \"download.html\" }");
        }
    }
}
