/*
 * Checks the HTML, JSON, JavaScript-time and dial-up helpers against small inline inputs.
 * HtmlDocumentHelper reads one login page, Page, for XPath values, form inputs and input values by
 * name or id, and its error paths are checked by exception type and message text. The remaining
 * tests cover a balanced-constructs regex rule, HtmlTagValue's tag parsing, JsonHelper's dotted
 * paths, JsCodeHelper's millisecond times and RasConnectionParams.ToString.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using X.CommLib.Net.Miscellaneous;
using X.CommLib.Net.RasManagement;
using Xunit;

namespace Tests
{
    public class HtmlJsonTests
    {
        /// <summary>
        /// The form holds a text input with both id and name, a password with no value, a submit
        /// button and a value with an encoded quote.
        /// </summary>
        private const string Page = "<html><body><h1> Title </h1>"
            + "<form id='login'><input id='user' name='u' value='ann'><input name='pass' type='password'>"
            + "<input type='submit' name='go' value='Go'><input name='ref' value='a&quot;b'></form></body></html>";

        [Fact]
        public void HtmlDocumentHelperReadsValuesAndFormInputs()
        {
            // GetValueByXPath returns the text untrimmed, GetNodeValue trims it, and a path with
            // no node gives null.
            Assert.Equal(" Title ", HtmlDocumentHelper.GetValueByXPath(Page, "//h1"));
            Assert.Equal("Title", HtmlDocumentHelper.GetNodeValue(Page, "//h1"));
            Assert.Null(HtmlDocumentHelper.GetValueByXPath(Page, "//h2"));
            // The typed overload returns the node text as the default's type, here int 42 against
            // a default of 0.
            Assert.Equal(42, HtmlDocumentHelper.GetNodeValue(HtmlDocumentHelper.CreateNavigator("<b>42</b>"), "//b", 0));

            var inputs = HtmlDocumentHelper.GetFormInputValues(Page, "login");
            // Keys are the id where one is set and the name otherwise, in document order; the
            // submit input is left out.
            Assert.Equal(new[] { "user", "pass", "ref" }, inputs.Keys);
            Assert.Equal("ann", inputs["user"]);
            // Radio buttons share their name: the form is still read, the later value kept.
            var radios = HtmlDocumentHelper.GetFormInputValues("<form><input type='radio' name='r' value='1'><input type='radio' name='r' value='2'></form>");
            Assert.Equal("2", radios["r"]);

            Assert.Equal("ann", HtmlDocumentHelper.ParseInputValueByName(Page, "u"));
            // A name with no input returns the default passed in.
            Assert.Equal("none", HtmlDocumentHelper.ParseInputValueByName(Page, "missing", "none"));
            string value;
            Assert.True(HtmlDocumentHelper.TryParseInputValueById(Page, "user", out value));
            Assert.Equal("ann", value);
        }

        [Fact]
        public void HtmlDocumentHelperErrorPaths()
        {
            var noForm = Assert.Throws<ArgumentNullException>(() => HtmlDocumentHelper.GetFormInputValues("<p>no form</p>"));
            // With no form in the page the helper throws ArgumentNullException, and its message
            // starts with the Chinese text checked here.
            Assert.StartsWith("没有找到 form 节点", noForm.Message);
            string value;
            var emptyKey = Assert.Throws<ArgumentException>(() => HtmlDocumentHelper.TryParseInputValueByAttribute(Page, "", "value", "u", out value));
            Assert.Equal("查找参数不能为空", emptyKey.Message);
        }

        [Fact]
        public void BalancedConstructsRuleMatchesNestedPairs()
        {
            var rule = HtmlDocumentHelper.GenerateRegexBalancedConstructsRule("<", ">");
            // The rule takes nested pairs as one match: in x<a<b>c>y it gives <a<b>c>, and where
            // the outer < is never closed only the inner <b> balances.
            Assert.Equal("<a<b>c>", Regex.Match("x<a<b>c>y", rule).Value);
            Assert.Equal("<b>", Regex.Match("<a<b>", rule).Value);
        }

        [Fact]
        public void HtmlTagValueParsesTagAttributesAndText()
        {
            // Attribute names match case-insensitively, so HREF is read as href; id appears twice
            // and the later value 2 wins; Text is only the text before the first child tag.
            var tag = new HtmlTagValue("<a HREF='/x' class=\"big\" id='1' ID='2'>Go<b>!</b></a>");
            Assert.Equal("a", tag.Tag);
            Assert.Equal("Go", tag.Text);
            Assert.Equal("/x", tag["href"]);
            Assert.Equal("2", tag["id"]);
            Assert.Null(tag["title"]);

            // ParseHtmlTag on text holding no tag throws ApplicationException.
            var error = Assert.Throws<ApplicationException>(() => tag.ParseHtmlTag("no tag here"));
            Assert.Equal("无法解析出标签名称", error.Message);
        }

        [Fact]
        public void JsonHelperReadsByPathAndNamesTheMissingPart()
        {
            const string json = "{\"user\":{\"name\":\"ann\",\"tags\":[\"a\",\"b\"]}}";
            Assert.Equal("ann", JsonHelper.ReadJobjectValue<string>(json, "user.name"));
            Assert.Equal(new[] { "a", "b" }, JsonHelper.ReadJobjectValues<string>(json, "user.tags"));
            // The message names the path only up to the first missing part, user.age, not the
            // whole user.age.value.
            var missing = Assert.Throws<KeyNotFoundException>(() => JsonHelper.ReadJobjectValue<string>(json, "user.age.value"));
            Assert.Equal("属性不存在：user.age", missing.Message);
        }

        [Fact]
        public void JsCodeHelperConvertsJsTimeBothWays()
        {
            // JS time counts milliseconds from the Unix epoch: one day after it gives 24 × 3600 ×
            // 1000 = 86400000.
            Assert.Equal(86400000L, JsCodeHelper.GetDateTime(new DateTime(1970, 1, 2)));
            // Converting to JS time and back returns the same DateTime, to the second.
            Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5), JsCodeHelper.ParseJsDateTime(JsCodeHelper.GetDateTime(new DateTime(2024, 1, 2, 3, 4, 5))));
        }

        [Fact]
        public void RasConnectionParamsShowsBookTypeDescription()
        {
            // ToString labels each parameter in Chinese; the book type is shown by its description
            // and the online time of two hours as 02:00:00.
            var text = new RasConnectionParams("dial", TimeSpan.FromHours(2), TimeSpan.FromMinutes(1)) { BookType = RasBookType.User }.ToString();
            Assert.Contains("连接名:dial", text);
            Assert.Contains("地址本:当前用户地址本", text);
            Assert.Contains("在线时长:02:00:00", text);
            Assert.Contains("错误暂停:00:05:00", text);
        }
    }
}
