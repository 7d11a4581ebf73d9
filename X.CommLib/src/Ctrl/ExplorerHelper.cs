using System.Diagnostics;

namespace X.CommLib.Ctrl
{
    /// <summary>
    /// 资源管理器
    /// </summary>
    public static class ExplorerHelper
    {
        /// <summary>
        /// 打开资源管理器并选中指定文件
        /// </summary>
        public static void SelectPath(string path)
        {
            Process.Start("explorer.exe", string.Format("/select,\"{0}\"", path));
        }
    }
}
