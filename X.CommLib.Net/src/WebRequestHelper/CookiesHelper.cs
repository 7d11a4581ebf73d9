/*
 * Keeps HTTP cookies as one "name=value;name=value" string, merges it across requests, and writes
 * comparisons of two saved request files to the trace output. SplitCookies turns a cookie string
 * into a case-insensitive dictionary, and CombinCookies(dictionary) turns it back. FormatCookie
 * runs both after it repairs expires dates and drops attributes such as Path and Expires. A caller
 * keeps one cookie string: CombinCookies(WebResponse, old) folds each response's Set-Cookie values
 * into it, and AddCookies loads it into a CookieContainer before the next request. The Show
 * methods read two files, pull out the URL, body line and cookie headers, and print each side, the
 * shared keys and the keys found on only one side.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using X.CommLib.Office;
using X.CommLib.Net.Miscellaneous;
using System.Diagnostics;

namespace X.CommLib.Net.WebRequestHelper
{
    /// <summary>
    /// 处理HTTP请求Cookies的函数
    /// </summary>
    public static class CookiesHelper
    {
        /// <summary>
        /// Separator line of 32 '=' characters placed under each heading in the trace output; a new
        /// string is built on every read.
        /// </summary>
        static string ShowInfoSeparate
        {
            get { return new string('=', 32); }
        }

        /// <summary>
        /// 从当前页面读取Server发送给来的Cookies
        /// </summary>
        /// <param name="webResponse">从服务器发送过来的响应对象</param>
        /// <returns>返回当前服务器发送过来的Cookie</returns>
        /// <remarks>
        /// 在发送请求前，应该将已有的Cookies设置到请求里；
        /// 发送接收完请求后，应该读取Server发送过来的Cookies，与旧的Cookies合并
        /// </remarks>
        public static string GetResponseCookies(WebResponse webResponse)
        {
            string[] headerValues = null;
            // A null response or a response without headers gives an empty string rather than an
            // exception.
            if (webResponse != null && webResponse.Headers != null)
            {
                headerValues = webResponse.Headers.GetValues("Set-Cookie");
            }

            // Several Set-Cookie values are joined with ';' so SplitCookies can cut them apart;
            // their attributes end up mixed in with the pairs until FormatCookie removes them.
            return headerValues == null ? string.Empty : string.Join(";", headerValues);
        }


        /// <summary>
        /// 将cookies字符串添加到cookieCollection集合中
        /// </summary>
        /// <param name="cookieCollection">cookie集合</param>
        /// <param name="cookies">cookies字符串</param>
        /// <param name="uri">cookie对象的Domain属性，将uri的Host赋值给坑Cookie的Host关键字</param>
        /// <returns></returns>
        /// <remarks>
        /// 在开始发送请求前，应当设置CookieContainer属性
        /// webRequest.CookieContainer = new CookieContainer();
        /// CookiesHelper.AddCookies(webRequest.CookieContainer, cookies, uri);
        /// </remarks>
        public static void AddCookies(CookieContainer cookieCollection, string cookies, Uri uri)
        {
            // A null or empty string gives an empty dictionary, so nothing is added.
            var cookieDic = SplitCookies(cookies);

            foreach (var item in cookieDic)
            {
                // Every pair gets path "/" and the host of uri as its domain; a name the Cookie
                // constructor rejects makes this call throw.
                cookieCollection.Add(new Cookie(item.Key, item.Value, "/", uri.Host));
            }
        }

        /// <summary>
        /// 合并RequestHeader中的Cookie与ResponseHeader中的Cookie
        /// </summary>
        /// <param name="webResponse"></param>
        /// <returns></returns>
        /// <remarks>
        /// 发送请求之后，需要调用一次
        /// </remarks>
        public static string CombinCookies(WebResponse webResponse, string oldCookies)
        {
            // The response's cookies are the appended side, so a non-empty value from the server
            // replaces the old one for the same name.
            var responseCookies = GetResponseCookies(webResponse);
            return CombinCookies(oldCookies, responseCookies);
        }

        /// <summary>
        /// 合并RequestHeader中的Cookie与ResponseHeader中的Cookie
        /// </summary>
        /// <param name="webResponse"></param>
        /// <returns></returns>
        /// <remarks>
        /// 发送请求时，需要调用一次
        /// </remarks>
        public static string CombinCookies(WebRequest webRequest, string oldCookies)
        {
            // Reads the Cookie header already set on the request and merges it into oldCookies;
            // webRequest is used without a null check.
            string[] headerValues = webRequest.Headers.GetValues("Cookie");
            var newCookies = headerValues == null ? string.Empty : string.Join(";", headerValues);
            return CombinCookies(oldCookies, newCookies);
        }

        /// <summary>
        /// 将Cookie的键值对字典还原为Cookie字符串
        /// </summary>
        /// <param name="cookieDictionary"></param>
        /// <returns></returns>
        public static string CombinCookies(IEnumerable<KeyValuePair<string, string>> cookieDictionary)
        {
            // A null dictionary gives an empty string instead of throwing.
            if (cookieDictionary == null)
                return string.Empty;
            var cookieList = new List<string>();
            foreach (var nvp in cookieDictionary)
            {
                var key = nvp.Key;
                // Trace.Assert reports an empty key, and the check below then skips it, so the
                // output never holds a pair without a name.
                Trace.Assert(!string.IsNullOrEmpty(key));
                if (!string.IsNullOrEmpty(key))
                {
                    // A null value, which SplitCookies stores for a part without '=', is written
                    // as "name=" because string.Format prints null as empty.
                    cookieList.Add(string.Format("{0}={1}", key, nvp.Value));
                }
            }
            return string.Join(";", cookieList.ToArray());
        }

        /// <summary>
        /// 拆分、合并消息头的Cookie头
        /// </summary>
        /// <param name="cookies">原始Cookies</param>
        /// <param name="appendCookies">新的Cookies</param>
        /// <returns>新的Cookies</returns>
        /// <remarks>
        /// http://stackoverflow.com/questions/4138307/which-version-of-http-protocol-specification-do-i-need-to-support-for-the-cooki?lq=1
        /// </remarks>
        public static string CombinCookies(string cookies, string appendCookies)
        {
            // Both sides are formatted first, so expires dates and attributes such as Path never
            // end up as cookies in the merged result.
            cookies = FormatCookie(cookies);
            appendCookies = FormatCookie(appendCookies);

            var cookieDictionaryReceived = SplitCookies(cookies);
            var cookieDictionaryToSend = SplitCookies(appendCookies);

            foreach (var item in cookieDictionaryToSend)
            {
                var key = item.Key;
                var value = item.Value;
                // A value of "deleted" is never copied in; if the name already exists, its old
                // value is kept rather than removed.
                if (value == "deleted")
                    //不添加被删除的Cookies
                    continue;
                // Example: cookies "a=1;b=2" and appendCookies "b=3;c=;a=deleted" give a=1, b=3
                // and c= (empty), because a new name is always added but an existing one changes
                // only when the new value is non-empty.
                if (!cookieDictionaryReceived.ContainsKey(key))
                {
                    cookieDictionaryReceived.Add(key, value);
                }
                else if (!string.IsNullOrEmpty(value))
                {
                    cookieDictionaryReceived[key] = value;
                }
            }

            return CombinCookies(cookieDictionaryReceived);
        }

        /// <summary>
        /// 格式化Set-Cookie字符串
        /// </summary>
        /// <param name="cookieString">Set-Cookie字符串或者Cookie字符串</param>
        /// <returns></returns>
        public static string FormatCookie(string cookieString)
        {
            if (cookieString.IsNullOrWhiteSpace())
                return string.Empty;

            //处理FiddlerScript逗号分号的问题
            var pattern = @"(?<=expires= ?\w{3});(?= ?\d{2})";
            // Turns "expires=Ddd;NN" back into "expires=Ddd,NN", so splitting on ';' does not cut
            // the date in two and leave the part after the weekday behind as a cookie with no
            // value.
            cookieString = Regex.Replace(cookieString, pattern, ",", RegexOptions.IgnoreCase);

            //去除没有用的Cookie属性
            var removeKeys = new string[] { "Domain", "Path", "Expires", "HttpOnly", "Max-Age", "Secure", "SameSite" };
            var cookieDictionary = SplitCookies(cookieString);
            // The dictionary ignores case, so "path" and "PATH" are removed too; since each name
            // is kept once, a single Remove clears that attribute for every cookie in the string.
            Array.ForEach(removeKeys, removeKey => cookieDictionary.Remove(removeKey));

            return CombinCookies(cookieDictionary);
        }

        /// <summary>
        /// 去除没有用的Cookie关键字
        /// </summary>
        /// <param name="header">FiddlerScript的头信息</param>
        /// <returns></returns>
        public static string FormatCookie(NameValueCollection header)
        {
            // Only one header is used, and Set-Cookie is preferred over Cookie when both exist.
            // Its several values are joined with ';', as FormatCookie splits them.
            var cookieValues = header.GetValues("Set-Cookie") ?? header.GetValues("Cookie");
            // A header collection with neither header gives an empty string.
            if (cookieValues != null)
                return FormatCookie(string.Join(";", cookieValues));
            return string.Empty;
        }

        /// <summary>
        /// 显示Cookie键值，比较两个Cookie的不同
        /// </summary>
        /// <param name="cookies1"></param>
        /// <param name="cookies2"></param>
        public static void ShowCompareCookiesKey(string cookies1, string cookies2)
        {
            // Formatting first keeps attributes such as Path and Expires from showing up as
            // differences between the two strings.
            var cookieDic1 = SplitCookies(FormatCookie(cookies1));
            var cookieDic2 = SplitCookies(FormatCookie(cookies2));
            ShowCompareDictionary(cookieDic1, cookieDic2);
        }

        /// <summary>
        /// 调试GetHttpWebRequest与fiddlerScript生成的信息
        /// </summary>
        /// <param name="file1"></param>
        /// <param name="file2"></param>
        public static void ShowFiddlerGetUrls(string file1, string file2, Encoding encoding = null)
        {
            // Headings go to Trace listeners; with none attached, nothing is seen.
            Trace.WriteLine("比较两个文件中Get Url 参数的不同");
            Trace.WriteLine(ShowInfoSeparate);
            Trace.WriteLine(string.Empty);


            var url1 = LoadUrlFromFiddlerFile(file1, encoding);
            var url2 = LoadUrlFromFiddlerFile(file2, encoding);

            Trace.WriteLine("url1 # " + url1);
            Trace.WriteLine("url2 # " + url2);
            Trace.WriteLine(string.Empty);

            Trace.WriteLine("Url 参数");
            Trace.WriteLine(ShowInfoSeparate);
            Trace.WriteLine(string.Empty);

            // Both URLs are printed by Url.OutputUrlDetail one after the other, with a blank line
            // between them.
            Url.OutputUrlDetail(url1.ToString());
            Trace.WriteLine(string.Empty);
            Url.OutputUrlDetail(url2.ToString());
        }

        /// <summary>
        /// 显示Fiddler导出的request文件的不同(Get Post Cookies)
        /// </summary>
        /// <param name="file1"></param>
        /// <param name="file2"></param>
        public static void ShowFiddlerInfo(string file1, string file2, Encoding encoding = null)
        {
            Trace.WriteLine(string.Empty);
            // Sections are written in this order: URL, body parameters, request Cookie values,
            // then Set-Cookie values.
            ShowFiddlerGetUrls(file1, file2, encoding);
            Trace.WriteLine(string.Empty);

            ShowFiddlerPostParams(file1, file2, encoding);
            Trace.WriteLine(string.Empty);

            ShowFiddlerPostCooKies(file1, file2, encoding);
            Trace.WriteLine(string.Empty);

            ShowFiddlerSetCookies(file1, file2, encoding);
        }

        public static void ShowFiddlerPostCooKies(string file1, string file2, Encoding encoding = null)
        {
            Trace.WriteLine("比较两个文件中Post Cookies的不同");
            Trace.WriteLine(ShowInfoSeparate);
            Trace.WriteLine(string.Empty);

            // Each side is the value of every "Cookie:" line in its file, joined with ';'.
            var cookies1 = LoadPostCookiesFromFiddlerFile(file1, encoding);
            var cookies2 = LoadPostCookiesFromFiddlerFile(file2, encoding);

            ShowCompareCookiesKey(cookies1, cookies2);
        }

        public static void ShowFiddlerPostParams(string file1, string file2, Encoding encoding = null)
        {
            Trace.WriteLine("比较两个文件中Post 参数的不同");
            Trace.WriteLine(ShowInfoSeparate);
            Trace.WriteLine(string.Empty);

            var params1 = LoadPostParamsFromFiddlerFile(file1, encoding);
            var params2 = LoadPostParamsFromFiddlerFile(file2, encoding);
            // The body line of each file is compared by Url.ShowCompareUrlQuery, as a query
            // string.
            Url.ShowCompareUrlQuery(params1, params2);
        }

        public static void ShowFiddlerSetCookies(string file1, string file2, Encoding encoding = null)
        {
            Trace.WriteLine("比较两个文件中Set Cookies的不同");
            Trace.WriteLine(ShowInfoSeparate);
            Trace.WriteLine(string.Empty);

            // Only lines whose header name is exactly Set-Cookie, ignoring case, are read;
            // "Cookie:" lines are left out.
            var cookies1 = LoadSetCookiesFromFiddlerFile(file1, encoding);
            var cookies2 = LoadSetCookiesFromFiddlerFile(file2, encoding);

            ShowCompareCookiesKey(cookies1, cookies2);
        }

        /// <summary>
        /// 将Cookies字符串分离为键值对
        /// </summary>
        /// <param name="cookies"></param>
        /// <returns></returns>
        public static Dictionary<string, string> SplitCookies(string cookies)
        {
            // Names are compared ignoring case, so "SID" and "sid" become one entry.
            var cookieDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(cookies))
                return cookieDic;

            // Parts are split only on ';', so a ',' inside a value stays part of that value.
            var arrCookies = cookies.Split(new char[] { ';' });
            foreach (var item in arrCookies)
            {
                string key, value;

                // Empty parts from ";;" make SplitCookie return false, and blank or "=x" parts
                // give an empty key; both are skipped.
                if (SplitCookie(item, out key, out value) && !string.IsNullOrEmpty(key))
                {
                    // With repeated names, the first occurrence adds the entry and later ones
                    // replace it only when their value is non-empty: "a=1;A=;a=2" ends as a=2, and
                    // "a=1;A=" stays a=1.
                    if (!cookieDic.ContainsKey(key))
                    {
                        cookieDic.Add(key, value);
                    }

                    if (!string.IsNullOrEmpty(value))
                    {
                        cookieDic[key] = value;
                    }
                }
            }
            return cookieDic;
        }

        /// <summary>
        /// Prints both dictionaries in full, then each shared key with its value from side 1 and
        /// side 2, then keys only in side 2, then keys only in side 1.
        /// </summary>
        internal static void ShowCompareDictionary(IDictionary<string, string> cookieDic1, IDictionary<string, string> cookieDic2)
        {
            Trace.WriteLine("值1中的值：");
            OutputCookieInfos(cookieDic1);
            Trace.WriteLine(string.Empty);

            Trace.WriteLine("值2中的值：");
            OutputCookieInfos(cookieDic2);
            Trace.WriteLine(string.Empty);

            Trace.WriteLine("都存在的值：");
            OutputSameCookieInfo(cookieDic1, cookieDic2);

            Trace.WriteLine(string.Empty);
            Trace.WriteLine("值1中不存在的值：");
            // Arguments are swapped here: these are keys of side 2 that side 1 lacks.
            OutputDifferentCookieInfo(cookieDic2, cookieDic1);

            Trace.WriteLine(string.Empty);
            Trace.WriteLine("值2中不存在的值：");
            OutputDifferentCookieInfo(cookieDic1, cookieDic2);
            Trace.WriteLine(string.Empty);
        }

        static string LoadPostParamsFromFiddlerFile(string filePath, Encoding encoding = null)
        {
            // A null encoding falls back to Encoding.Default.
            encoding = encoding ?? Encoding.Default;
            var lines = File.ReadAllLines(filePath, encoding);
            // The first empty line ends the headers, so the body is taken as the single line after
            // it; later body lines are ignored.
            var emptyLineIndex = Array.FindIndex(lines, line => line.Length == 0);
            if (emptyLineIndex == -1)
                throw new ApplicationException("没有找到参数行");
            var paramLineIndex = emptyLineIndex + 1;
            // Throws when the empty line is the file's last line: with 5 lines and the empty one
            // at index 4, paramLineIndex is 5 and 6 > 5.
            if (paramLineIndex + 1 > lines.Length)
            {
                throw new ApplicationException("参数行不存在");
            }
            return lines[paramLineIndex];
        }

        static Uri LoadUrlFromFiddlerFile(string filePath, Encoding encoding = null)
        {
            // Takes the request target between the method and " HTTP/" on the first line that
            // starts with POST or GET, ignoring case.
            var regex = new Regex(@"^((POST)|(GET)) (?<url>.*?) HTTP/", RegexOptions.IgnoreCase);
            encoding = encoding ?? Encoding.Default;
            var lines = File.ReadAllLines(filePath, encoding);
            var line = Array.Find(lines, regex.IsMatch);
            var match = regex.Match(line);
            var value = match.Groups["url"].Value;
            // An absolute target is returned as is, and the Host header is not read.
            if (Uri.IsWellFormedUriString(value, UriKind.Absolute))
            {
                return new Uri(value, UriKind.Absolute);
            }

            var host = LoadValueFromFiddlerFile("host", filePath, encoding);
            if (string.IsNullOrEmpty(host))
            {
                // Without a Host header, the target comes back as a relative Uri.
                return new Uri(value, UriKind.Relative);
            }

            // The target is resolved against the host, so its query stays a query; set as a path,
            // the '?' would be escaped into it.
            var ub = new UriBuilder(Uri.UriSchemeHttp, host);
            // Example: target "/a?b=1" with host h gives scheme http, host h, path "/a" and query
            // "?b=1".
            return new Uri(ub.Uri, value);
        }

        static string LoadValueFromFiddlerFile(string keyName, string filePath, Encoding encoding = null)
        {
            var list = new List<string>();
            encoding = encoding ?? Encoding.Default;
            var lines = File.ReadAllLines(filePath, encoding);
            foreach (var line in lines)
            {
                if (string.IsNullOrEmpty(line))
                    continue;
                // Splits at the first ':' only, so values that contain colons, such as times, stay
                // whole.
                var keyValue = line.Split(new char[] { ':' }, 2);
                if (keyValue.Length != 2)
                {
                    continue;
                }
                var key = keyValue[0].Trim();
                // The name must match the whole trimmed header name, ignoring case; "Cookie"
                // therefore does not match "Set-Cookie" lines.
                if (string.Compare(key, keyName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    list.Add(keyValue[1].Trim());
                }

            }
            // Values from all matching lines are joined with ';'; a file without the header gives
            // an empty string.
            return string.Join(";", list.ToArray());
        }

        static void OutputCookieInfo(string key, string cookie, string format = null)
        {
            // The default format right-aligns the key in 16 characters, then prints " * " and the
            // value.
            format = format ?? "{0,16} * {1}";
            Trace.WriteLine(string.Format(format, key, cookie));
        }

        internal static void OutputCookieInfos(string cookies)
        {
            // The string is split without FormatCookie, so attributes are listed like cookies.
            var cookieDictionary = SplitCookies(cookies);
            OutputCookieInfos(cookieDictionary);
        }

        static void OutputCookieInfos(IEnumerable<KeyValuePair<string, string>> cookies, string format = null)
        {
            foreach (var kv in cookies)
            {
                var key = kv.Key;
                var cookie = kv.Value;
                OutputCookieInfo(key, cookie, format);
            }
        }

        static void OutputDifferentCookieInfo(IEnumerable<KeyValuePair<string, string>> cookies,
            IDictionary<string, string> standardCookies, string format = null)
        {
            foreach (var kv in cookies)
            {
                var key = kv.Key;
                // Prints only the pairs of cookies whose key is missing from standardCookies,
                // using that dictionary's own key comparison.
                if (!standardCookies.ContainsKey(key))
                    OutputCookieInfo(key, kv.Value, format);
            }
        }

        static void OutputSameCookieInfo(IEnumerable<KeyValuePair<string, string>> cookies1, IDictionary<string, string> cookies2, string format = null)
        {
            foreach (var kv in cookies1)
            {
                var key = kv.Key;
                // Each shared key prints two lines, the value from cookies1 and then the one from
                // cookies2, under the same key.
                if (cookies2.ContainsKey(key))
                {
                    var cookie = kv.Value;
                    var cookie2 = cookies2[key];
                    OutputCookieInfo(key, cookie, format);
                    OutputCookieInfo(key, cookie2, format);
                }
            }
        }

        /// <summary>
        /// 拆分Cookie
        /// </summary>
        /// <param name="cookie"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks>
        /// _ga=GA1.3.1696370463.1427794464
        /// PHPSESSID
        /// WT_RVPC=RV_COUNT
        /// path=/
        /// </remarks>
        private static bool SplitCookie(string cookie, out string key, out string value)
        {
            key = null;
            value = null;
            // Returns false only for null or empty text; whitespace still returns true, with an
            // empty key.
            if (string.IsNullOrEmpty(cookie))
                return false;

            var index = cookie.IndexOf('=');
            //未找到键-值的分割
            if (index == -1)
                key = cookie.Trim();
            else
            {
                // Splits at the first '=' only, so "k=a=b" gives key k and value "a=b".
                key = cookie.Substring(0, index).Trim();
                value = cookie.Substring(index + 1).Trim();
            }
            return true;
        }

        internal static void Test()
        {
            var oldCookies = string.Empty;
            var googleResp = "PREF=ID=e66ba9da2b8fe3a9:FF=0:TM=1422526607:LM=1422526607:S=zvOkW7ZiQ-sX8p7R; expires=Sat;28-Jan-2017 10:16:47 GMT; path=/; domain=.google.com.mx;NID=67=kxrCoYT7CK8znhZXX8KBs3FkMzi_gba2czNn-vR_XjKSdZmKJ4Z3MOtF2v2aFx3YYLvrVZ1f9vLaBjTuvi21YrOwF0-vWmB8JztldkI0zD9DW-3hR_7V7g77iy0KAtn6; expires=Fri;31-Jul-2015 10:16:47 GMT; path=/; domain=.google.com.mx; HttpOnly";
            // Merges the sample Set-Cookie text into an empty cookie string and prints the result
            // to the console, using the expires repair and attribute removal in FormatCookie.
            var newCookies = CombinCookies(googleResp, oldCookies);
            Console.WriteLine("new cookies");
            Console.WriteLine(newCookies);
        }

        /// <summary>
        /// 从Chrome的Headers文件中导入Cookies
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        /// <remarks>
        /// Cookie: PREF=ID=[...]; SID=[...]; LSID=[...]; HSID=[...]; APISID=[...]; SSID=[...]
        /// </remarks>
        public static string LoadPostCookiesFromFiddlerFile(string filePath, Encoding encoding = null)
        {
            // Returns the values of every "Cookie:" header line in the file, joined with ';', or
            // an empty string when there is none.
            return LoadValueFromFiddlerFile("Cookie", filePath, encoding);
        }

        /// <summary>
        /// 从Chrome的Headers文件中导入Set-Cookie
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        /// <remarks>
        /// Key Value   Domain  Expires/Max-Age
        /// PREF    ID=[...]    .google.com.mx  Expires: Sat, 28-Jan-2017 10:16:47 GMT
        /// NID     67=[...]    .google.com.mx  Expires: Fri, 31-Jul-2015 10:16:47 GMT
        /// </remarks>
        public static string LoadSetCookiesFromFiddlerFile(string filePath, Encoding encoding = null)
        {
            // Same as LoadPostCookiesFromFiddlerFile, but for "Set-Cookie:" lines; the result
            // still holds attributes until FormatCookie is applied.
            return LoadValueFromFiddlerFile("Set-Cookie", filePath, encoding);
        }

        /// <summary>
        /// 将Chrome Cookies文件的字符转为Http Cookies常用格式串
        /// </summary>
        /// <param name="cookieString"></param>
        /// <returns></returns>
        public static string ParseCookiesFromChromeCookieString(string cookieString)
        {
            // Blank lines, including the empty pieces left between '\r' and '\n', are dropped
            // before parsing.
            var lines = cookieString.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            var cks = from line in lines
                      select new
                      {
                          line,
                          infos = line.Split(new char[] { '\t' }) //8列
                      } into c
                      where c.infos.Length > 2//columns length
                      select string.Format("{0}={1}", c.infos[0].Trim(), c.infos[1].Trim());
            // Pairs are joined with "; ", unlike the plain ';' used by CombinCookies.
            return string.Join("; ", cks);
        }

        /// <summary>
        /// 导入Cookies to Chrome Cookies Txt
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="cookies"></param>
        public static void SaveCookiesToChromeCookieFile(string filePath, string cookies)
        {
            //ChromeCookieView-1.87
            //Host key    Value   Path    Expires Security    HttpOnly    LastAccessed    Last Updated    Created

            var dic = SplitCookies(cookies);
            // Every line gets the same time, formatted with the current culture's full date and
            // time pattern.
            var updateTime = string.Format("{0:F}", DateTime.Now);
            // Each line has four tab-separated columns, so ParseCookiesFromChromeCookieString
            // reads it back as name=value; a null value from a part without '=' is written as
            // empty.
            var lines = from item in dic
                        select string.Format("{0}\t{1}\t{2}\tchromeCookie", item.Key, item.Value, updateTime);

            // Any existing file at filePath is overwritten.
            File.WriteAllLines(filePath, lines);
        }

        public static string ReadCookiesFromChromeCookieFile(string filePath)
        {
            // Reads the whole file as text and parses it like a pasted cookie table.
            return ParseCookiesFromChromeCookieString(File.ReadAllText(filePath));
        }
    }
}
