/*
 * Parses HTML text with HtmlAgilityPack and reads values out of it through XPath navigators. Most
 * readers build a fresh HtmlDocument from a string, take its navigator, select one node and return
 * its trimmed value or a caller default, so each call parses the whole page again. The form
 * helpers map input ids or names to their values. The attribute helpers build an XPath from a tag,
 * a key attribute and its value, and quote that value with ToXPathLiteral. RemoveElementsFlags
 * changes HtmlAgilityPack's process-wide element flags, so it affects every document parsed
 * afterwards, not just one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using System.IO;
using HtmlAgilityPack;
using X.CommLib.Office;
using X.CommLib.Miscellaneous;
using X.CommLib.Net;

namespace X.CommLib.Net.Miscellaneous
{
    public static class HtmlDocumentHelper
    {
        #region Test
        static void Test()
        {
        }
        #endregion

        /// <summary>
        /// 将网页链接元素拷贝至数组中
        /// </summary>
        /// <param name="linkNodes">网页链接元素</param>
        /// <returns>网页链接元素数组</returns>
        /// <remarks>这样可以对结果进行索引 和修改</remarks>
        public static XPathNavigator[] CopyNodeToArray(XPathNodeIterator linkNodes)
        {

            // Count sizes the list up front; gathering the nodes into an array lets callers index
            // and change the result, which an iterator does not allow.
            List<XPathNavigator> linkNodeList =
    new List<XPathNavigator>(linkNodes.Count);

            foreach (XPathNavigator node in linkNodes)
            {
                linkNodeList.Add(node);
            }

            return linkNodeList.ToArray();
        }


        public static HtmlDocument CreateHtmlDocument(string content)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(content);
            return doc;
        }

        public static XPathNavigator CreateNavigator(string content)
        {
            return CreateHtmlDocument(content).CreateNavigator();
        }
        public static XPathNavigator CreateNavigatorFromFile(string filePath, Encoding encoding = null)
        {
            // With no encoding given the file is read with Encoding.Default, so a file saved in
            // another encoding must have its encoding passed in.
            encoding = encoding ?? Encoding.Default;
            return CreateNavigator(File.ReadAllText(filePath, encoding));
        }

        public static string GenerateRegexBalancedConstructsRule(string begin, string end)
        {
            // Builds a .NET balancing-group pattern: each begin pushes an Open capture, each end
            // pops one, and (?(Open)(?!)) fails the match if any capture is still open. For begin
            // "<" and end ">" it matches "<a<b>c>" as a whole. The two strings go raw into both
            // the pattern and its character classes, so they should be single characters, and
            // regex metacharacters must be escaped by the caller.
            return string.Format(@"{0}[^{0}{1}]*(((?'Open'{0})[^{0}{1}]*)+((?'-Open'{1})[^{0}{1}]*)+)*(?(Open)(?!)){1}", begin, end);
        }


        public static string GetValueByXPath(string webContent, string xpath)
        {
            var nav = HtmlDocumentHelper.CreateNavigator(webContent);
            var node = nav.SelectSingleNode(xpath);
            // Returns null when nothing matches; unlike GetNodeValue, the value is not trimmed.
            if (node != null)
            {
                return node.Value;
            }
            return null;
        }

        /// <summary>
        /// FORM下的input字段 都可抓取下来
        /// </summary>
        /// <param name="formNode"></param>
        /// <returns></returns>
        /// <remarks>不做复杂 form下再搜索form的操作</remarks>
        public static IDictionary<string, string> GetFormInputValues(XPathNavigator formNode)
        {

            if (formNode == null)
            {
                throw new ArgumentNullException("formNode", Properties.Resources.HtmlDocumentHelper_GetFormInputValues_InvalidFormNode);
            }

            //1.input

            Dictionary<string, string> inputValues = new Dictionary<string, string>();

            // The relative .//input path takes every input below the form at any depth.
            var inputNodes = formNode.Select(".//input");
            foreach (XPathNavigator inputNode in inputNodes)
            {

                // The id is preferred as the key, and name is used only when id is missing or
                // empty; inputs that have neither are skipped.
                var key = inputNode.GetAttribute(@"id", string.Empty);
                if (string.IsNullOrEmpty(key))
                {
                    key = inputNode.GetAttribute(@"name", string.Empty);
                }


                if (!string.IsNullOrEmpty(key))
                {
                    var type = inputNode.GetAttribute(@"type", string.Empty);
                    // Inputs whose type the Same check matches against submit are not collected.
                    if (!type.Same(@"submit", true))
                    {
                        var value = inputNode.GetAttribute(@"value", string.Empty);
                        // Inputs that share a key, such as radio buttons with the same name,
                        // keep the value of the last one.
                        inputValues[key] = value;
                    }
                }
            }

            return inputValues;
        }


        public static IDictionary<string, string> GetFormInputValues(string webContent, string formId = @"")
        {
            //去掉form的限制 内部可能还有form标签出现 会导致选错的情况 比如WEBeye
            RemoveElementsFlags(@"form");
            // With no formId the first form in the page is used; otherwise the id is quoted so
            // that ids containing quotes still give valid XPath.
            var xpath = string.IsNullOrEmpty(formId) ? @"//form" : string.Format(@"//form[@id={0}]", ToXPathLiteral(formId));
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(webContent);

            XPathNavigator nav = doc.CreateNavigator();
            if (nav == null)
            {
                return new Dictionary<string, string>();
            }
            // If no form matches, form is null and the overload above throws
            // ArgumentNullException.
            var form = nav.SelectSingleNode(xpath);
            return GetFormInputValues(form);
        }

        public static string GetHtmlDocumentString(HtmlDocument document)
        {
            using (StringWriter textWriter = new StringWriter())
            {
                // Serializes the document, as currently held in memory, back to HTML text.
                document.Save(textWriter);
                textWriter.Flush();
                return textWriter.ToString();
            }
        }

        public static string GetNodeValue(XPathNavigator navigator, string xpath, string defaultValue = @"")
        {
            var node = navigator.SelectSingleNode(xpath);
            if (node != null)
            {
                return node.Value.Trim();
            }
            return defaultValue;
        }
        public static string GetNodeValue(string webcontent, string xpath, string defaultValue = @"")
        {
            var navigator = CreateNavigator(webcontent);

            var node = navigator.SelectSingleNode(xpath);
            if (node != null)
            {
                return node.Value.Trim();
            }
            return defaultValue;
        }
        public static T GetNodeValue<T>(XPathNavigator navigator, string xpath, T defaultValue = default(T))
        {
            // A null default is passed so that a missing node can be told apart from an empty one;
            // only a found value reaches Convert.
            string result = GetNodeValue(navigator, xpath, null);
            if (result != null)
            {
                return ObjectDetailOutput.Convert<T>(result, defaultValue);
            }
            return defaultValue;
        }

        public static void RemoveElementsFlags(params string[] flags)
        {
            foreach (var flag in flags)
            {
                // The ContainsKey check makes a flag that is not present a no-op.
                if (HtmlAgilityPack.HtmlNode.ElementsFlags.ContainsKey(flag))
                {
                    HtmlAgilityPack.HtmlNode.ElementsFlags.Remove(flag);
                }
            }
        }

        /// <summary>
        /// 在文件中查找对应的属性值  不推荐使用 因为名称可能重复
        /// </summary>
        /// <param name="webContent"></param>
        /// <param name="keyAttribute"></param>
        /// <param name="valueAttribute"></param>
        /// <param name="keyAttributeValue"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool TryParseInputValueByAttribute(string webContent, string keyAttribute, string valueAttribute, string keyAttributeValue, out string value)
        {

            return TryParseNodeValueByAttribute(webContent, keyAttribute, valueAttribute, keyAttributeValue, @"input", out value);
        }
        public static bool TryParseNodeValueByAttribute(string webContent, string keyAttribute, string valueAttribute, string keyAttributeValue, string tagName, out string value)
        {
            // All four parts go into the XPath, so a null or empty one throws ArgumentException
            // even from this Try method; tagName and the two attribute names are inserted
            // unquoted.
            string[] keys = { keyAttribute, valueAttribute, keyAttributeValue, tagName };
            Array.ForEach(keys, param =>
            {
                if (string.IsNullOrEmpty(param))
                {
                    throw new ArgumentException(Properties.Resources.HtmlDocumentHelper_TryParseInputValueByAttribute_KeyArgumentIsNull);
                }
            });

            // For tagName input, keyAttribute name, keyAttributeValue user and valueAttribute
            // value this gives //input[@name='user']/@value.
            var xpath = string.Format(@"//{0}[@{1}={2}]/@{3}", tagName, keyAttribute, ToXPathLiteral(keyAttributeValue), valueAttribute);
            value = GetNodeValue(webContent, xpath, null);
            // A matched attribute with an empty value yields "" and true; only a missing node
            // gives false.
            return value != null;
        }
        public static string ParseNodeValueByAttribute(string webContent, string keyAttribute, string valueAttribute, string keyAttributeValue, string tagName, string defaultValue = null)
        {
            string result;
            if (!HtmlDocumentHelper.TryParseNodeValueByAttribute(webContent, keyAttribute, valueAttribute, keyAttributeValue, tagName, out result))
            {
                return defaultValue;
            }
            return result;
        }

        public static bool TryParseInputValueByName(string webContent, string name, out string value)
        {

            return TryParseInputValueByAttribute(webContent, @"name", @"value", name, out value);
        }

        public static string ParseInputValueByName(string webContent, string name, string defaultValue = null)
        {
            string result;
            if (!TryParseInputValueByName(webContent, name, out result))
            {
                return defaultValue;
            }
            return result;
        }
        public static bool TryParseInputValueById(string webContent, string id, out string value)
        {

            return TryParseInputValueByAttribute(webContent, @"id", @"value", id, out value);
        }

        private static string ToXPathLiteral(string value)
        {
            // Picks a quoting that XPath 1.0 accepts, since it has no escape for quotes: single
            // quotes if the value has none, double quotes if it has no double quote, and concat
            // otherwise. For a'b"c the last branch gives concat('a',"'",'b"c').
            if (value.IndexOf('\'') < 0)
            {
                return "'" + value + "'";
            }
            if (value.IndexOf('"') < 0)
            {
                return "\"" + value + "\"";
            }
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

    }
}
