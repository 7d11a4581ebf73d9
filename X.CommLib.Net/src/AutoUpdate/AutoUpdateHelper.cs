using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using X.CommLib.Ctrl.Forms;
using X.CommLib.Miscellaneous;
using X.CommLib.Net.Properties;
using X.CommLib.Threader;

namespace X.CommLib.Net.AutoUpdate
{
    /// <summary>
    /// 检查程序更新
    /// </summary>
    public class AutoUpdateHelper
    {
        /// <summary>
        /// 程序 App.config 的 appSettings 中更新清单所在位置的设置名；相对位置从程序目录算起
        /// </summary>
        private const string UpdateUrlSettingName = "AutoUpdateUrl";

        private bool trialModel;

        /// <summary>
        /// 没有授权时进入试用模式
        /// </summary>
        public void AutoSetTrialModel()
        {
            // This copy ships with no licence, so the helper always runs in trial mode.
            trialModel = true;
        }

        /// <summary>
        /// 在后台读取更新清单 {updateUrl}{appName}.json（version、download）并与当前程序的版本比较
        /// </summary>
        /// <param name="appName">程序名称</param>
        /// <param name="silent">为 true 时只记录日志，否则同时提示用户</param>
        /// <param name="updateUrl">清单所在位置，为 null 时读取程序配置</param>
        /// <param name="log">日志</param>
        public void Update(string appName, bool silent, string updateUrl, LoggingEventHandler log)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => e.Result = CheckUpdate(appName, updateUrl ?? ConfigurationManager.AppSettings[UpdateUrlSettingName]);
            // The worker was started on the caller's thread, so the result is shown there.
            worker.RunWorkerCompleted += (sender, e) =>
            {
                var result = e.Error == null ? (Tuple<string, Uri>)e.Result : Tuple.Create(string.Format(Resources.AutoUpdate_Error, appName, e.Error.Message), (Uri)null);
                var message = trialModel ? string.Format("[{0}] {1}", Resources.AutoUpdate_TrialModel, result.Item1) : result.Item1;
                log?.Invoke(this, new LoggingEventArgs(message, e.Error));
                if (silent)
                {
                    return;
                }
                if (e.Error != null)
                {
                    MessageBoxHelper.ShowError(message, e.Error);
                }
                else if (result.Item2 == null)
                {
                    MessageBoxHelper.ShowInfo(null, message);
                }
                else if (MessageBox.Show(message + Environment.NewLine + Resources.AutoUpdate_OpenDownloadPage, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    OpenDownloadPage(result.Item2);
                }
            };
            worker.RunWorkerAsync();
        }

        private static void OpenDownloadPage(Uri page)
        {
            try
            {
                Process.Start(page.AbsoluteUri);
            }
            catch (Exception exception)
            {
                MessageBoxHelper.ShowError(exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns the message and, when the manifest names a newer version, its download page.
        /// </summary>
        private static Tuple<string, Uri> CheckUpdate(string appName, string updateUrl)
        {
            // The program's folder ends with a separator, so that a relative location is taken
            // inside it.
            var programFolder = new Uri(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "/");
            var manifestUri = new Uri(new Uri(programFolder, updateUrl), appName + ".json");
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                var manifest = JObject.Parse(client.DownloadString(manifestUri));
                var version = new Version((string)manifest["version"]);
                var current = new Version(new ProductAppInfo().FileVersion);
                if (version > current)
                {
                    return Tuple.Create(string.Format(Resources.AutoUpdate_NewVersion, appName, version, current), new Uri(manifestUri, (string)manifest["download"]));
                }
                return Tuple.Create(string.Format(Resources.AutoUpdate_UpToDate, appName, current), (Uri)null);
            }
        }
    }
}
