namespace X.CommLib.Net.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("X.CommLib.Net.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string HtmlDocumentHelper_GetFormInputValues_InvalidFormNode
        {
            get { return ResourceManager.GetString("HtmlDocumentHelper_GetFormInputValues_InvalidFormNode"); }
        }

        internal static string HtmlDocumentHelper_TryParseInputValueByAttribute_KeyArgumentIsNull
        {
            get { return ResourceManager.GetString("HtmlDocumentHelper_TryParseInputValueByAttribute_KeyArgumentIsNull"); }
        }

        internal static string HtmlTagValue_ParseHtmlTagFlag_CantParseTag
        {
            get { return ResourceManager.GetString("HtmlTagValue_ParseHtmlTagFlag_CantParseTag"); }
        }

        internal static string JsonHelper_ReadJobjectToken_PropertyNotFound
        {
            get { return ResourceManager.GetString("JsonHelper_ReadJobjectToken_PropertyNotFound"); }
        }

        internal static string AutoUpdate_TrialModel
        {
            get { return ResourceManager.GetString("AutoUpdate_TrialModel"); }
        }

        internal static string AutoUpdate_NewVersion
        {
            get { return ResourceManager.GetString("AutoUpdate_NewVersion"); }
        }

        internal static string AutoUpdate_OpenDownloadPage
        {
            get { return ResourceManager.GetString("AutoUpdate_OpenDownloadPage"); }
        }

        internal static string AutoUpdate_UpToDate
        {
            get { return ResourceManager.GetString("AutoUpdate_UpToDate"); }
        }

        internal static string AutoUpdate_Error
        {
            get { return ResourceManager.GetString("AutoUpdate_Error"); }
        }
    }
}
