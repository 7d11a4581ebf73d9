/*
 * Tests CookiesHelper in several ways. It checks how the Set-Cookie values of a response merge
 * into a request cookie string and a CookieContainer, and how cookie strings are split and
 * formatted. It also checks the Trace report that compares two saved requests, and a Chrome cookie
 * file that is written and read back.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using X.CommLib.Net.WebRequestHelper;
using Xunit;

namespace Tests
{
    public class CookiesHelperTests
    {
        [Fact]
        public void ResponseCookiesMergeIntoRequestCookiesAndContainer()
        {
            string cookies;
            using (var server = new TestServer())
            using (var response = WebRequest.Create(server.Url("cookies")).GetResponse())
            {
                cookies = CookiesHelper.CombinCookies(response, "sid=1; lang=zh");
            }
            // sid takes the response's value 2, lang keeps the request's value, and new is added
            // with an empty value. Pairs are joined by ';' without spaces.
            Assert.Equal("sid=2;lang=zh;new=", cookies);

            var container = new CookieContainer();
            var uri = new Uri("http://shop.example/cart");
            CookiesHelper.AddCookies(container, cookies, uri);
            // The container hands back the same cookies for the URI in its own '; ' separated
            // form.
            Assert.Equal("sid=2; lang=zh; new=", container.GetCookieHeader(uri));
        }

        [Fact]
        public void SplitCookiesKeepsFirstSpellingAndNeverErasesAValue()
        {
            var cookies = CookiesHelper.SplitCookies("SID=1;sid=;a=x=y;b;sid=3");
            // Keys keep their first spelling, SID, while later sid entries match it without regard
            // to case. The empty sid= does not erase the value, and sid=3 replaces it.
            Assert.Equal(new[] { "SID", "a", "b" }, cookies.Keys);
            Assert.Equal("3", cookies["sid"]);
            // Only the first '=' separates name from value, so a keeps x=y.
            Assert.Equal("x=y", cookies["a"]);
            // A part without '=' is kept as a name with a null value.
            Assert.Null(cookies["b"]);
        }

        [Fact]
        public void FormatCookieDropsAttributesAndRejoinsDatesSplitAtTheirSemicolon()
        {
            // expires, Path, domain and HttpOnly are dropped. The date split at the ';' after Sat
            // is rejoined, so its second half is not taken as a cookie.
            Assert.Equal("PREF=ID=1:FF=0", CookiesHelper.FormatCookie("PREF=ID=1:FF=0; expires=Sat;28-Jan-2017 10:16:47 GMT; Path=/; domain=.x.test; HttpOnly"));
            // Input of only whitespace gives an empty string.
            Assert.Equal(string.Empty, CookiesHelper.FormatCookie(" "));
            // Several Set-Cookie headers each keep their cookie.
            var header = new NameValueCollection { { "Set-Cookie", "a=1; path=/" }, { "Set-Cookie", "b=2; path=/" } };
            // Both Set-Cookie values under the same header name are kept and joined by ';'.
            Assert.Equal("a=1;b=2", CookiesHelper.FormatCookie(header));
        }

        [Fact]
        public void ComparingTwoSavedRequestsListsTheirDifferences()
        {
            var output = new StringWriter();
            var listener = new TextWriterTraceListener(output);
            // ShowFiddlerInfo writes its report to Trace, so this listener captures it. The
            // finally block removes the listener so that later tests do not write into output.
            Trace.Listeners.Add(listener);
            try
            {
                CookiesHelper.ShowFiddlerInfo(Path.Combine("data", "request1.txt"), Path.Combine("data", "request2.txt"));
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            var text = output.ToString();
            // Query parameters of both URLs; the second is relative and takes its Host header.
            Assert.Contains("http://shop.example/list", text);
            // Each parameter line is the name right-aligned in 16 columns, then " * " and the
            // value.
            Assert.Contains(string.Format("{0,16} * {1}", "sort", "asc"), text);
            Assert.Contains(string.Format("{0,16} * {1}", "page", "2"), text);
            // Post parameters and cookies present in only one of the files.
            Assert.Contains("值1中不存在的值：" + Environment.NewLine + string.Format("{0,16} * {1}", "code", "9"), text);
            Assert.Contains("值2中不存在的值：" + Environment.NewLine + string.Format("{0,16} * {1}", "pass", "1"), text);
            Assert.Contains(string.Format("{0,16} * {1}", "theme", "dark"), text);
            Assert.Contains(string.Format("{0,16} * {1}", "extra", "x"), text);
        }

        [Fact]
        public void ChromeCookieFileReadsBackAsCookieString()
        {
            var file = Path.GetTempFileName();
            try
            {
                CookiesHelper.SaveCookiesToChromeCookieFile(file, "sid=abc; path=/; lang=zh");
                // The file reads back as the same cookie string, path=/ included.
                Assert.Equal("sid=abc; path=/; lang=zh", CookiesHelper.ReadCookiesFromChromeCookieFile(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
