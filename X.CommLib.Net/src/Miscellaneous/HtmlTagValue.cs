/*
 * Parses one HTML element string with regular expressions into its element name, a
 * case-insensitive map of quoted attributes and the text up to the next tag. ParseHtmlTag, called
 * by the string constructor or directly, clears the map and then fills Tag, the attributes and
 * Text in that order. The indexer, Properties and ToString only read what the last parse stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace X.CommLib.Net.Miscellaneous
{
    public class HtmlTagValue
    {
        #region Private
        /// <summary>
        /// Keys compare ordinally ignoring case, so "HREF" and "href" are one attribute and the
        /// indexer finds either spelling.
        /// </summary>
        readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        #endregion
        public HtmlTagValue()
        {
        }
        public HtmlTagValue(string tag)
        {
            ParseHtmlTag(tag);
        }
        public string Tag
        {
            get;
            private set;
        }
        public string[] Properties
        {
            get
            {
                string[] properties = new string[_values.Count];
                _values.Keys.CopyTo(properties, 0);
                return properties;
            }
        }
        public string this[string key]
        {
            get
            {
                // A missing attribute yields null instead of the dictionary's
                // KeyNotFoundException.
                if (!_values.ContainsKey(key))
                {
                    return null;
                }
                return _values[key];
            }
        }
        public string Text
        {
            get;
            private set;
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("Tag:{0}", Tag));
            sb.AppendLine("Attributes:");
            foreach (var kv in _values)
            {
                sb.AppendLine(string.Format("{0} # {1}", kv.Key, kv.Value));
            }
            sb.AppendLine(string.Format("Text:{0}", Text));
            return sb.ToString();
        }
        public void ParseHtmlTag(string tag)
        {
            // Clearing first keeps attributes from an earlier parse out of the result; if no
            // element name is found, the exception leaves the map empty while Tag and Text keep
            // their earlier values.
            _values.Clear();
            ParseHtmlTagFlag(tag);
            ParseHtmlTagAttribs(tag);
            ParseHtmlTagText(tag);
        }
        void ParseHtmlTagText(string tag)
        {
            this.Text = string.Empty;
            // Lazy match from the first '>' to the next '<', across line breaks: "<a
            // href='x'>Hi</a>" gives "Hi"; with no later '<' Text stays empty.
            var match = Regex.Match(tag, ">(?<text>.*?)<", RegexOptions.Singleline);
            var group = match.Groups["text"];
            if (!group.Success)
            {
                return;
            }
            this.Text = group.Value;
        }
        void ParseHtmlTagFlag(string tag)
        {
            var match = Regex.Match(tag, @"<(?<tag>\w+)");
            var group = match.Groups["tag"];
            if (!group.Success)
            {
                throw new ApplicationException(global::X.CommLib.Net.Properties.Resources.HtmlTagValue_ParseHtmlTagFlag_CantParseTag);
            }
            this.Tag = group.Value;
        }
        void ParseHtmlTagAttribs(string tag)
        {
            // The backreference ends the value at the same kind of quote that opened it, so
            // title="it's" yields it's; unquoted values don't match and are left out.
            string pattern = "(?<key>\\S+)=(?<flag>('|\"))(?<val>.*?)\\k<flag>";
            var match = Regex.Match(tag, pattern);

            while (match.Success)
            {
                string key = match.Groups["key"].Value;
                string val = match.Groups["val"].Value;
                if (!string.IsNullOrEmpty(key))
                {
                    // When an attribute repeats, the last occurrence wins.
                    if (_values.ContainsKey(key))
                    {
                        _values[key] = val;
                    }
                    else
                    {
                        _values.Add(key, val);
                    }
                    match = match.NextMatch();
                }
            }
        }
    }
}
