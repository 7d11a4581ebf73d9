/*
 * Returns the current user's Downloads known-folder path through the Windows API Code Pack shell
 * wrapper.
 */
namespace X.CommLib.Net.IeWebControls
{


    using Microsoft.WindowsAPICodePack.Shell;


    public static class InternetExplorerDownloadPathGetter
    {
        public static string GetDownloadFolder()
        {
            return KnownFolders.Downloads.Path;
        }
    }
}
