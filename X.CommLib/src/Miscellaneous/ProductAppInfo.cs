/*
 * Reads the file version and title attributes of the program's entry assembly, or of the executing
 * assembly when there is none; each property gives null when its attribute is absent.
 */
using System.Reflection;

namespace X.CommLib.Miscellaneous
{
    /// <summary>
    /// 当前程序的产品信息
    /// </summary>
    public class ProductAppInfo
    {
        private readonly Assembly program = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();

        /// <summary>
        /// 文件版本
        /// </summary>
        public string FileVersion => program.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version;

        /// <summary>
        /// 程序标题
        /// </summary>
        public string AssemblyTitle => program.GetCustomAttribute<AssemblyTitleAttribute>()?.Title;
    }
}
