using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using X.CommLib.Net.WebRequestHelper;
using X.CommLib.Office;

namespace X.CommLib.Net.Miscellaneous
{
    /// <summary>
    /// 网址处理
    /// </summary>
    public static class Url
    {
        /// <summary>
        /// 主机名是否属于域名列表
        /// </summary>
        /// <param name="host">主机名</param>
        /// <param name="domainList">域名列表</param>
        /// <param name="matchSubDomain">为 true 时 abc.com 也匹配 ***.abc.com</param>
        public static bool HostInDomainList(string host, string[] domainList, bool matchSubDomain)
        {
            return domainList.Any(domain => host.Same(domain, true)
                || (matchSubDomain && host.EndsWith("." + domain, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// 输出网址的路径及各个参数
        /// </summary>
        public static void OutputUrlDetail(string url)
        {
            var index = url.IndexOf('?');
            Trace.WriteLine(index < 0 ? url : url.Substring(0, index));
            foreach (var kv in ParseQuery(index < 0 ? string.Empty : url.Substring(index + 1)))
            {
                Trace.WriteLine(string.Format("{0,16} * {1}", kv.Key, kv.Value));
            }
        }

        /// <summary>
        /// 比较两个参数串（a=1&amp;b=2）的不同
        /// </summary>
        public static void ShowCompareUrlQuery(string query1, string query2)
        {
            CookiesHelper.ShowCompareDictionary(ParseQuery(query1), ParseQuery(query2));
        }

        private static IDictionary<string, string> ParseQuery(string query)
        {
            var values = new Dictionary<string, string>();
            foreach (var item in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Split at the first '=' only; a parameter without '=' gets an empty value, and a
                // repeated name keeps its last value.
                var keyValue = item.Split(new[] { '=' }, 2);
                values[Decode(keyValue[0])] = keyValue.Length > 1 ? Decode(keyValue[1]) : string.Empty;
            }
            return values;
        }

        private static string Decode(string value)
        {
            return Uri.UnescapeDataString(value.Replace('+', ' '));
        }
    }
}
