/*
 * Covers the main form's URL list: importing from a text file or from a web page's links, the
 * page-URL dialog, domain matching, deleting, selecting and filtering rows, and the row menu. Rows
 * reads the URL column, and list changes are checked against urllist.txt as well, since the form
 * saves to it. Work fills in and submits the web-page dialog, and Raise calls the list's protected
 * On* methods by reflection to imitate key and mouse input.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using StatusDetector;
using X.CommLib.Net.Miscellaneous;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Importing URLs, editing the list and the row menu.
    /// </summary>
    public partial class MainFormTests
    {
        /// <summary>
        /// The URL is in the second column; the first holds the status.
        /// </summary>
        private string[] Rows => List.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray();

        [Fact]
        public void ImportFromTextFileMergesIntoTheListAndTheSavedFile()
        {
            var file = Path.GetTempFileName();
            // The blank line is skipped and the case-different copy of a listed URL is not added
            // again.
            File.WriteAllLines(file, new[] { "http://b.test/", "", "HTTP://A.TEST/", "http://c.test/" });
            try
            {
                Open("http://a.test/");
                var import = Ui.Field<Button>(form, "importButtonX");
                import.PerformClick();
                // Import opens a drop-down menu; the file dialog comes from its text-file item.
                Assert.True(Ui.Field<ToolStripMenuItem>(form, "rightMenuButtonItem").DropDown.Visible);
                Ui.Answer(() => Ui.Field<ToolStripItem>(form, "importFromTextButtonX").PerformClick(), file);
                Assert.Equal(new[] { "http://a.test/", "http://b.test/", "http://c.test/" }, Rows);
                Assert.Equal(Rows, File.ReadAllLines(urlListFile));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ImportFromWebPageTakesItsLinksReportingEachMistake()
        {
            var page = "http://localhost:" + server.Port + "/page";
            // The links are root-relative, relative, on a subdomain, on another host, and on a
            // host that only ends with localhost.
            server.Page = "<a href='/a'>a</a><a href='b?x=1'>b</a><a href='http://sub.localhost:" + server.Port + "/c'>c</a>"
                + "<a href='http://other.test/d'>d</a><a href='http://notlocalhost/e'>e</a>";
            Open("http://a.test/");
            // A dialog closed after an error is disposed; left to the finalizer, it would be laid out
            // again after its fonts are gone, which ends the program.
            var disposed = 0;
            // Ten empty submissions each bring an error that is answered, then the dialog is
            // closed; a forced collection then finds all ten disposed.
            for (var round = 0; round < 10; round++)
            {
                Ui.Answer(() => Ui.Field<ToolStripItem>(form, "importFromWebPageButtonX").PerformClick(),
                    Work(string.Empty, false, null), DialogResult.OK, (Action<Form>)(dialog =>
                    {
                        dialog.Disposed += (sender, e) => disposed++;
                        dialog.Close();
                    }));
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Equal(10, disposed);
            // The dialog stays open after each error: a bad URL, a server that never answers and
            // an empty domain, then a valid run limited to localhost.
            var messages = Ui.Answer(() => Ui.Field<ToolStripItem>(form, "importFromWebPageButtonX").PerformClick(),
                Work("not a url", false, null), DialogResult.OK,
                Work(TestServer.Unanswered, false, null), DialogResult.OK,
                Work(page, true, string.Empty), DialogResult.OK,
                Work(page, true, "localhost"));
            // The last run shows no message, so three in all.
            Assert.Equal(3, messages.Count);
            Assert.Equal("获取页面链接失败" + Environment.NewLine + Environment.NewLine + "网址格式不正确", messages[0]);
            Assert.StartsWith("获取页面链接失败", messages[1]);
            Assert.EndsWith("请输入域名", messages[2]);
            // Links are made absolute; other.test and notlocalhost fall outside localhost and are
            // left out, while sub.localhost is kept.
            var links = new[] { "http://localhost:" + server.Port + "/a", "http://localhost:" + server.Port + "/b?x=1", "http://sub.localhost:" + server.Port + "/c" };
            Assert.Equal(new[] { "http://a.test/" }.Concat(links), Rows);
            Assert.Equal(Rows, File.ReadAllLines(urlListFile));
        }

        [Fact]
        public void TypingAPageUrlFillsItsDomainWithoutWww()
        {
            using (var dialog = new WebUrlForm())
            {
                Ui.Field<TextBox>(dialog, "urlTextBoxX").Text = "http://www.Example.test/list";
                // The domain is lowercased with www removed; a URL that cannot be parsed leaves
                // the last domain in place.
                Assert.Equal("example.test", Ui.Field<TextBox>(dialog, "innerHostTextBoxX").Text);
                Ui.Field<TextBox>(dialog, "urlTextBoxX").Text = "http:/";
                Assert.Equal("example.test", Ui.Field<TextBox>(dialog, "innerHostTextBoxX").Text);
            }
        }

        [Fact]
        public void HostInDomainListMatchesTheDomainAndHostsUnderIt()
        {
            var domains = new[] { "abc.com", "x.org" };
            // Matching ignores case, and the third argument lets hosts under a listed domain
            // match.
            Assert.True(Url.HostInDomainList("ABC.com", domains, true));
            Assert.True(Url.HostInDomainList("www.abc.com", domains, true));
            Assert.False(Url.HostInDomainList("www.abc.com", domains, false));
            // Only whole labels match: notabc.com and abc.com.cn are rejected.
            Assert.False(Url.HostInDomainList("notabc.com", domains, true));
            Assert.False(Url.HostInDomainList("abc.com.cn", domains, true));
        }

        [Fact]
        public void DeleteSelectAndFilterEditTheListAndTheSavedFile()
        {
            Open("http://a.test/", "http://b.test/", "http://c.test/", "http://d.test/");
            // Ctrl+A selects every row; inverting the selection then clears them all.
            KeyDown(Keys.Control | Keys.A);
            Assert.Equal(4, List.SelectedItems.Count);
            Ui.Field<ToolStripItem>(form, "invertSelectionButtonItem").PerformClick();
            Assert.Empty(List.SelectedItems);

            List.Items[0].Selected = true;
            List.Items[2].Selected = true;
            Ui.Field<Button>(form, "deleteSelectItemButtonX").PerformClick();
            Assert.Equal(new[] { "http://b.test/", "http://d.test/" }, Rows);
            List.Items[0].Selected = true;
            // The Delete key also removes the selected rows, and the saved file follows.
            KeyDown(Keys.Delete);
            Assert.Equal(new[] { "http://d.test/" }, File.ReadAllLines(urlListFile));

            var filter = Ui.Field<TextBox>(form, "filterTextBoxX");
            // The filter matches the URL case-insensitively and hides rows that do not contain it.
            filter.Text = "B.TEST";
            Assert.Empty(Rows);
            filter.Text = "D.TEST";
            Assert.Equal(new[] { "http://d.test/" }, Rows);
            filter.Text = string.Empty;

            form.Dispose();
            // Reopening from the saved file gives the same list; Clean then empties both list and
            // file.
            Open(File.ReadAllLines(urlListFile));
            Assert.Equal(new[] { "http://d.test/" }, Rows);
            Ui.Field<Button>(form, "cleanButtonX").PerformClick();
            Assert.Empty(Rows);
            Assert.Empty(File.ReadAllLines(urlListFile));
        }

        [Fact]
        public void RowMenuCopiesTheClickedRowsUrlAndDetails()
        {
            Open("http://a.test/", "http://b.test/");
            var row = List.Items[1];
            // The cursor is placed over the second row as well as the event coordinates.
            Cursor.Position = List.PointToScreen(new Point(row.Bounds.Left + 60, row.Bounds.Top + row.Bounds.Height / 2));
            var rightClick = new MouseEventArgs(MouseButtons.Right, 1, row.Bounds.Left + 60, row.Bounds.Top + 2, 0);
            Raise(List, "OnMouseClick", rightClick);
            Raise(List, "OnMouseUp", rightClick);
            Assert.True(Ui.Field<ToolStripMenuItem>(form, "listViewRightMenuButtonItem").DropDown.Visible);

            Ui.Field<ToolStripItem>(form, "copyUrlButtonItem").PerformClick();
            Assert.Equal("http://b.test/", Clipboard.GetText());
            Ui.Field<ToolStripItem>(form, "copyStatusButtonItem").PerformClick();
            // Copy status copies the row's tooltip, which for an unchecked row says it has not
            // been checked yet.
            Assert.Equal(row.ToolTipText, Clipboard.GetText());
            Assert.Contains("说明：尚未检测", row.ToolTipText);
        }

        private static Action<Form> Work(string url, bool inner, string host)
        {
            return dialog =>
            {
                Ui.Field<TextBox>(dialog, "urlTextBoxX").Text = url;
                Ui.Field<CheckBox>(dialog, "getInnerUrlCheckBoxX").Checked = inner;
                // A null host leaves the domain box as the URL filled it.
                if (host != null)
                {
                    Ui.Field<TextBox>(dialog, "innerHostTextBoxX").Text = host;
                }
                Ui.Field<Button>(dialog, "getButtonX").PerformClick();
            };
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // The protected On* method is invoked by reflection, as if the event came from real
            // input.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        private void KeyDown(Keys keys)
        {
            Raise(List, "OnKeyDown", new KeyEventArgs(keys));
        }
    }
}
