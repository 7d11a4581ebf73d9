/*
 * Drives the main form's export buttons after a status check against a local server whose ok,
 * missing and error paths answer 200, 404 and 500. CheckAndExport runs the check, exports once to
 * .csv answering Yes, which opens Explorer with the file selected, and once to .xlsx answering No,
 * then checks both files hold the same rows and the expected URLs. The button decides which rows
 * are written; an unsupported extension is reported and nothing is written.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Exporting the statuses after a check of a local server's 200, 404 and 500 URLs.
    /// </summary>
    public partial class MainFormTests
    {
        [Fact]
        public void ExportAllWritesEveryRowAndYesSelectsTheFileInExplorer()
        {
            // Every row is exported in list order; the 404 row's remark is the WebException
            // message.
            var rows = CheckAndExport("exportButtonX", "导出全部状态", "ok", "missing", "error");
            Assert.Equal(new[] { server.Url("ok"), "200", "OK" }, rows[0]);
            Assert.Equal(new[] { server.Url("missing"), "404", "The remote server returned an error: (404) Not Found." }, rows[1]);
            // Only the URL of the 500 row is compared.
            Assert.Equal(server.Url("error"), rows[2][0]);
        }

        [Fact]
        public void Export4xxWritesOnlyClientErrors()
        {
            var rows = CheckAndExport("export4ButtonX", "导出4xx错误", "missing");
            // Only the 404 row is written.
            Assert.Equal("404", rows.Single()[1]);
        }

        [Fact]
        public void Export5xxWritesOnlyServerErrors()
        {
            var rows = CheckAndExport("export5ButtonX", "导出5xx错误", "error");
            // Only the 500 row is written.
            Assert.Equal("500", rows.Single()[1]);
        }

        [Fact]
        public void ExportToAnotherExtensionIsReportedAndWritesNothing()
        {
            Open(server.Url("ok"));
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // The dialog accepts the .txt name, and the second message reports the unsupported
            // extension.
            var messages = Ui.Answer(() => Ui.Field<Button>(form, "exportButtonX").PerformClick(), file, DialogResult.OK);
            Assert.Equal("导出状态失败：不支持的导出文件格式：.txt", messages[1]);
            Assert.False(File.Exists(file));
        }

        /// <summary>
        /// Checks the URLs of the given paths, exports with the button to a .csv and then to an
        /// .xlsx file (answering Yes to open the folder after the first), and returns the rows
        /// exported, which are the same in both files.
        /// </summary>
        private string[][] CheckAndExport(string button, string defaultName, params string[] paths)
        {
            // All three URLs are checked whatever the button, so the 4xx and 5xx exports must
            // leave out rows of other classes.
            Open(new[] { "ok", "missing", "error" }.Select(server.Url).ToArray());
            Run("startButtonX");
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var explorerLog = Path.Combine(folder, "explorer.log");
            var path = Environment.GetEnvironmentVariable("PATH");
            // A directory is put first on PATH so that starting explorer runs the program found
            // there, which writes its arguments to the file named by the variable set next.
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/explorer")) + ":" + path);
            Environment.SetEnvironmentVariable("EXPLORER_STANDIN_LOG", explorerLog);
            try
            {
                string csv = Path.Combine(folder, "statuses.csv"), xlsx = Path.Combine(folder, "statuses.xlsx");
                var messages = Ui.Answer(() => Ui.Field<Button>(form, button).PerformClick(), csv, DialogResult.Yes);
                Assert.Equal(defaultName, messages[0]);
                Assert.StartsWith("导出完成", messages[1]);
                // The log is polled because it can be written after the export call has returned.
                Ui.WaitFor(() => File.Exists(explorerLog) && File.ReadAllText(explorerLog).Contains(csv));
                // Yes opens Explorer with /select and the exported file's full path.
                Assert.Equal("explorer stand-in: /select," + csv, File.ReadAllText(explorerLog).Trim());
                Ui.Answer(() => Ui.Field<Button>(form, button).PerformClick(), xlsx, DialogResult.No);

                // Each csv line is quoted fields joined by ","; the outer quotes are cut and the
                // line split at those separators.
                var csvRows = File.ReadAllLines(csv).Select(line => line.Substring(1, line.Length - 2).Split(new[] { "\",\"" }, StringSplitOptions.None)).ToArray();
                using (var workbook = new XLWorkbook(xlsx))
                {
                    // Only the first three columns of each used row are read; the first row is the
                    // header.
                    var xlsxRows = workbook.Worksheet(1).RowsUsed().Select(row => Enumerable.Range(1, 3).Select(column => row.Cell(column).GetString()).ToArray()).ToArray();
                    Assert.Equal(new[] { "地址", "状态", "备注" }, xlsxRows[0]);
                    Assert.Equal(csvRows, xlsxRows.Skip(1));
                }
                Assert.Equal(paths.Select(server.Url), csvRows.Select(row => row[0]));
                return csvRows;
            }
            finally
            {
                // PATH is restored before the temp folder and both exported files are deleted.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }
    }
}
