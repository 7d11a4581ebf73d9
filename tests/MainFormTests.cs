/*
 * Holds the setup shared by every MainFormTests part: each test gets a zh-CN UI culture, its own
 * TestServer, a Desktop folder and a urllist.txt beside the program. Open writes the URLs to that
 * file, shows a new MainForm and waits for its start-up log line; Run clicks a button and waits
 * until the background worker is idle and Start is enabled again. Dispose closes form and server
 * and deletes the list file, the file named by Manifest and any Desktop it made. The tests here
 * cover start-up display, checking, rechecking, stopping, the one-task interval and the empty-list
 * error.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using StatusDetector;
using X.CommLib.Miscellaneous;
using Xunit;

namespace Tests
{
    /// <summary>
    /// HttpStatusDetector's main window, built and shown as the program does, with its URL list
    /// in urllist.txt beside the running program.
    /// </summary>
    public partial class MainFormTests : IDisposable
    {
        private readonly string urlListFile = Path.Combine(Application.StartupPath, "urllist.txt");
        private readonly TestServer server = new TestServer();
        private readonly string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        private readonly bool desktopMade;
        private MainForm form;

        public MainFormTests()
        {
            // The tests expect Chinese texts, so the UI culture is set before any form is built.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
            // The file dialogs open in the Desktop, which Windows always has. Where the home has none,
            // Mono's dialog can fall back to it and refuse every file with a message, so the tests
            // make it for their run.
            desktopMade = !Directory.Exists(desktop);
            Directory.CreateDirectory(desktop);
        }

        private ListView List => Ui.Field<ListView>(form, "listViewEx");

        private string LogLine => Ui.Field<ToolStripItem>(form, "logLabelItem").Text;

        public void Dispose()
        {
            // form is still null when a test fails before Open.
            form?.Dispose();
            server.Dispose();
            File.Delete(urlListFile);
            File.Delete(Manifest);
            // Only a Desktop the constructor created is removed.
            if (desktopMade)
            {
                Directory.Delete(desktop);
            }
        }

        [Fact]
        public void StartShowsTitleUrlListAndChoices()
        {
            // The blank line and the case-different duplicate are dropped on load.
            Open("http://a.test/", "http://b.test/", " ", "HTTP://A.TEST/");
            Assert.Equal(string.Format("http 状态码批量检测 [{0}]", new ProductAppInfo().FileVersion), form.Text);
            Assert.Equal(new[] { "http://a.test/", "http://b.test/" }, List.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text));
            var tasks = Ui.Field<ComboBox>(form, "taskNumberComboBoxEx");
            Assert.Equal(Enumerable.Range(1, 20), tasks.Items.Cast<int>());
            Assert.Equal(3, tasks.SelectedItem);
            Assert.Equal("随机 useragent", Ui.Field<ComboBox>(form, "useragentComboBoxEx").Text);
            // The interval panel is hidden at three tasks; it appears when one task is chosen.
            Assert.False(Ui.Field<Panel>(form, "timeSpanPanel").Visible);
        }

        [Fact]
        public void StartChecksUncheckedAndFailedRowsAndRestartChecksAll()
        {
            var unanswered = TestServer.Unanswered;
            // Unanswered gets no response, so its row ends as failed.
            Open(server.Url("ok"), server.Url("moved"), server.Url("missing"), server.Url("error"), unanswered);
            Ui.Field<ComboBox>(form, "useragentComboBoxEx").Text = "Googlebot-Image/1.0";
            Run("startButtonX");
            Assert.Equal("检测完成", LogLine);
            Assert.Equal("Googlebot-Image/1.0", server.UserAgent);
            Assert.Equal(new[] { "200", "301", "404", "500", "失败" }, List.Items.Cast<ListViewItem>().Select(item => item.SubItems[0].Text));
            // Each status class has its own color, and the failed row is Lime.
            Assert.Equal(new[] { Color.Green, Color.GreenYellow, Color.DarkRed, Color.Red, Color.Lime }, List.Items.Cast<ListViewItem>().Select(item => item.SubItems[0].ForeColor));
            Assert.Contains("状态码：404" + Environment.NewLine + "说明：Not Found", List.Items[2].ToolTipText);
            // A failed row's tooltip says none of three requests got a status code.
            Assert.Contains("说明：三次请求都没有得到状态码", List.Items[4].ToolTipText);
            // The redirect was not followed: /ok was requested once, for its own row.
            Assert.Equal(1, server.Hits("ok"));

            // A second Start rechecks only unchecked and failed rows, so each answered path stays
            // at one hit.
            Run("startButtonX");
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "ok", "moved", "missing", "error" }.Select(server.Hits));

            // Restart rechecks every row, bringing each path to two hits.
            Ui.Field<ToolStripItem>(form, "startNowButtonItem").PerformClick();
            Ui.WaitFor(() => !Ui.Field<BackgroundWorker>(form, "backgroundWorker").IsBusy && LogLine == "检测完成");
            Assert.Equal(new[] { 2, 2, 2, 2 }, new[] { "ok", "moved", "missing", "error" }.Select(server.Hits));
            Assert.Equal("200", List.Items[0].SubItems[0].Text);
        }

        [Fact]
        public void StopCancelsTheRun()
        {
            // Six slow URLs are checked with the default three tasks.
            Open(Enumerable.Range(0, 6).Select(index => server.Url("slow?" + index)).ToArray());
            var start = Ui.Field<Button>(form, "startButtonX");
            start.PerformClick();
            // The button is pressed again only once it reads Stop and is enabled.
            Ui.WaitFor(() => start.Enabled && start.Text == "停 止");
            start.PerformClick();
            Ui.WaitFor(() => !Ui.Field<BackgroundWorker>(form, "backgroundWorker").IsBusy && LogLine.StartsWith("检测出错"));
            Assert.Equal("开 始", start.Text);
            // Three slow requests were sent before the stop and no more after, leaving three rows
            // with no status.
            Assert.Equal(3, server.Hits("slow"));
            Assert.Equal(3, List.Items.Cast<ListViewItem>().Count(item => item.SubItems[0].Text == string.Empty));
        }

        [Fact]
        public void OneTaskWaitsTheIntervalBeforeEachRequest()
        {
            Open(server.Url("ok"), server.Url("missing"));
            Ui.Field<ComboBox>(form, "taskNumberComboBoxEx").SelectedItem = 1;
            Assert.True(Ui.Field<Panel>(form, "timeSpanPanel").Visible);
            var watch = Stopwatch.StartNew();
            Run("startButtonX");
            // With one task the interval wait makes two requests take at least two seconds.
            Assert.True(watch.Elapsed >= TimeSpan.FromSeconds(2), watch.Elapsed.ToString());
            Assert.Equal(new[] { "200", "404" }, List.Items.Cast<ListViewItem>().Select(item => item.SubItems[0].Text));
        }

        [Fact]
        public void EmptyListEndsWithAnErrorLineAndTheLogIsKept()
        {
            var logFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt");
            // The earlier length is recorded so the test sees the log grow, not only exist.
            var logLength = File.Exists(logFile) ? new FileInfo(logFile).Length : 0;
            Open();
            Run("startButtonX");
            Assert.Equal("检测出错,地址列表为空", LogLine);
            Assert.Equal(Color.OrangeRed, Ui.Field<ToolStripItem>(form, "logLabelItem").ForeColor);
            Assert.True(new FileInfo(logFile).Length > logLength);

            var logButton = Ui.Field<ToolStripItem>(form, "logButtonItem");
            // The log window is a private field of the logFromAttacher object.
            var logWindow = Ui.Field<Form>(Ui.Field(form, "logFromAttacher"), "logForm");
            // The log button shows the window and, pressed again, hides it.
            logButton.PerformClick();
            Assert.True(logWindow.Visible);
            Assert.Contains("地址列表为空", string.Join("\n", logWindow.Controls.OfType<ListBox>().Single().Items.Cast<string>()));
            logButton.PerformClick();
            Assert.False(logWindow.Visible);
        }

        private void Open(params string[] urls)
        {
            File.WriteAllLines(urlListFile, urls);
            form = new MainForm();
            form.Show();
            // The form has finished starting once its log line names HttpStatusDetector.
            Ui.WaitFor(() => LogLine.Contains("HttpStatusDetector"));
        }

        private void Run(string button)
        {
            Ui.Field<Button>(form, button).PerformClick();
            Ui.WaitFor(() => !Ui.Field<BackgroundWorker>(form, "backgroundWorker").IsBusy && Ui.Field<Button>(form, "startButtonX").Enabled);
            // DoEvents handles messages still queued after the worker finished, before the asserts
            // read the form.
            Application.DoEvents();
        }
    }
}
