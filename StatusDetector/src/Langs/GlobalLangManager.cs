using System.Resources;
using X.CommLib.Ctrl.Langs;

namespace StatusDetector.Langs
{
    /// <summary>
    /// 程序的多语言文本（Langs/Strings.resx，英文在 Strings.en.resx）
    /// </summary>
    internal static class GlobalLangManager
    {
        /// <summary>
        /// The base name must match the embedded resource's full name, or every lookup fails.
        /// </summary>
        public static LangManager LangManager { get; } = new LangManager(new ResourceManager("StatusDetector.Langs.Strings", typeof(GlobalLangManager).Assembly));
    }
}
