using System.Net;

namespace X.CommLib.Net.WebRequestHelper
{
    /// <summary>
    /// HTTP 请求
    /// </summary>
    public static class WebRequestCtrl
    {
        /// <summary>
        /// 请求一次网址，返回状态码；不跟随重定向，所以 3xx 照样返回
        /// </summary>
        /// <param name="url">网址</param>
        /// <param name="useragent">User-Agent</param>
        /// <param name="message">状态描述</param>
        /// <exception cref="WebException">4xx、5xx 及连接失败，状态码可用 ParseHttpStatusCode 读取</exception>
        public static HttpStatusCode? GetUrlHttpStatusCode(string url, string useragent, out string message)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.UserAgent = useragent;
            request.AllowAutoRedirect = false;
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                message = response.StatusDescription;
                return response.StatusCode;
            }
        }

        /// <summary>
        /// 读取异常中响应的状态码，没有响应时为 null
        /// </summary>
        public static HttpStatusCode? ParseHttpStatusCode(WebException exception)
        {
            return (exception?.Response as HttpWebResponse)?.StatusCode;
        }
    }
}
