using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using X.CommLib.Ctrl.Forms;
using X.CommLib.Miscellaneous;

namespace X.CommLib.Ctrl.Langs
{
    /// <summary>
    /// 多语言文本
    /// </summary>
    public class LangManager
    {
        private static readonly LocalInfoStore<string> SavedCulture = new LocalInfoStore<string>(null, "UICulture.json");
        private readonly ResourceManager resourceManager;

        public LangManager(ResourceManager resourceManager)
        {
            this.resourceManager = resourceManager;
        }

        /// <summary>
        /// 读取当前线程界面语言的文本
        /// </summary>
        public string GetString(string name)
        {
            return resourceManager.GetString(name, Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// 获取创建窗体的线程的界面语言
        /// </summary>
        public static CultureInfo GetCurrentFormUICultureInfo(Form form)
        {
            return form.GetControlValue<Form, CultureInfo>(ctrl => Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// 读取保存的界面语言，没有保存时为当前线程的界面语言
        /// </summary>
        public static CultureInfo GetSavedUICultureInfo()
        {
            var name = SavedCulture.ReadData(null);
            return name == null ? Thread.CurrentThread.CurrentUICulture : CultureInfo.GetCultureInfo(name);
        }

        /// <summary>
        /// 保存界面语言，下次启动时生效
        /// </summary>
        public static void SaveUICultureInfo(CultureInfo culture)
        {
            SavedCulture.StoreData(culture.Name);
        }

        public static void SetCurrentThreadUICultureInfo(CultureInfo culture)
        {
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
