/*
 * Exception for HTML parsing failures that can carry the HTML involved in HtmlContent, with the
 * usual constructor set plus a protected one for runtime serialization.
 */
using System;
using System.Runtime.Serialization;

namespace X.CommLib.Net.Miscellaneous
{
    [Serializable]
    public class ParseHtmlException : Exception
    {
        public ParseHtmlException()
        {
        }
        public ParseHtmlException(string message) : base(message)
        {
        }
        public ParseHtmlException(string message, Exception inner) : base(message, inner)
        {
        }
        /// <summary>
        /// Inner defaults to null, so a message and the content alone are enough.
        /// </summary>
        public ParseHtmlException(string message, string content, Exception inner = null) : base(message, inner)
        {
            HtmlContent = content;
        }
        protected ParseHtmlException(
          SerializationInfo info,
          StreamingContext context) : base(info, context)
        {
        }
        public string HtmlContent { get; set; }
    }
}
