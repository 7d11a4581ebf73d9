using System;
using System.Drawing;
using System.Windows.Forms;
using X.CommLib.Threader;

namespace X.CommLib.Ctrl.Logs
{
    /// <summary>
    /// 停靠在主窗体右侧的日志窗口
    /// </summary>
    public class LogFromAttacher
    {
        private readonly Form owner;
        private readonly Form logForm;
        private readonly ListBox logListBox = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true, IntegralHeight = false };

        /// <param name="title">日志窗口标题，为 null 时使用主窗体标题</param>
        /// <param name="owner">主窗体</param>
        public LogFromAttacher(string title, Form owner)
        {
            this.owner = owner;
            logForm = new Form
            {
                Text = title ?? owner.Text,
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                Width = 420
            };
            logForm.Controls.Add(logListBox);
            // Closing the window only hides it, so Trigger can show it again.
            logForm.FormClosing += (sender, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    logForm.Hide();
                }
            };
            owner.Move += (sender, e) => KeepBesideOwner();
            owner.Resize += (sender, e) => KeepBesideOwner();
            // The handle is made now, on the owner's thread, so AddLogs can post lines to it from
            // any thread.
            GC.KeepAlive(logListBox.Handle);
        }

        /// <summary>
        /// 添加一行日志，可在任意线程调用
        /// </summary>
        public void AddLogs(object sender, LoggingEventArgs e)
        {
            var line = string.Format("{0:HH:mm:ss} {1}", DateTime.Now, e.Message);
            if (e.Error != null && !line.Contains(e.Error.Message))
            {
                line += " " + e.Error.Message;
            }
            logListBox.BeginInvoke(new MethodInvoker(() =>
            {
                logListBox.Items.Add(line);
                logListBox.TopIndex = logListBox.Items.Count - 1;
            }));
        }

        /// <summary>
        /// 显示或隐藏日志窗口
        /// </summary>
        public void Trigger()
        {
            if (logForm.Visible)
            {
                logForm.Hide();
                return;
            }
            KeepBesideOwner();
            logForm.Show(owner);
        }

        private void KeepBesideOwner()
        {
            logForm.Bounds = new Rectangle(owner.Right, owner.Top, logForm.Width, owner.Height);
        }
    }
}
