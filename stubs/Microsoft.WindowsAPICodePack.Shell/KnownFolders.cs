// Stand-in for the Windows API Code Pack's shell known folders, which are not served here: the
// Downloads folder of this machine's user ($XDG_DOWNLOAD_DIR, else ~/Downloads).
using System;
using System.IO;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public static class KnownFolders
    {
        public static KnownFolder Downloads => new KnownFolder(Environment.GetEnvironmentVariable("XDG_DOWNLOAD_DIR")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads"));
    }

    public class KnownFolder
    {
        public KnownFolder(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
