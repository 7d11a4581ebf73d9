/*
 * Downloads a web page, collects the href of every anchor, resolves each one against the page
 * address into an absolute URL, and can keep only the links whose host matches a domain the user
 * typed. Clicking the get button starts the background worker. DoWork reads and validates the
 * inputs, downloads and parses the page, and meanwhile locks the inputs through ChangeWorkStatus.
 * If the worker finishes without error, the result is stored in Urls and the dialog closes with
 * OK. If it fails, an error message is shown and the dialog stays open for another try.
 */
using System;
using System.Net;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Linq;
using X.CommLib.Ctrl.Forms;
using X.CommLib.Net.Miscellaneous;
using StatusDetector.Langs;

namespace StatusDetector
{
    public partial class WebUrlForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Stays null until a fetch succeeds; after that it is never null.
        /// </summary>
        private string[] m_urls;

        public WebUrlForm()
        {
            InitializeComponent();
            InitLanguageUi();
        }

        public string[] Urls
        {
            get { return m_urls; }
            set { m_urls = value; }
        }

        /// <summary>
        /// Runs on the worker thread, and any exception thrown here reaches RunWorkerCompleted as
        /// e.Error. The domain check comes before the URL check, so if both inputs are bad, only
        /// the domain message is shown.
        /// </summary>
        private void BackgroundWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The finally block below undoes this, so the inputs are enabled again even when
                // validation or the download throws.
                ChangeWorkStatus(true);

                string url = urlTextBoxX.GetControlText();
                bool getInnerUrl = getInnerUrlCheckBoxX.GetControlValue<DevComponents.DotNetBar.Controls.CheckBoxX, bool>(ctrl => ctrl.Checked);
                string innerHost = innerHostTextBoxX.GetControlText().Trim();

                if (getInnerUrl && string.IsNullOrWhiteSpace(innerHost))
                {
                    throw new InvalidOperationException(GlobalLangManager.LangManager.GetString("WebUrlForm_InvailDomainName"));
                }

                if (string.IsNullOrWhiteSpace(url) ||
                    !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    throw new ArgumentException(GlobalLangManager.LangManager.GetString("WebUrlForm_InvailUrlFormat"));
                }

                Uri uri = new Uri(url);
                string webContent;
                using (WebClient webClient = new WebClient())
                {
                    webContent = webClient.DownloadString(uri);
                }
                // Links are resolved to absolute form before the host filter runs, because
                // GetInnerUrls parses each one with the single-argument Uri constructor.
                string[] urls = ParseUrls(webContent, uri);

                if (getInnerUrl)
                {
                    urls = GetInnerUrls(urls, innerHost);
                }

                e.Result = urls;
            }
            finally
            {
                ChangeWorkStatus(false);
            }
        }

        private void BackgroundWorkerRunWorkerCompleted(object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Exception workException = e.Error;
            if (workException == null)
            {
                string[] urls = e.Result as string[];
                // An absent result becomes an empty array, so callers reading Urls after OK need
                // no null check.
                Urls = urls ?? new string[] { };
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else
            {
                string memo = GlobalLangManager.LangManager.GetString("WebUrlForm_HasErrorWhenCompleted");
                MessageBoxHelper.ShowError(this, message: memo, ex: workException);
            }
        }

        private string[] BuildFullUrls(string[] urls, Uri baseUri)
        {
            return Array.ConvertAll(urls, url => {
                Uri uri = new Uri(baseUri, url);
                return uri.AbsoluteUri;
            });
        }

        private void ChangeWorkStatus(bool isRunning)
        {
            // DoWork calls this from the worker thread, so the controls are changed only inside
            // this.Invoke. The host box is left out of the list; its enabled state follows the
            // checkbox alone.
            this.Invoke(() => {
                Array.ForEach(new System.Windows.Forms.Control[] {
                    urlTextBoxX,
                    getInnerUrlCheckBoxX,
                    getButtonX
                },
                ctrl => ctrl.Enabled = !isRunning);

                circularProgress1.IsRunning = isRunning;
            });
        }

        private void GetButtonXClick(object sender, EventArgs e)
        {
            backgroundWorker.RunWorkerAsync();
        }

        private void GetInnerUrlCheckBoxXCheckedChanged(object sender, EventArgs e)
        {
            innerHostTextBoxX.Enabled = getInnerUrlCheckBoxX.Checked;
        }

        /// <summary>
        /// Each link is parsed again only to read its Host, and the original string is what gets
        /// returned.
        /// </summary>
        private string[] GetInnerUrls(IEnumerable<string> urls, string innerHost)
        {
            string[] domainList = new[] {
                innerHost
            };

            string[] result = urls
                .Select(url => new { url, uri = new Uri(url) })
                .Where(e => X.CommLib.Net.Miscellaneous.Url.HostInDomainList(e.uri.Host, domainList, true))
                .Select(e => e.url)
                .ToArray();

            return result;
        }

        private void InitLanguageUi()
        {
            this.TitleText = GlobalLangManager.LangManager.GetString("WebUrlForm_Title");
            webPageLabelX.Text = GlobalLangManager.LangManager.GetString("WebUrlForm_WebPageLable");
            getInnerUrlCheckBoxX.Text = GlobalLangManager.LangManager.GetString("WebUrlForm_GetInnerUrlCheckBox");
            importMemoLabelX.Text = GlobalLangManager.LangManager.GetString("WebUrlForm_ImportMemo");
            getButtonX.Text = GlobalLangManager.LangManager.GetString("WebUrlForm_OkButton");
            cancelButtonX.Text = GlobalLangManager.LangManager.GetString("WebUrlForm_CancelButton");
        }

        private string[] ParseUrls(string webcontent, Uri baseUri)
        {
            // The XPath selects every href attribute on any a element, wherever it sits in the
            // document, and takes its raw value.
            string[] urls = Array.ConvertAll(HtmlDocumentHelper.CopyNodeToArray(HtmlDocumentHelper.CreateNavigator(webcontent).Select("//a/@href")), node => node.Value);
            return BuildFullUrls(urls, baseUri);
        }

        private void UrlTextBoxXTextChanged(object sender, EventArgs e)
        {
            string url = urlTextBoxX.GetControlText();
            // Half-typed or relative text is ignored, and the host box keeps its last value.
            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                return;
            }
            Uri uri = new Uri(url);
            string host = uri.Host;
            if (host.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
            {
                host = host.Substring(4);
            }
            innerHostTextBoxX.Text = host;
        }
    }
}
