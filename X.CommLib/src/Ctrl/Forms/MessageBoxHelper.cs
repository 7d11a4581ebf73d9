using System;
using System.Windows.Forms;

namespace X.CommLib.Ctrl.Forms
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class MessageBoxHelper
    {
        public static void ShowError(string message, Exception ex)
        {
            ShowError(null, message, null, ex);
        }

        /// <summary>
        /// 显示错误；异常信息不在 message 中时附在其后
        /// </summary>
        public static void ShowError(IWin32Window owner, string message, string title = null, Exception ex = null)
        {
            if (ex != null && !message.Contains(ex.Message))
            {
                message = string.Format("{0}{1}{1}{2}", message, Environment.NewLine, ex.Message);
            }
            MessageBox.Show(owner, message, title ?? Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInfo(IWin32Window owner, string message)
        {
            MessageBox.Show(owner, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
