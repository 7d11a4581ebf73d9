/*
 * Checks IeWebHelper's closing of iexplore processes, its depth-first search of HTML elements by
 * class name, and the download folder getter. The process test starts two programs named iexplore
 * and passes one as kept; the element test builds a small HTMLElement tree.
 */
using System;
using System.Diagnostics;
using System.IO;
using mshtml;
using X.CommLib.Net.IeWebControls;
using Xunit;

namespace Tests
{
    public class IeWebHelperTests
    {
        [Fact]
        public void CloseIeProcessEndsIexploreButSparesTheKeptOne()
        {
            // A copy of sleep named iexplore gives processes of that name on this machine.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var iexplore = Path.Combine(folder, "iexplore");
            File.Copy("/bin/sleep", iexplore);
            // Both run for 60 seconds, long enough to outlast the asserts unless something ends
            // them.
            Process kept = Process.Start(iexplore, "60"), closed = Process.Start(iexplore, "60");
            try
            {
                IeWebHelper.CloseIeProcess(new[] { kept });
                // The process not in the kept list must exit within five seconds while the kept
                // one still runs.
                Assert.True(closed.WaitForExit(5000));
                Assert.False(kept.HasExited);
            }
            finally
            {
                // The kept process and the temp folder are removed even when an assert fails.
                kept.Kill();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FindHtmlElementChildrenByClassNameSearchesDepthFirst()
        {
            var deep = new HTMLElement("item");
            var later = new HTMLElement("item");
            var root = new HTMLElement("root", new HTMLElement("list", new HTMLElement("other"), deep), later);
            // Class names match case-insensitively, and depth-first order finds the item inside
            // list before the later sibling item.
            Assert.Same(deep, IeWebHelper.FindHtmlElementChildrenByClassName(root, "ITEM"));
            Assert.Null(IeWebHelper.FindHtmlElementChildrenByClassName(root, "none"));
            // Only the two direct children of root are returned, not deeper descendants.
            Assert.Equal(2, IeWebHelper.HtmlElementChildren(root).Length);
        }

        [Fact]
        public void DownloadFolderIsTheUsersDownloads()
        {
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads"), InternetExplorerDownloadPathGetter.GetDownloadFolder());
        }
    }
}
