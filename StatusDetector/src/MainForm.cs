/*
 * Windows Forms main window of a batch HTTP status checker. It keeps a list of URLs, saved one per
 * line in urllist.txt beside the executable, probes each one on a BackgroundWorker, and shows the
 * result code in a colored list view. All URL state lives in one case-insensitive dictionary of
 * UrlStatusInfo records, which the UI thread and the worker tasks share by locking that
 * dictionary. A run gathers URLs under the lock and hands them to TaskWorkHelper; each task calls
 * DetectUrlStatus, which retries the request, stores the code and queues a row refresh on the list
 * view's thread. Status 0 means not yet checked, -1 means no code was obtained, and any other
 * value is the HTTP code. Coloring, tooltips, filtering and CSV or xlsx export all read that one
 * field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using X.CommLib.Ctrl.Forms;
using X.CommLib.Threader;
using Logs = X.CommLib.Ctrl.Logs;
using X.CommLib.Ctrl.Langs;
using X.CommLib.Net.AutoUpdate;
using X.CommLib.Net.WebRequestHelper;
using X.CommLib.Net.Useragnets;
using X.CommLib.Ctrl;
using X.CommLib.Miscellaneous;
using X.CommLib.SoldaLia.SeltariaLogin;
using StatusDetector.Langs;
using StatusDetector.Properties;
using X.CommLib.Logs;

namespace StatusDetector
{
    public class MainForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Per-URL record shared between the dictionary, the list view row (through Item and the
        /// row's Tag) and the export writers; every field is written under the urlStatusInfos lock.
        /// </summary>
        private class UrlStatusInfo
        {
            /// <summary>
            /// Row shown for this URL; null until UpdateStatusListView first creates it on the list
            /// view's thread.
            /// </summary>
            public ListViewItem Item { get; set; }
            /// <summary>
            /// Text returned with the last request, or the exception message when it failed; shown
            /// as the tooltip memo and exported as the third column.
            /// </summary>
            public string LastMessage { get; set; }
            /// <summary>
            /// Stays DateTime.MinValue until the first check finishes, and GetStatusToolTip omits
            /// the update time while it is MinValue.
            /// </summary>
            public DateTime LastUpTime { get; set; }
            /// <summary>
            /// 0 = not yet checked (the default for new entries), -1 = no status code after all
            /// attempts, otherwise the numeric HTTP code such as 200 or 404.
            /// </summary>
            public int Status { get; set; }
            public string Url { get; set; }
        }

        /// <summary>
        /// Row colors when a URL has no code class to color: GetStatusColor falls back to the fore
        /// color for 0, -1 and codes outside 100–599.
        /// </summary>
        private readonly Color listViewItemDefaultBackColor = Color.Black;
        private readonly Color listViewItemDefaultForeColor = Color.Lime;
        /// <summary>
        /// Collects log entries so LogButtonItemClick can show them through Trigger; ShowLog feeds
        /// it.
        /// </summary>
        private readonly Logs.LogFromAttacher logFromAttacher;
        /// <summary>
        /// Localized label of the first user-agent entry; choosing it, or leaving the box blank,
        /// makes GetUserAgent generate a random agent.
        /// </summary>
        private readonly string randomUseragentName = GlobalLangManager.LangManager.GetString("MainForm_RandomUseragentName");
        /// <summary>
        /// Cache of reason phrases keyed by status code, filled lazily by GetStatusDescription.
        /// </summary>
        private readonly IDictionary<int, string> statusCodeDescriptions = new Dictionary<int, string>();
        private readonly string urlListFile;
        private readonly Dictionary<string, UrlStatusInfo> urlStatusInfos = new Dictionary<string, UrlStatusInfo>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Set only by a mouse click on a row; the open, copy and double-click actions act on it
        /// rather than on the selection.
        /// </summary>
        private UrlStatusInfo lastSelectedStatusInfo;

        public MainForm()
        {
            // InitLanguageUi must run after InitializeComponent, because it writes the text of the
            // controls that InitializeComponent creates.
            InitializeComponent();
            InitLanguageUi();
            this.logFromAttacher = new Logs.LogFromAttacher(null, this);
            this.urlListFile = Path.Combine(Application.StartupPath, "urllist.txt");
        }

        private void AboutusLabelXClick(object sender, EventArgs e)
        {
            OpenUrl("http://www.vendor.example/");
        }

        private void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Copies the form's UI culture to the worker thread so the localized log and error
            // strings built during the run match the window.
            LangManager.SetCurrentThreadUICultureInfo(LangManager.GetCurrentFormUICultureInfo(this));
            SetRunStatus(true);
            var taskNumber = GetTaskNumber();
            var timeSpan = GetTimespan();
            var useragent = GetUserAgent();
            // The bool passed by StartMission: true restarts every URL, false resumes only those
            // that are unchecked or failed.
            var newMission = (bool)e.Argument;
            string[] urls;
            lock (urlStatusInfos)
            {
                if (newMission)
                {
                    // A new mission resets every status to 0 and refreshes all rows, so every
                    // row's status text shows blank until it is checked again.
                    var infos = urlStatusInfos.Values.ToArray();
                    Array.ForEach(infos, info => info.Status = 0);
                    urls = Array.ConvertAll(infos, info => info.Url);
                    UpdateStatusListView(infos);
                }
                else
                {
                    // Resume keeps Status <= 0, i.e. unchecked (0) or failed (-1); URLs that
                    // already hold any HTTP code, even a 5xx, are skipped.
                    urls = urlStatusInfos.Values.Where(info => info.Status <= 0).Select(info => info.Url).ToArray();
                }
            }
            // An empty list ends DoWork with an exception; BackgroundWorker passes it to
            // RunWorkerCompleted as e.Error, where it is logged and the buttons are restored.
            if (urls.Length == 0)
            {
                throw new ApplicationException(GlobalLangManager.LangManager.GetString("MainForm_UrlArrayIsEmpty"));
            }
            var taskWorker = new TaskWorkHelper();
            // Each URL becomes one call to DetectUrlStatus with the settings read above. The last
            // argument lets the helper see CancellationPending, which becomes true when
            // StartMission calls CancelAsync on a second press of the start button.
            taskWorker.RunTaskWorks<string, int>((url, token) => DetectUrlStatus(url, useragent, timeSpan, token), urls, taskNumber, 4, () => this.backgroundWorker.CancellationPending);
        }

        private void BackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs for both success and failure, so the start button goes back to its start state
            // however the run ended.
            SetRunStatus(false);

            var exception = e.Error;
            if (exception == null)
            {
                ShowLog(GlobalLangManager.LangManager.GetString("MainForm_WorkFinished_Success"));
                return;
            }

            // The failure message joins the localized prefix and the exception text with a comma,
            // and the exception goes to the log as well.
            string message = string.Format("{0},{1}", GlobalLangManager.LangManager.GetString("MainForm_WorkFinished_Error"), exception.Message);
            ShowLog(message, exception);
        }

        private void CheckUpdateButtonXClick(object sender, EventArgs e)
        {
            // Passing false runs a non-silent update check, unlike the silent check made when the
            // form loads.
            StartCheckUpdateWorker(false);
        }

        private void CleanButtonXClick(object sender, EventArgs e)
        {
            // The dictionary and the saved file are emptied together under the lock so a running
            // task cannot write a status into a half-cleared state; a task whose URL is gone gets
            // -1 back from DetectUrlStatus without touching any row.
            lock (urlStatusInfos)
            {
                this.urlStatusInfos.Clear();
                SaveUrlList();
            }
            this.listViewEx.Items.Clear();
        }

        /// <summary>
        /// Clipboard.SetText can throw, for example when another process holds the clipboard; the
        /// error message names which kind of data (title) could not be copied.
        /// </summary>
        private void CopyInfo(string info, string title)
        {
            try
            {
                Clipboard.SetText(info);
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError(string.Format(GlobalLangManager.LangManager.GetString("MainForm_CopyInfoToClipboard_Error"), title, exc.Message), exc);
            }
        }

        private void CopyStatusButtonItemClick(object sender, EventArgs e)
        {
            var info = GetCurrentUrlStatusInfo();
            if (info == null)
            {
                return;
            }
            // The tooltip text is the full multi-line detail built by GetStatusToolTip, so this
            // copies URL, code, description, memo and update time together.
            CopyInfo(info.Item.ToolTipText, GlobalLangManager.LangManager.GetString("MainForm_CopyInfoType_Detail"));
        }

        private void CopyUrlButtonItemClick(object sender, EventArgs e)
        {
            var info = GetCurrentUrlStatusInfo();
            if (info == null)
            {
                return;
            }
            CopyInfo(info.Url, GlobalLangManager.LangManager.GetString("MainForm_CopyInfoType_Url"));
        }

        private ListViewItem CreateListViewItem(UrlStatusInfo info)
        {
            // The status cell starts empty and is filled by UpdateListViewItem; Tag links the row
            // back to its record so a mouse click can find it.
            return new ListViewItem(new[] { string.Empty, info.Url }) { Tag = info };
        }

        private void DeleteSelectItemButtonXClick(object sender, EventArgs e)
        {
            // The list view's selection is copied into an array first, because the items are
            // removed from the list view further down.
            lock (urlStatusInfos)
            {
                var selectItems = this.listViewEx.SelectedItems;
                var items = new ListViewItem[selectItems.Count];
                selectItems.CopyTo(items, 0);
                // Records are matched by their row, so with a filter active only the rows that are
                // visible and selected are deleted.
                var infos = urlStatusInfos
                    .Values
                    .Where(info => items.Contains(info.Item))
                    .ToArray();
                // Entries leave the dictionary and their rows leave the list inside one lock, so a
                // task cannot find a record whose row has already been removed.
                Array.ForEach(infos, info => urlStatusInfos.Remove(info.Url));
                listViewEx.BeginUpdate();
                Array.ForEach(infos, info => listViewEx.Items.Remove(info.Item));
                listViewEx.EndUpdate();
            }
            // The list is saved after the lock is released; SaveUrlList takes the lock again
            // itself.
            SaveUrlList();
        }

        /// <summary>
        /// Checks one URL on a worker task and returns its stored status. sleepTime has a value
        /// only when a single task runs, and then every call waits that many seconds first, e.g. 2
        /// gives a 2000 ms pause. Up to three attempts are made, stopping at the first one that
        /// yields a code; cancellation is checked before each attempt and throws out of the task.
        /// </summary>
        private int DetectUrlStatus(string url, string useragent, int? sleepTime, CancellationToken token)
        {
            if (sleepTime.HasValue)
            {
                System.Threading.Thread.Sleep(sleepTime.Value * 1000);
            }
            ShowLog(string.Format(GlobalLangManager.LangManager.GetString("MainForm_StartProcess_Url"), url));
            var message = String.Empty;
            HttpStatusCode? statusCode = null;
            for (int i = 0; i < 3; i++)
            {
                token.ThrowIfCancellationRequested();
                statusCode = GetUrlHttpStatusCode(url, useragent, out message);
                if (statusCode.HasValue)
                {
                    break;
                }
            }
            UrlStatusInfo info;
            lock (urlStatusInfos)
            {
                // The URL may have been deleted from the list while it was being checked; then
                // nothing is stored and -1 is returned without touching any row.
                urlStatusInfos.TryGetValue(url, out info);
                if (info == null)
                {
                    return -1;
                }
                // The enum cast gives the numeric code, e.g. HttpStatusCode.NotFound becomes 404;
                // three attempts without a code store -1.
                info.Status = statusCode.HasValue ? (int)statusCode.Value : -1;
                info.LastMessage = message;
                info.LastUpTime = DateTime.Now;
            }
            // Called outside the lock; the refresh is queued to the list view's thread and reads
            // the record there.
            UpdateStatusListView(info);
            return info.Status;
        }

        private void Export4ButtonXClick(object sender, EventArgs e)
        {
            // Passing 4 exports only URLs whose status divided by 100 is 4, i.e. codes 400–499.
            ExportUrlStatusToFile(4, GlobalLangManager.LangManager.GetString("MainForm_Export4File_Title"));
        }

        private void Export5ButtonXClick(object sender, EventArgs e)
        {
            ExportUrlStatusToFile(5, GlobalLangManager.LangManager.GetString("MainForm_Export5File_Title"));
        }

        private void ExportButtonXClick(object sender, EventArgs e)
        {
            // A null code class exports every URL, including unchecked and failed ones.
            ExportUrlStatusToFile(null, GlobalLangManager.LangManager.GetString("MainForm_ExportFile_Title"));
        }

        private void ExportUrlStatusToFile(int? codeHead, string defaultFileName)
        {
            try
            {
                // Maps each supported file extension to its writer; the keys also build the dialog
                // filter, so a new format needs only a new entry here.
                var saveExportActions = new Dictionary<string, Action<string, int?>>(StringComparer.OrdinalIgnoreCase)
                {
                    { ".csv", SaveUrlStatusToCsvFile },
                    { ".xlsx", SaveUrlStatusToXlsFile }
                };
                var fileName = GetExportFilePath(defaultFileName, saveExportActions.Keys.ToArray());
                // A cancelled dialog gives null and ends the export without a message.
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    return;
                }
                var extension = Path.GetExtension(fileName);
                // A name typed without an extension falls back to the first key of the table.
                extension = string.IsNullOrWhiteSpace(extension) ? saveExportActions.Keys.First() : extension;
                Action<string, int?> saveAction;
                if (!saveExportActions.TryGetValue(extension, out saveAction))
                {
                    // Any other extension throws; the catch below turns it into an error box like
                    // every other export failure.
                    throw new NotSupportedException(string.Format(GlobalLangManager.LangManager.GetString("MainForm_InvaildExportFileFormat"), extension));
                }
                saveAction(fileName, codeHead);

                var finishedTitle = GlobalLangManager.LangManager.GetString("MainForm_ExportStatus_Finished_Title");
                var message = new StringBuilder();
                message.AppendLine(finishedTitle);
                // A line of 64 spaces separates the title from the question in the message box.
                message.AppendLine(new string(' ', 64));
                message.AppendLine(GlobalLangManager.LangManager.GetString("MainForm_ExportStatus_Finished_OpenDirQuestion"));
                message.AppendLine();
                message.AppendLine(GlobalLangManager.LangManager.GetString("MainForm_ExportStatus_Finished_OpenDirectory"));
                message.AppendLine(GlobalLangManager.LangManager.GetString("MainForm_ExportStatus_Finished_CloseMessageBox"));
                if (MessageBox.Show(message.ToString(), finishedTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    return;
                }
                // Only a Yes answer opens Explorer with the exported file selected.
                ExplorerHelper.SelectPath(fileName);
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError(string.Format(GlobalLangManager.LangManager.GetString("MainForm_ExportUrlStatus_Error"), exc.Message), exc);
            }
        }

        private void FilterTextBoxXTextChanged(object sender, EventArgs e)
        {
            var control = sender as Control;
            if (control == null)
            {
                return;
            }
            // Trimmed text is matched case-insensitively anywhere in the URL; an empty filter
            // matches every URL, because IndexOf with an empty string returns 0.
            var searchWord = control.Text.Trim();
            lock (urlStatusInfos)
            {
                var urls = new string[urlStatusInfos.Count];
                urlStatusInfos.Keys.CopyTo(urls, 0);
                // The rows are rebuilt from the dictionary's existing items, so filtering never
                // creates rows and the hidden ones keep their status.
                var items = Array.ConvertAll(Array.FindAll(urls, url => url.IndexOf(searchWord, StringComparison.OrdinalIgnoreCase) != -1), url => urlStatusInfos[url].Item);
                this.listViewEx.Items.Clear();
                this.listViewEx.Items.AddRange(items);
            }
        }

        private string FormatCsvCell(string message)
        {
            message = message ?? string.Empty;
            // Doubles embedded quotes and wraps the value in quotes, e.g. a"b becomes "a""b"; null
            // becomes "" so an unchecked URL with no message still writes three cells.
            return string.Format("\"{0}\"", message.Replace("\"", "\"\""));
        }

        private UrlStatusInfo GetCurrentUrlStatusInfo()
        {
            return this.lastSelectedStatusInfo;
        }

        private string GetExportFilePath(string defaultFileName, string[] extensions)
        {
            // With type name T and extensions .csv and .xlsx, the filter becomes "T
            // (*.csv)|*.csv|T (*.xlsx)|*.xlsx".
            var extensionStringArray = Array.ConvertAll(extensions, extension => string.Format("{0} (*{1})|*{1}", GlobalLangManager.LangManager.GetString("MainForm_ExportFileTypeName"), extension));
            var filter = string.Join("|", extensionStringArray);
            var dialog = new SaveFileDialog()
            {
                Title = GlobalLangManager.LangManager.GetString("MainForm_ExportFileDialogTitle"),
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                FileName = defaultFileName,
                AddExtension = true,
                Filter = filter
            };
            // Returns null when the dialog is not confirmed, which the caller treats as "do
            // nothing".
            return dialog.ShowDialog(this) == DialogResult.OK
                ? dialog.FileName
                : null;
        }

        private Color GetStatusColor(UrlStatusInfo info)
        {
            // Integer division gives the code class, e.g. 404 / 100 = 4 and DarkRed; 0 and -1 both
            // give 0 and fall to the default color.
            switch (info.Status / 100)
            {
                case 1:
                    return Color.ForestGreen;
                case 2:
                    return Color.Green;
                case 3:
                    return Color.GreenYellow;
                case 4:
                    return Color.DarkRed;
                case 5:
                    return Color.Red;
                default:
                    return listViewItemDefaultForeColor;
            }
        }

        private string GetStatusDescription(int statusCode)
        {
            // Descriptions are cached per code. The lock keeps the cache safe for callers on any
            // thread.
            lock (statusCodeDescriptions)
            {
                if (!statusCodeDescriptions.ContainsKey(statusCode))
                {
                    // Standard reason phrase for the code, e.g. 404 gives its "Not Found" text.
                    var statusDescription = HttpWorkerRequest.GetStatusDescription(statusCode);
                    statusCodeDescriptions.Add(statusCode, statusDescription);
                }
                return statusCodeDescriptions[statusCode];
            }
        }

        private string GetStatusString(UrlStatusInfo info)
        {
            // -1 shows the localized error text, 0 shows nothing, and any code shows as digits,
            // e.g. "301".
            var statusMessage = info.Status == -1
                ? GlobalLangManager.LangManager.GetString("MainForm_MissionStatus_Error")
                : (info.Status == 0
                    ? "" : string.Format("{0}", info.Status));
            return statusMessage;
        }

        private String GetStatusToolTip(UrlStatusInfo info)
        {
            var tip = new StringBuilder();
            tip.AppendLine(string.Format(GlobalLangManager.LangManager.GetString("MainForm_StatusToolTip_Url"), info.Url));
            // Only real codes get a reason-phrase description; -1 and 0 get the localized failed
            // or unfinished text instead.
            if (info.Status > 0)
            {
                tip.AppendLine(string.Format(GlobalLangManager.LangManager.GetString("MainForm_StatusToolTip_StatusCode"), info.Status));
                tip.AppendLine(string.Format(GlobalLangManager.LangManager.GetString("MainForm_StatusToolTip_Description"), GetStatusDescription(info.Status)));
            }
            else if (info.Status == -1)
            {
                tip.AppendLine(string.Format(GlobalLangManager.LangManager.GetString("MainForm_StatusToolTip_Description"), GlobalLangManager.LangManager.GetString("MainForm_StatusToolTip_Status_Failed")));
            }
            else if (info.Status == 0)
            {
                tip.AppendLine(string.Format(GlobalLangManager.LangManager.GetString("MainForm_StatusToolTip_Description"), GlobalLangManager.LangManager.GetString("MainForm_StatusToolTip_Status_UnFinished")));
            }
            if (!string.IsNullOrEmpty(info.LastMessage))
            {
                tip.AppendLine(string.Format(GlobalLangManager.LangManager.GetString("MainForm_StatusToolTip_Memo"), info.LastMessage));
            }
            if (info.LastUpTime != DateTime.MinValue)
            {
                tip.AppendLine(string.Format(GlobalLangManager.LangManager.GetString("MainForm_StatusToolTip_UpdateTime"), info.LastUpTime));
            }
            return tip.ToString();
        }

        private int GetTaskNumber()
        {
            // The combo box holds boxed ints 1–20 (see InitTaskNumberComboBox), so the selected
            // item casts straight to int.
            return this.taskNumberComboBoxEx.GetControlValue<DevComponents.DotNetBar.Controls.ComboBoxEx, int>(x => (int)x.SelectedItem);
        }

        private int? GetTimespan()
        {
            // The interval applies only while its panel is visible, which
            // TaskNumberComboBoxExSelectedIndexChanged allows only for a single task; otherwise
            // null means no pause.
            return this.timeSpanPanel.Visible
                ? timeSpanIntegerInput.Value
                : (int?)null;
        }

        private HttpStatusCode? GetUrlHttpStatusCode(string url, string useragent, out String message)
        {
            try
            {
                // Returns null for an attempt that gave no code, which makes DetectUrlStatus try
                // again.
                return WebRequestCtrl.GetUrlHttpStatusCode(url, useragent, out message);
            }
            catch (Exception exc)
            {
                message = exc.Message;
                ShowLog(exc.Message, exc);
                // Any failure is logged and its text kept as the message; the code is then taken
                // from the exception when it is a WebException, and a different exception passes
                // null.
                return WebRequestCtrl.ParseHttpStatusCode(exc as WebException);
            }
        }

        private string GetUserAgent()
        {
            var useragent = this.useragentComboBoxEx.GetControlValue<DevComponents.DotNetBar.Controls.ComboBoxEx, string>(control => control.Text);
            // A blank box or the random entry produces a new random user agent for each run, as
            // GetUserAgent is called once per run in DoWork.
            if (string.IsNullOrWhiteSpace(useragent) || useragent == randomUseragentName)
            {
                var creator = new UseragentCreater();
                useragent = creator.GetRandomUseragent();
            }
            return useragent;
        }

        private void ImportButtonXClick(object sender, EventArgs e)
        {
            var control = sender as Control;
            if (control == null)
            {
                return;
            }
            // Pops the import menu up just below the button: one pixel under its bottom edge,
            // turned into screen coordinates.
            Point belowControl = new Point(0, control.Height + 1);
            Point screenBelowControl = control.PointToScreen(belowControl);
            rightMenuButtonItem.Popup(screenBelowControl);
        }

        private void ImportFromTextButtonXClick(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog()
            {
                Title = GlobalLangManager.LangManager.GetString("MainForm_ImportUrlDialogTitle"),
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                CheckFileExists = true,
                AddExtension = true,
                Filter = GlobalLangManager.LangManager.GetString("MainForm_ImportUrl_FileFilter")
            };
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Lines are used as read; trimming and dropping blank lines happen in InitStatusInfos.
            var urls = File.ReadAllLines(dialog.FileName);
            UpdateUrls(urls);
        }

        private void ImportFromWebPageButtonXClick(object sender, EventArgs e)
        {
            using (var dialog = new WebUrlForm())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Urls is whatever the web-page dialog collected; it goes through the same merge
                // as a text-file import.
                UpdateUrls(dialog.Urls);
            }
        }

        private void InitLanguageUi()
        {
            var langMgr = GlobalLangManager.LangManager;
            this.threadNumberLabelX.Text = langMgr.GetString("MainForm_ThreadNumberLabel");
            this.WorkTimeSpanLabelX.Text = langMgr.GetString("MainForm_WorkTimeSpanLabel");
            this.WorkTimeSpanUnitLabelX.Text = langMgr.GetString("MainForm_WorkTimeSpanUnit");
            this.statusColumnHeader.Text = langMgr.GetString("MainForm_UrlListStatusColumnHeader");
            this.urlColumnHeader.Text = langMgr.GetString("MainForm_UrlListLinkColumnHeader");
            this.startButtonX.Text = langMgr.GetString("MainForm_Button_Start");
            this.importButtonX.Text = langMgr.GetString("MainForm_ImportUrlListButton");
            this.cleanButtonX.Text = langMgr.GetString("MainForm_ClearUrlListButton");
            this.deleteSelectItemButtonX.Text = langMgr.GetString("MainForm_DeleteSelectedUrlListButton");
            this.exportButtonX.Text = langMgr.GetString("MainForm_ExportAllUrlButton");
            this.export4ButtonX.Text = langMgr.GetString("MainForm_Export4XUrlButton");
            this.export5ButtonX.Text = langMgr.GetString("MainForm_Export5XUrlButton");
            this.languageButtonX.Text = langMgr.GetString("MainForm_SetLanguageButton");
            this.autoScrollCheckBoxX.Text = langMgr.GetString("MainForm_AutoScrollCheckBox");
            this.filterTextBoxX.WatermarkText = langMgr.GetString("MainForm_UrlFilterTextBox");
            this.readmeLabelX.Text = langMgr.GetString("MainForm_ReadmeLink");
            this.aboutusLabelX.Text = langMgr.GetString("MainForm_AboutusLink");
            this.importFromTextButtonX.Text = langMgr.GetString("MainForm_importFromTextButtonX");
            this.importFromWebPageButtonX.Text = langMgr.GetString("MainForm_importFromWebPageButtonX");
            this.openUrlButtonItem.Text = langMgr.GetString("MainForm_openUrlButtonItem");
            this.copyUrlButtonItem.Text = langMgr.GetString("MainForm_copyUrlButtonItem");
            this.copyStatusButtonItem.Text = langMgr.GetString("MainForm_copyStatusButtonItem");
            this.deleteSelectedButtonItem.Text = langMgr.GetString("MainForm_deleteSelectedButtonItem");
            this.deleteAllButtonItem.Text = langMgr.GetString("MainForm_deleteAllButtonItem");
            this.invertSelectionButtonItem.Text = langMgr.GetString("MainForm_invertSelectionButtonItem");
            this.selectAllButtonItem.Text = langMgr.GetString("MainForm_selectAllButtonItem");
            this.startNowButtonItem.Text = langMgr.GetString("MainForm_startNowButtonItem");
            this.checkUpdateButtonX.Text = langMgr.GetString("MainForm_checkUpdateuttonX");
        }

        private void InitStatusInfos()
        {
            // A missing file gives an empty list rather than an error, so the first start opens
            // with no URLs.
            var urls = File.Exists(urlListFile) ? File.ReadAllLines(urlListFile) : new string[0];
            urls = Array.ConvertAll(urls, url => url.Trim());
            // Blank and whitespace-only lines are dropped after trimming, so no record gets an
            // empty URL.
            urls = Array.FindAll(urls, url => url.Length > 0);
            lock (urlStatusInfos)
            {
                foreach (var url in urls)
                {
                    // Existing entries keep their status and row; only URLs not yet present
                    // (ignoring case) are added, with Status 0.
                    if (!urlStatusInfos.ContainsKey(url))
                    {
                        urlStatusInfos.Add(url, new UrlStatusInfo() { Url = url, });
                    }
                }
            }
        }

        private void InitStatusListView()
        {
            UrlStatusInfo[] infos;
            lock (urlStatusInfos)
            {
                // The records are copied out under the lock; the row work is queued to the list
                // view's thread after the lock is released.
                infos = new UrlStatusInfo[urlStatusInfos.Count];
                urlStatusInfos.Values.CopyTo(infos, 0);
            }
            UpdateStatusListView(infos);
        }

        private void InitTaskNumberComboBox()
        {
            int[] numbers = Enumerable.Range(1, 20).ToArray();
            object[] items = Array.ConvertAll(numbers, number => (object)number);
            this.taskNumberComboBoxEx.Items.Clear();
            this.taskNumberComboBoxEx.Items.AddRange(items);
            // Setting SelectedItem raises SelectedIndexChanged, and since 3 is above 1 the
            // interval panel is hidden at start.
            this.taskNumberComboBoxEx.SelectedItem = 3;
        }

        private void InitUseragentComboBox()
        {
            var userAgents = new[] {
                randomUseragentName,
                "Mozilla/5.0 (compatible; Baiduspider/2.0; +http://www.baidu.com/search/spider.html)",
                "Mozilla/5.0 (compatible; Googlebot/2.1; +http://www.google.com/bot.html)",
                "Googlebot/2.1 (+http://www.googlebot.com/bot.html)",
                "Googlebot/2.1 (+http://www.google.com/bot.html)",
                "Googlebot-Image/1.0",
                "Mozilla/5.0 (compatible; Yahoo! Slurp; http://help.yahoo.com/help/us/ysearch/slurp)",
                "Mozilla/5.0 (compatible; Yahoo! Slurp China; http://misc.yahoo.com.cn/help.html)",
                "YahooSeeker/1.2 (compatible; Mozilla 4.0; MSIE 5.5; yahooseeker at yahoo-inc dot com ; http://help.yahoo.com/help/us/shop/merchant/)",
                "YahooSeeker-Testing/v3.9 (compatible; Mozilla 4.0; MSIE 5.5; http://search.yahoo.com/)"
            };
            this.useragentComboBoxEx.Items.AddRange(userAgents);
            // Index 0 is the localized random entry, so a random user agent is used until another
            // one is chosen.
            this.useragentComboBoxEx.SelectedIndex = 0;
        }

        private void InvertSelectionButtonItemClick(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listViewEx.Items)
            {
                item.Selected = !item.Selected;
            }
        }

        private void LanguageButtonXClick(object sender, EventArgs e)
        {
            var changeLanguage = new LanguageForm();
            if (changeLanguage.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            MessageBoxHelper.ShowInfo(
                this,
                GlobalLangManager.LangManager.GetString("MainForm_LanguageSetSuccesed")
            );
        }

        private void ListViewExClientSizeChanged(object sender, EventArgs e)
        {
            var control = sender as DevComponents.DotNetBar.Controls.ListViewEx;
            if (control == null)
            {
                return;
            }
            // The last column takes whatever width the two fixed columns leave, less one pixel;
            // e.g. a 500-pixel client area gives 500 - 50 - 420 - 1 = 29.
            var useWidth = control.ClientSize.Width - this.statusColumnHeader.Width - this.urlColumnHeader.Width - 1;
            // A result of zero or less leaves the column as it is, as a column cannot have a
            // negative width.
            if (useWidth <= 0)
            {
                return;
            }
            this.lastColumnHeader.Width = useWidth;
        }

        private void ListViewExDoubleClick(object sender, EventArgs e)
        {
            OpenUrlButtonItemClick(sender, e);
        }

        private void ListViewExKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects every row and Delete removes the selected ones, through the same
            // handlers as the menu items.
            if (e.KeyCode == Keys.A && e.Control)
            {
                SelectAllButtonItemClick(sender, e);
                return;
            }
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectItemButtonXClick(sender, e);
            }
        }

        private void ListViewExMouseClick(object sender, MouseEventArgs e)
        {
            // The row under the cursor is looked up on every click; a click on empty space stores
            // null, which turns the open and copy actions into no-ops.
            var point = listViewEx.PointToClient(Cursor.Position);
            var item = listViewEx.GetItemAt(point.X, point.Y);
            this.lastSelectedStatusInfo = item?.Tag as UrlStatusInfo;
        }

        private void LogButtonItemClick(object sender, EventArgs e)
        {
            logFromAttacher.Trigger();
        }

        private void MainFormLoad(object sender, EventArgs e)
        {
            try
            {
                // Load order: title and version, silent update check, login, then the saved URLs,
                // their rows, and the two combo boxes. Rows need the records from InitStatusInfos
                // to exist first.
                var appInfo = new ProductAppInfo();
                this.TitleText = string.Format("{0} [{1}]", GlobalLangManager.LangManager.GetString("appName"), appInfo.FileVersion);
                StartCheckUpdateWorker(true);
                this.SetFormMoveWithControl();
                this.TopWindow();
                LoginForm.SeltariaLogin(appInfo.AssemblyTitle, this, ShowLog);
                ShowLog(GlobalLangManager.LangManager.GetString("MainForm_Log_LoadUrls"));
                InitStatusInfos();
                ShowLog(GlobalLangManager.LangManager.GetString("MainForm_Log_LoadListView"));
                InitStatusListView();
                InitTaskNumberComboBox();
                InitUseragentComboBox();
                ShowLog(GlobalLangManager.LangManager.GetString("MainForm_Log_WaitStart"));
            }
            catch (Exception exc)
            {
                // Any failure during loading is logged and shown with this fixed title instead of
                // ending the application.
                var title = "窗口初始化失败";
                ShowLog(title, exc);
                MessageBoxHelper.ShowError(this, string.Format("{0}，将被关闭", title), title, exc);
            }
        }

        private void OpenUrl(string url)
        {
            try
            {
                // Process.Start with a URL opens it with the shell's default handler; failures are
                // shown rather than thrown.
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError(string.Format(GlobalLangManager.LangManager.GetString("MainForm_OpenUrlError"), exc.Message), exc);
            }
        }

        private void OpenUrlButtonItemClick(object sender, EventArgs e)
        {
            var info = GetCurrentUrlStatusInfo();
            if (info == null)
            {
                return;
            }
            OpenUrl(info.Url);
        }

        private void ReadmeLabelXClick(object sender, EventArgs e)
        {
            OpenUrl("http://www.vendor-docs.example/software/httpstatusdetector.html");
        }

        /// <summary>
        /// Writes every key of the dictionary, one per line, to the saved list. The lock is
        /// reentrant, so callers that already hold it can call this.
        /// </summary>
        private void SaveUrlList()
        {
            lock (urlStatusInfos)
            {
                var urlList = new string[urlStatusInfos.Count];
                urlStatusInfos.Keys.CopyTo(urlList, 0);
                File.WriteAllLines(urlListFile, urlList);
            }
        }

        private void SaveUrlStatusToCsvFile(string fileName, int? codeHead)
        {
            // The query is lazy and only runs while WriteAllLines reads it, so the lock has to
            // cover the write too.
            lock (urlStatusInfos)
            {
                var records = urlStatusInfos
                    .Values
                    .Select(info => new { info, status = GetStatusString(info) })
                    .Where(e => (!codeHead.HasValue || codeHead.Value == (e.info.Status / 100)))
                    .Select(e => string.Format("{0},{1},{2}", FormatCsvCell(e.info.Url), FormatCsvCell(e.status), FormatCsvCell(e.info.LastMessage)));
                // Encoding.Default writes with the system's ANSI code page.
                File.WriteAllLines(fileName, records, Encoding.Default);
            }
        }

        private void SaveUrlStatusToXlsFile(string fileName, int? codeHead)
        {
            var workBook = new ClosedXML.Excel.XLWorkbook();
            var sheet = workBook.Worksheets.Add(GlobalLangManager.LangManager.GetString("MainForm_ExportSheetName"));
            // Column order and widths: URL 60, status 11, memo 14; row 1 holds the localized
            // headers and data starts at row 2.
            sheet.Column(1).Width = 60;
            sheet.Column(2).Width = 11;
            sheet.Column(3).Width = 14;
            sheet.Cell(1, 1).Value = GlobalLangManager.LangManager.GetString("MainForm_UrlListLinkColumnHeader");
            sheet.Cell(1, 2).Value = GlobalLangManager.LangManager.GetString("MainForm_UrlListStatusColumnHeader");
            sheet.Cell(1, 3).Value = GlobalLangManager.LangManager.GetString("MainForm_UrlListMemoColumnHeader");
            lock (urlStatusInfos)
            {
                var records = urlStatusInfos
                    .Values
                    .Select(info => new { info, status = GetStatusString(info) })
                    .Where(e => (!codeHead.HasValue || codeHead.Value == (e.info.Status / 100)))
                    .Select(e => new { csvUrl = e.info.Url, csvStatus = e.status, csvLastMessage = e.info.LastMessage });
                // Like the CSV writer, the lazy query runs here, so the insert stays inside the
                // lock; only saving the workbook happens after it.
                sheet.Cell(2, 1).InsertData(records.AsEnumerable());
            }
            workBook.SaveAs(fileName);
        }

        private void SelectAllButtonItemClick(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listViewEx.Items)
            {
                item.Selected = true;
            }
        }

        /// <summary>
        /// Called from DoWork on a worker thread and from the completed handler, so the control
        /// changes go through WinFormExtension.Invoke rather than touching the controls directly.
        /// </summary>
        private void SetRunStatus(bool running)
        {
            MethodInvoker method = delegate
            {
                this.startButtonX.Text = running ? GlobalLangManager.LangManager.GetString("MainForm_Button_Stop") : GlobalLangManager.LangManager.GetString("MainForm_Button_Start");
                this.startButtonX.Image = running ? Resources.stop16 : Resources.play16;
                // Re-enables the start button that StartMission disabled, now as a stop button
                // while running.
                this.startButtonX.Enabled = true;
                // Editing controls stay disabled while a run reads the list and settings.
                Array.ForEach(new Control[] { importButtonX, cleanButtonX, deleteSelectItemButtonX, taskNumberComboBoxEx, timeSpanIntegerInput, useragentComboBoxEx }, control => control.Enabled = !running);
                this.startNowButtonItem.Enabled = !running;
            };
            WinFormExtension.Invoke(this, method);
        }

        private void ShowLog(string message, Exception exception = null)
        {
            ShowLog(this, new LoggingEventArgs(message, exception));
        }

        private void ShowLog(object sender, LoggingEventArgs e)
        {
            // Logs to the attached viewer and the log writer first, then queues the status-bar
            // update through BeginInvoke so worker threads do not wait for the UI.
            logFromAttacher.AddLogs(sender, e);
            LogHelper.WriteLog(sender, e);
            WinFormExtension.BeginInvoke(this.bar1, new MethodInvoker(() =>
            {
                this.logLabelItem.Text = e == null ? null : e.Message;
                // Entries that carry an exception are shown in orange-red in the status bar;
                // others use the default color.
                this.logLabelItem.ForeColor = e == null ? Color.Empty : (e.Error == null ? Color.Empty : Color.OrangeRed);
            }));
        }

        private void StartButtonXClick(object sender, EventArgs e)
        {
            StartMission(false);
        }

        private void StartCheckUpdateWorker(bool silent)
        {
            var autoUpdate = new AutoUpdateHelper();
            autoUpdate.AutoSetTrialModel();
            autoUpdate.Update("HttpStatusDetector", silent, null, ShowLog);
        }

        private void StartMission(bool newMission)
        {
            try
            {
                // The same button starts a run or, while one is busy, requests cancellation.
                if (!this.backgroundWorker.IsBusy)
                {
                    backgroundWorker.RunWorkerAsync(newMission);
                }
                else
                {
                    this.backgroundWorker.CancelAsync();
                }
                // The button stays disabled until SetRunStatus runs, which keeps a second click
                // from firing during the switch.
                this.startButtonX.Enabled = false;
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError(string.Format(GlobalLangManager.LangManager.GetString("MainForm_StartMissionError"), exc.Message), exc);
            }
        }

        private void StartNowButtonItemClick(object sender, EventArgs e)
        {
            StartMission(true);
        }

        private void TaskNumberComboBoxExSelectedIndexChanged(object sender, EventArgs e)
        {
            var number = (int)this.taskNumberComboBoxEx.SelectedItem;
            // One task allows a fixed pause between URLs; with more tasks the interval panel is
            // hidden and GetTimespan returns null.
            this.timeSpanPanel.Visible = (number <= 1);
        }

        private void UpdateListViewItem(UrlStatusInfo info)
        {
            // Clears any image so rows show only the status text and color.
            info.Item.ImageIndex = -1;
            info.Item.SubItems[0].Text = GetStatusString(info);
            info.Item.SubItems[0].ForeColor = GetStatusColor(info);
            info.Item.SubItems[0].BackColor = listViewItemDefaultBackColor;
            info.Item.SubItems[1].Text = info.Url;
            info.Item.SubItems[1].ForeColor = listViewItemDefaultForeColor;
            info.Item.SubItems[1].BackColor = listViewItemDefaultBackColor;
            // Without this the row's own style would override the colors set on each cell above.
            info.Item.UseItemStyleForSubItems = false;
            info.Item.ToolTipText = GetStatusToolTip(info);
        }

        /// <summary>
        /// Creates rows for records that have none, adds them in one AddRange, then refreshes every
        /// given row. It is queued with BeginInvoke, so worker tasks never block on the UI.
        /// </summary>
        private void UpdateStatusListView(params UrlStatusInfo[] infos)
        {
            MethodInvoker method = delegate
            {
                var newInfos = Array.FindAll(infos, info => info.Item == null);
                Array.ForEach(newInfos, info => info.Item = CreateListViewItem(info));
                var newItems = Array.ConvertAll(newInfos, info => info.Item);
                this.listViewEx.Items.AddRange(newItems);
                Array.ForEach(infos, info => UpdateListViewItem(info));
                // Only a single-row update, as made per URL during a run, scrolls to the row; bulk
                // loads and resets leave the scroll position alone.
                if (infos.Length == 1 && this.autoScrollCheckBoxX.Checked)
                {
                    infos[0].Item.EnsureVisible();
                }
            };
            WinFormExtension.BeginInvoke(listViewEx, method);
        }

        private void UpdateUrls(string[] urls)
        {
            // Importing writes the new lines to the saved list file, merges them, and then saves
            // the merged list. Entries already in memory stay, with their status and rows.
            File.WriteAllLines(urlListFile, urls);
            InitStatusInfos();
            SaveUrlList();
            InitStatusListView();
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx;
        private System.Windows.Forms.ColumnHeader statusColumnHeader;
        private System.Windows.Forms.ColumnHeader urlColumnHeader;
        private DevComponents.DotNetBar.ButtonX startButtonX;
        private DevComponents.DotNetBar.ButtonX importButtonX;
        private DevComponents.DotNetBar.ButtonX exportButtonX;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX filterTextBoxX;
        private DevComponents.DotNetBar.ButtonX cleanButtonX;
        private DevComponents.DotNetBar.ButtonX deleteSelectItemButtonX;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.LabelX threadNumberLabelX;
        private DevComponents.DotNetBar.LabelX aboutusLabelX;
        private DevComponents.DotNetBar.LabelX readmeLabelX;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DevComponents.DotNetBar.ButtonItem listViewRightMenuButtonItem;
        private DevComponents.DotNetBar.ButtonItem openUrlButtonItem;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private DevComponents.DotNetBar.Controls.ComboBoxEx taskNumberComboBoxEx;
        private DevComponents.DotNetBar.ButtonItem copyUrlButtonItem;
        private DevComponents.DotNetBar.ButtonItem copyStatusButtonItem;
        private DevComponents.DotNetBar.ButtonItem selectAllButtonItem;
        private DevComponents.DotNetBar.ButtonItem invertSelectionButtonItem;
        private DevComponents.DotNetBar.ButtonItem deleteSelectedButtonItem;
        private DevComponents.DotNetBar.ButtonItem deleteAllButtonItem;
        private System.Windows.Forms.ImageList statusImageList1;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx useragentComboBoxEx;
        private DevComponents.DotNetBar.LabelX WorkTimeSpanLabelX;
        private DevComponents.Editors.IntegerInput timeSpanIntegerInput;
        private DevComponents.DotNetBar.LabelX WorkTimeSpanUnitLabelX;
        private DevComponents.DotNetBar.ButtonX export4ButtonX;
        private DevComponents.DotNetBar.ButtonX export5ButtonX;
        private System.Windows.Forms.Panel timeSpanPanel;
        private DevComponents.DotNetBar.Controls.CheckBoxX autoScrollCheckBoxX;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ColumnHeader lastColumnHeader;
        private DevComponents.DotNetBar.ContextMenuBar rightContextMenuBar;
        private DevComponents.DotNetBar.ButtonItem rightMenuButtonItem;
        private DevComponents.DotNetBar.ButtonItem importFromTextButtonX;
        private DevComponents.DotNetBar.ButtonItem importFromWebPageButtonX;
        private DevComponents.DotNetBar.ButtonX languageButtonX;
        private DevComponents.DotNetBar.ButtonItem startNowButtonItem;
        private DevComponents.DotNetBar.ButtonX checkUpdateButtonX;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.LabelItem logLabelItem;
        private DevComponents.DotNetBar.ButtonItem logButtonItem;

        /// <summary>
        /// Releases the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and wiring. The list's context menu reuses the delete and clear
        /// handlers, the background worker supports cancellation, and the interval input has a
        /// minimum of 1, so a single-task run waits at least one second per URL.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.listViewEx = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.statusColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.urlColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.lastColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.statusImageList1 = new System.Windows.Forms.ImageList(this.components);
            this.startButtonX = new DevComponents.DotNetBar.ButtonX();
            this.startNowButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.importButtonX = new DevComponents.DotNetBar.ButtonX();
            this.exportButtonX = new DevComponents.DotNetBar.ButtonX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.filterTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cleanButtonX = new DevComponents.DotNetBar.ButtonX();
            this.deleteSelectItemButtonX = new DevComponents.DotNetBar.ButtonX();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.threadNumberLabelX = new DevComponents.DotNetBar.LabelX();
            this.aboutusLabelX = new DevComponents.DotNetBar.LabelX();
            this.readmeLabelX = new DevComponents.DotNetBar.LabelX();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.listViewRightMenuButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.openUrlButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.copyUrlButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.copyStatusButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.deleteSelectedButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.deleteAllButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.invertSelectionButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.selectAllButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.taskNumberComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.useragentComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.WorkTimeSpanLabelX = new DevComponents.DotNetBar.LabelX();
            this.timeSpanIntegerInput = new DevComponents.Editors.IntegerInput();
            this.WorkTimeSpanUnitLabelX = new DevComponents.DotNetBar.LabelX();
            this.export4ButtonX = new DevComponents.DotNetBar.ButtonX();
            this.export5ButtonX = new DevComponents.DotNetBar.ButtonX();
            this.timeSpanPanel = new System.Windows.Forms.Panel();
            this.autoScrollCheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.rightContextMenuBar = new DevComponents.DotNetBar.ContextMenuBar();
            this.rightMenuButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.importFromTextButtonX = new DevComponents.DotNetBar.ButtonItem();
            this.importFromWebPageButtonX = new DevComponents.DotNetBar.ButtonItem();
            this.languageButtonX = new DevComponents.DotNetBar.ButtonX();
            this.checkUpdateButtonX = new DevComponents.DotNetBar.ButtonX();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.logButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.logLabelItem = new DevComponents.DotNetBar.LabelItem();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanIntegerInput)).BeginInit();
            this.timeSpanPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightContextMenuBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // listViewEx
            // 
            this.listViewEx.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.listViewEx.BackColor = System.Drawing.Color.Black;
            this.listViewEx.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listViewEx.BackgroundImage")));
            this.listViewEx.BackgroundImageTiled = true;
            this.listViewEx.Border.Class = "ListViewBorder";
            this.listViewEx.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.statusColumnHeader,
            this.urlColumnHeader,
            this.lastColumnHeader});
            this.contextMenuBar1.SetContextMenuEx(this.listViewEx, this.listViewRightMenuButtonItem);
            this.listViewEx.DisabledBackColor = System.Drawing.Color.Empty;
            this.listViewEx.ForeColor = System.Drawing.Color.Black;
            this.listViewEx.FullRowSelect = true;
            this.listViewEx.Location = new System.Drawing.Point(14, 85);
            this.listViewEx.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listViewEx.Name = "listViewEx";
            this.listViewEx.ShowItemToolTips = true;
            this.listViewEx.Size = new System.Drawing.Size(526, 335);
            this.listViewEx.TabIndex = 20;
            this.listViewEx.UseCompatibleStateImageBehavior = false;
            this.listViewEx.View = System.Windows.Forms.View.Details;
            this.listViewEx.ClientSizeChanged += new System.EventHandler(this.ListViewExClientSizeChanged);
            this.listViewEx.DoubleClick += new System.EventHandler(this.ListViewExDoubleClick);
            this.listViewEx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListViewExKeyDown);
            this.listViewEx.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ListViewExMouseClick);
            // 
            // statusColumnHeader
            // 
            this.statusColumnHeader.Text = "状态";
            this.statusColumnHeader.Width = 50;
            // 
            // urlColumnHeader
            // 
            this.urlColumnHeader.Text = "地址";
            this.urlColumnHeader.Width = 420;
            // 
            // lastColumnHeader
            // 
            this.lastColumnHeader.Text = "";
            this.lastColumnHeader.Width = 1;
            // 
            // statusImageList1
            // 
            this.statusImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("statusImageList1.ImageStream")));
            this.statusImageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.statusImageList1.Images.SetKeyName(0, "status116.png");
            this.statusImageList1.Images.SetKeyName(1, "status216.png");
            this.statusImageList1.Images.SetKeyName(2, "status316.png");
            this.statusImageList1.Images.SetKeyName(3, "status416.png");
            this.statusImageList1.Images.SetKeyName(4, "status516.png");
            this.statusImageList1.Images.SetKeyName(5, "status616.png");
            // 
            // startButtonX
            // 
            this.startButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.startButtonX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.startButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.startButtonX.Image = StatusDetector.Properties.Resources.play16;
            this.startButtonX.Location = new System.Drawing.Point(554, 14);
            this.startButtonX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.startButtonX.Name = "startButtonX";
            this.startButtonX.Size = new System.Drawing.Size(110, 28);
            this.startButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.startButtonX.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.startNowButtonItem});
            this.startButtonX.SubItemsExpandWidth = 24;
            this.startButtonX.TabIndex = 4;
            this.startButtonX.Text = "开 始";
            this.startButtonX.Click += new System.EventHandler(this.StartButtonXClick);
            // 
            // startNowButtonItem
            // 
            this.startNowButtonItem.GlobalItem = false;
            this.startNowButtonItem.Name = "startNowButtonItem";
            this.startNowButtonItem.Text = "重新开始";
            this.startNowButtonItem.Click += new System.EventHandler(this.StartNowButtonItemClick);
            // 
            // importButtonX
            // 
            this.importButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.importButtonX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.importButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.importButtonX.Location = new System.Drawing.Point(554, 57);
            this.importButtonX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.importButtonX.Name = "importButtonX";
            this.importButtonX.Size = new System.Drawing.Size(110, 28);
            this.importButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.importButtonX.TabIndex = 5;
            this.importButtonX.Text = "导入地址列表";
            this.importButtonX.Click += new System.EventHandler(this.ImportButtonXClick);
            // 
            // exportButtonX
            // 
            this.exportButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.exportButtonX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.exportButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.exportButtonX.Location = new System.Drawing.Point(554, 172);
            this.exportButtonX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.exportButtonX.Name = "exportButtonX";
            this.exportButtonX.Size = new System.Drawing.Size(110, 28);
            this.exportButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.exportButtonX.TabIndex = 8;
            this.exportButtonX.Text = "导出全部状态";
            this.exportButtonX.Click += new System.EventHandler(this.ExportButtonXClick);
            // 
            // labelX2
            // 
            this.labelX2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX2.BackColor = System.Drawing.Color.White;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.ForeColor = System.Drawing.Color.Black;
            this.labelX2.Image = ((System.Drawing.Image)(resources.GetObject("labelX2.Image")));
            this.labelX2.Location = new System.Drawing.Point(14, 427);
            this.labelX2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(24, 28);
            this.labelX2.TabIndex = 17;
            // 
            // filterTextBoxX
            // 
            this.filterTextBoxX.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.filterTextBoxX.BackColor = System.Drawing.Color.White;
            this.filterTextBoxX.Border.Class = "TextBoxBorder";
            this.filterTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.filterTextBoxX.DisabledBackColor = System.Drawing.Color.White;
            this.filterTextBoxX.ForeColor = System.Drawing.Color.Black;
            this.filterTextBoxX.Location = new System.Drawing.Point(45, 429);
            this.filterTextBoxX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.filterTextBoxX.Name = "filterTextBoxX";
            this.filterTextBoxX.PreventEnterBeep = true;
            this.filterTextBoxX.Size = new System.Drawing.Size(494, 22);
            this.filterTextBoxX.TabIndex = 16;
            this.filterTextBoxX.WatermarkText = "输入需要过滤的文字，从列表中筛选出指定的链接";
            this.filterTextBoxX.TextChanged += new System.EventHandler(this.FilterTextBoxXTextChanged);
            // 
            // cleanButtonX
            // 
            this.cleanButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cleanButtonX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cleanButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cleanButtonX.Location = new System.Drawing.Point(554, 94);
            this.cleanButtonX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cleanButtonX.Name = "cleanButtonX";
            this.cleanButtonX.Size = new System.Drawing.Size(110, 28);
            this.cleanButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.cleanButtonX.TabIndex = 6;
            this.cleanButtonX.Text = "清空列表";
            this.cleanButtonX.Click += new System.EventHandler(this.CleanButtonXClick);
            // 
            // deleteSelectItemButtonX
            // 
            this.deleteSelectItemButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.deleteSelectItemButtonX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.deleteSelectItemButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.deleteSelectItemButtonX.Location = new System.Drawing.Point(554, 128);
            this.deleteSelectItemButtonX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.deleteSelectItemButtonX.Name = "deleteSelectItemButtonX";
            this.deleteSelectItemButtonX.Size = new System.Drawing.Size(110, 28);
            this.deleteSelectItemButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.deleteSelectItemButtonX.TabIndex = 7;
            this.deleteSelectItemButtonX.Text = "删除选择地址";
            this.deleteSelectItemButtonX.Click += new System.EventHandler(this.DeleteSelectItemButtonXClick);
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.OfficeMobile2014;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(43, 87, 154));
            // 
            // threadNumberLabelX
            // 
            this.threadNumberLabelX.BackColor = System.Drawing.Color.White;
            this.threadNumberLabelX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.threadNumberLabelX.ForeColor = System.Drawing.Color.Black;
            this.threadNumberLabelX.Location = new System.Drawing.Point(14, 11);
            this.threadNumberLabelX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.threadNumberLabelX.Name = "threadNumberLabelX";
            this.threadNumberLabelX.Size = new System.Drawing.Size(86, 28);
            this.threadNumberLabelX.TabIndex = 0;
            this.threadNumberLabelX.Text = "<b>工作线程数：</b>";
            // 
            // aboutusLabelX
            // 
            this.aboutusLabelX.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.aboutusLabelX.BackColor = System.Drawing.Color.White;
            this.aboutusLabelX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aboutusLabelX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aboutusLabelX.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Underline);
            this.aboutusLabelX.ForeColor = System.Drawing.Color.Black;
            this.aboutusLabelX.Location = new System.Drawing.Point(589, 432);
            this.aboutusLabelX.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.aboutusLabelX.Name = "aboutusLabelX";
            this.aboutusLabelX.Size = new System.Drawing.Size(66, 23);
            this.aboutusLabelX.TabIndex = 15;
            this.aboutusLabelX.Text = "关于我们";
            this.aboutusLabelX.Click += new System.EventHandler(this.AboutusLabelXClick);
            // 
            // readmeLabelX
            // 
            this.readmeLabelX.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.readmeLabelX.BackColor = System.Drawing.Color.White;
            this.readmeLabelX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.readmeLabelX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.readmeLabelX.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Underline);
            this.readmeLabelX.ForeColor = System.Drawing.Color.Black;
            this.readmeLabelX.Location = new System.Drawing.Point(589, 405);
            this.readmeLabelX.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.readmeLabelX.Name = "readmeLabelX";
            this.readmeLabelX.Size = new System.Drawing.Size(66, 23);
            this.readmeLabelX.TabIndex = 14;
            this.readmeLabelX.Text = "使用说明";
            this.readmeLabelX.Visible = false;
            this.readmeLabelX.Click += new System.EventHandler(this.ReadmeLabelXClick);
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.AntiAlias = true;
            this.contextMenuBar1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.listViewRightMenuButtonItem});
            this.contextMenuBar1.Location = new System.Drawing.Point(270, 172);
            this.contextMenuBar1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(159, 29);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.contextMenuBar1.TabIndex = 12;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "contextMenuBar1";
            // 
            // listViewRightMenuButtonItem
            // 
            this.listViewRightMenuButtonItem.AutoExpandOnClick = true;
            this.listViewRightMenuButtonItem.Name = "listViewRightMenuButtonItem";
            this.listViewRightMenuButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.openUrlButtonItem,
            this.copyUrlButtonItem,
            this.copyStatusButtonItem,
            this.deleteSelectedButtonItem,
            this.deleteAllButtonItem,
            this.invertSelectionButtonItem,
            this.selectAllButtonItem});
            this.listViewRightMenuButtonItem.Text = "buttonItem1";
            // 
            // openUrlButtonItem
            // 
            this.openUrlButtonItem.FontBold = true;
            this.openUrlButtonItem.Name = "openUrlButtonItem";
            this.openUrlButtonItem.Text = "访问链接";
            this.openUrlButtonItem.Click += new System.EventHandler(this.OpenUrlButtonItemClick);
            // 
            // copyUrlButtonItem
            // 
            this.copyUrlButtonItem.BeginGroup = true;
            this.copyUrlButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("copyUrlButtonItem.Image")));
            this.copyUrlButtonItem.Name = "copyUrlButtonItem";
            this.copyUrlButtonItem.Text = "复制链接";
            this.copyUrlButtonItem.Click += new System.EventHandler(this.CopyUrlButtonItemClick);
            // 
            // copyStatusButtonItem
            // 
            this.copyStatusButtonItem.Name = "copyStatusButtonItem";
            this.copyStatusButtonItem.Text = "复制详细信息";
            this.copyStatusButtonItem.Click += new System.EventHandler(this.CopyStatusButtonItemClick);
            // 
            // deleteSelectedButtonItem
            // 
            this.deleteSelectedButtonItem.BeginGroup = true;
            this.deleteSelectedButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteSelectedButtonItem.Image")));
            this.deleteSelectedButtonItem.Name = "deleteSelectedButtonItem";
            this.deleteSelectedButtonItem.Text = "删除选择";
            this.deleteSelectedButtonItem.Click += new System.EventHandler(this.DeleteSelectItemButtonXClick);
            // 
            // deleteAllButtonItem
            // 
            this.deleteAllButtonItem.Name = "deleteAllButtonItem";
            this.deleteAllButtonItem.Text = "删除所有";
            this.deleteAllButtonItem.Click += new System.EventHandler(this.CleanButtonXClick);
            // 
            // invertSelectionButtonItem
            // 
            this.invertSelectionButtonItem.BeginGroup = true;
            this.invertSelectionButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("invertSelectionButtonItem.Image")));
            this.invertSelectionButtonItem.Name = "invertSelectionButtonItem";
            this.invertSelectionButtonItem.Text = "反向选择";
            this.invertSelectionButtonItem.Click += new System.EventHandler(this.InvertSelectionButtonItemClick);
            // 
            // selectAllButtonItem
            // 
            this.selectAllButtonItem.Name = "selectAllButtonItem";
            this.selectAllButtonItem.Text = "选择全部";
            this.selectAllButtonItem.Click += new System.EventHandler(this.SelectAllButtonItemClick);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerDoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerRunWorkerCompleted);
            // 
            // taskNumberComboBoxEx
            // 
            this.taskNumberComboBoxEx.DisplayMember = "Text";
            this.taskNumberComboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.taskNumberComboBoxEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.taskNumberComboBoxEx.ForeColor = System.Drawing.Color.White;
            this.taskNumberComboBoxEx.FormattingEnabled = true;
            this.taskNumberComboBoxEx.ItemHeight = 16;
            this.taskNumberComboBoxEx.Location = new System.Drawing.Point(100, 15);
            this.taskNumberComboBoxEx.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.taskNumberComboBoxEx.Name = "taskNumberComboBoxEx";
            this.taskNumberComboBoxEx.Size = new System.Drawing.Size(83, 22);
            this.taskNumberComboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.taskNumberComboBoxEx.TabIndex = 1;
            this.taskNumberComboBoxEx.SelectedIndexChanged += new System.EventHandler(this.TaskNumberComboBoxExSelectedIndexChanged);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.White;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.ForeColor = System.Drawing.Color.Black;
            this.labelX3.Location = new System.Drawing.Point(14, 47);
            this.labelX3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(86, 28);
            this.labelX3.TabIndex = 2;
            this.labelX3.Text = "<b>useragent：</b>";
            // 
            // useragentComboBoxEx
            // 
            this.useragentComboBoxEx.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.useragentComboBoxEx.DisplayMember = "Text";
            this.useragentComboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.useragentComboBoxEx.ForeColor = System.Drawing.Color.White;
            this.useragentComboBoxEx.FormattingEnabled = true;
            this.useragentComboBoxEx.ItemHeight = 16;
            this.useragentComboBoxEx.Location = new System.Drawing.Point(100, 47);
            this.useragentComboBoxEx.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.useragentComboBoxEx.Name = "useragentComboBoxEx";
            this.useragentComboBoxEx.Size = new System.Drawing.Size(439, 22);
            this.useragentComboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.useragentComboBoxEx.TabIndex = 3;
            // 
            // WorkTimeSpanLabelX
            // 
            this.WorkTimeSpanLabelX.BackColor = System.Drawing.Color.White;
            this.WorkTimeSpanLabelX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.WorkTimeSpanLabelX.ForeColor = System.Drawing.Color.Black;
            this.WorkTimeSpanLabelX.Location = new System.Drawing.Point(3, 2);
            this.WorkTimeSpanLabelX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.WorkTimeSpanLabelX.Name = "WorkTimeSpanLabelX";
            this.WorkTimeSpanLabelX.Size = new System.Drawing.Size(75, 28);
            this.WorkTimeSpanLabelX.TabIndex = 0;
            this.WorkTimeSpanLabelX.Text = "<b>间隔时间</b>";
            // 
            // timeSpanIntegerInput
            // 
            this.timeSpanIntegerInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.timeSpanIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.timeSpanIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.timeSpanIntegerInput.ForeColor = System.Drawing.Color.Black;
            this.timeSpanIntegerInput.Location = new System.Drawing.Point(59, 5);
            this.timeSpanIntegerInput.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.timeSpanIntegerInput.MinValue = 1;
            this.timeSpanIntegerInput.Name = "timeSpanIntegerInput";
            this.timeSpanIntegerInput.ShowUpDown = true;
            this.timeSpanIntegerInput.Size = new System.Drawing.Size(80, 22);
            this.timeSpanIntegerInput.TabIndex = 1;
            this.timeSpanIntegerInput.Value = 1;
            // 
            // WorkTimeSpanUnitLabelX
            // 
            this.WorkTimeSpanUnitLabelX.BackColor = System.Drawing.Color.White;
            this.WorkTimeSpanUnitLabelX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.WorkTimeSpanUnitLabelX.ForeColor = System.Drawing.Color.Black;
            this.WorkTimeSpanUnitLabelX.Location = new System.Drawing.Point(145, 2);
            this.WorkTimeSpanUnitLabelX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.WorkTimeSpanUnitLabelX.Name = "WorkTimeSpanUnitLabelX";
            this.WorkTimeSpanUnitLabelX.Size = new System.Drawing.Size(75, 28);
            this.WorkTimeSpanUnitLabelX.TabIndex = 2;
            this.WorkTimeSpanUnitLabelX.Text = "<b>秒</b>";
            // 
            // export4ButtonX
            // 
            this.export4ButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.export4ButtonX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.export4ButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.export4ButtonX.Location = new System.Drawing.Point(554, 208);
            this.export4ButtonX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.export4ButtonX.Name = "export4ButtonX";
            this.export4ButtonX.Size = new System.Drawing.Size(110, 28);
            this.export4ButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.export4ButtonX.TabIndex = 9;
            this.export4ButtonX.Text = "导出4xx错误";
            this.export4ButtonX.Click += new System.EventHandler(this.Export4ButtonXClick);
            // 
            // export5ButtonX
            // 
            this.export5ButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.export5ButtonX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.export5ButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.export5ButtonX.Location = new System.Drawing.Point(554, 244);
            this.export5ButtonX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.export5ButtonX.Name = "export5ButtonX";
            this.export5ButtonX.Size = new System.Drawing.Size(110, 28);
            this.export5ButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.export5ButtonX.TabIndex = 10;
            this.export5ButtonX.Text = "导出5xx错误";
            this.export5ButtonX.Click += new System.EventHandler(this.Export5ButtonXClick);
            // 
            // timeSpanPanel
            // 
            this.timeSpanPanel.BackColor = System.Drawing.Color.Transparent;
            this.timeSpanPanel.Controls.Add(this.timeSpanIntegerInput);
            this.timeSpanPanel.Controls.Add(this.WorkTimeSpanLabelX);
            this.timeSpanPanel.Controls.Add(this.WorkTimeSpanUnitLabelX);
            this.timeSpanPanel.ForeColor = System.Drawing.Color.White;
            this.timeSpanPanel.Location = new System.Drawing.Point(209, 7);
            this.timeSpanPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.timeSpanPanel.Name = "timeSpanPanel";
            this.timeSpanPanel.Size = new System.Drawing.Size(166, 34);
            this.timeSpanPanel.TabIndex = 22;
            // 
            // autoScrollCheckBoxX
            // 
            this.autoScrollCheckBoxX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.autoScrollCheckBoxX.BackColor = System.Drawing.Color.White;
            this.autoScrollCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.autoScrollCheckBoxX.Checked = true;
            this.autoScrollCheckBoxX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoScrollCheckBoxX.CheckValue = "Y";
            this.autoScrollCheckBoxX.FocusCuesEnabled = false;
            this.autoScrollCheckBoxX.ForeColor = System.Drawing.Color.Black;
            this.autoScrollCheckBoxX.Location = new System.Drawing.Point(554, 350);
            this.autoScrollCheckBoxX.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.autoScrollCheckBoxX.Name = "autoScrollCheckBoxX";
            this.autoScrollCheckBoxX.Size = new System.Drawing.Size(101, 23);
            this.autoScrollCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.autoScrollCheckBoxX.TabIndex = 13;
            this.autoScrollCheckBoxX.Text = "自动滚动";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(573, 409);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            this.pictureBox1.Click += new System.EventHandler(this.ReadmeLabelXClick);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(573, 436);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 25;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.AboutusLabelXClick);
            // 
            // rightContextMenuBar
            // 
            this.rightContextMenuBar.AntiAlias = true;
            this.rightContextMenuBar.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.rightContextMenuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.rightMenuButtonItem});
            this.rightContextMenuBar.Location = new System.Drawing.Point(270, 128);
            this.rightContextMenuBar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rightContextMenuBar.Name = "rightContextMenuBar";
            this.rightContextMenuBar.Size = new System.Drawing.Size(159, 29);
            this.rightContextMenuBar.Stretch = true;
            this.rightContextMenuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.rightContextMenuBar.TabIndex = 26;
            this.rightContextMenuBar.TabStop = false;
            this.rightContextMenuBar.Text = "contextMenuBar2";
            // 
            // rightMenuButtonItem
            // 
            this.rightMenuButtonItem.AutoExpandOnClick = true;
            this.rightMenuButtonItem.Name = "rightMenuButtonItem";
            this.rightMenuButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.importFromTextButtonX,
            this.importFromWebPageButtonX});
            this.rightMenuButtonItem.Text = "右键菜单";
            // 
            // importFromTextButtonX
            // 
            this.importFromTextButtonX.Image = ((System.Drawing.Image)(resources.GetObject("importFromTextButtonX.Image")));
            this.importFromTextButtonX.Name = "importFromTextButtonX";
            this.importFromTextButtonX.Text = "从文本文件导入";
            this.importFromTextButtonX.Click += new System.EventHandler(this.ImportFromTextButtonXClick);
            // 
            // importFromWebPageButtonX
            // 
            this.importFromWebPageButtonX.Image = ((System.Drawing.Image)(resources.GetObject("importFromWebPageButtonX.Image")));
            this.importFromWebPageButtonX.Name = "importFromWebPageButtonX";
            this.importFromWebPageButtonX.Text = "从web页面导入";
            this.importFromWebPageButtonX.Click += new System.EventHandler(this.ImportFromWebPageButtonXClick);
            // 
            // languageButtonX
            // 
            this.languageButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.languageButtonX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.languageButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.languageButtonX.Location = new System.Drawing.Point(554, 280);
            this.languageButtonX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.languageButtonX.Name = "languageButtonX";
            this.languageButtonX.Size = new System.Drawing.Size(110, 28);
            this.languageButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.languageButtonX.TabIndex = 11;
            this.languageButtonX.Text = "设置语言";
            this.languageButtonX.Click += new System.EventHandler(this.LanguageButtonXClick);
            // 
            // checkUpdateButtonX
            // 
            this.checkUpdateButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.checkUpdateButtonX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.checkUpdateButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.checkUpdateButtonX.Location = new System.Drawing.Point(554, 316);
            this.checkUpdateButtonX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkUpdateButtonX.Name = "checkUpdateButtonX";
            this.checkUpdateButtonX.Size = new System.Drawing.Size(110, 28);
            this.checkUpdateButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.checkUpdateButtonX.TabIndex = 12;
            this.checkUpdateButtonX.Text = "检测更新";
            this.checkUpdateButtonX.Click += new System.EventHandler(this.CheckUpdateButtonXClick);
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.logButtonItem,
            this.logLabelItem});
            this.bar1.Location = new System.Drawing.Point(0, 470);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(667, 20);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 27;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // logButtonItem
            // 
            this.logButtonItem.FixedSize = new System.Drawing.Size(16, 16);
            this.logButtonItem.Image = StatusDetector.Properties.Resources.log16;
            this.logButtonItem.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.logButtonItem.Name = "logButtonItem";
            this.logButtonItem.SymbolColor = System.Drawing.Color.Transparent;
            this.logButtonItem.Text = "查看工作日志";
            this.logButtonItem.Click += new System.EventHandler(this.LogButtonItemClick);
            // 
            // logLabelItem
            // 
            this.logLabelItem.Name = "logLabelItem";
            this.logLabelItem.Text = "就绪";
            this.logLabelItem.Width = 100;
            // 
            // MainForm
            // 
            this.AcceptButton = this.startButtonX;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ClientSize = new System.Drawing.Size(667, 490);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.checkUpdateButtonX);
            this.Controls.Add(this.languageButtonX);
            this.Controls.Add(this.rightContextMenuBar);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.autoScrollCheckBoxX);
            this.Controls.Add(this.timeSpanPanel);
            this.Controls.Add(this.export5ButtonX);
            this.Controls.Add(this.export4ButtonX);
            this.Controls.Add(this.useragentComboBoxEx);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.taskNumberComboBoxEx);
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.readmeLabelX);
            this.Controls.Add(this.aboutusLabelX);
            this.Controls.Add(this.deleteSelectItemButtonX);
            this.Controls.Add(this.cleanButtonX);
            this.Controls.Add(this.filterTextBoxX);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.exportButtonX);
            this.Controls.Add(this.importButtonX);
            this.Controls.Add(this.startButtonX);
            this.Controls.Add(this.listViewEx);
            this.Controls.Add(this.threadNumberLabelX);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TitleText = "http 状态码批量检测";
            this.Load += new System.EventHandler(this.MainFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanIntegerInput)).EndInit();
            this.timeSpanPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightContextMenuBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
