namespace StatusDetector.Properties
{
    /// <summary>
    /// 强类型资源类，对应 Resources.resx
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("StatusDetector.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap log16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("log16"); }
        }

        internal static global::System.Drawing.Bitmap play16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("play16"); }
        }

        internal static global::System.Drawing.Bitmap stop16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("stop16"); }
        }
    }
}
