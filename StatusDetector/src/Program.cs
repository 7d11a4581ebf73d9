using System;
using System.Windows.Forms;
using X.CommLib.Ctrl.Langs;

namespace StatusDetector
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // The saved language is applied before any form is made, so every text is read in it.
            LangManager.SetCurrentThreadUICultureInfo(LangManager.GetSavedUICultureInfo());
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
