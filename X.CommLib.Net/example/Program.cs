using System;
using System.Net;
using X.CommLib.Net.Fiddler;
using X.CommLib.Net.Miscellaneous;
using X.CommLib.Net.RasManagement;
using X.CommLib.Net.WebRequestHelper;

namespace X.CommLib.Net.Example
{
    /// <summary>
    /// A few calls of X.CommLib.Net as a caller makes them, each result printed. Run it in its
    /// output folder, which holds the CertMaker.dll that FiddlerHelper looks for.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            Console.WriteLine(CookiesHelper.CombinCookies("sid=1; lang=zh", "sid=2; path=/; HttpOnly"));
            Console.WriteLine(HtmlDocumentHelper.GetValueByXPath("<p><a href='/next'>next</a></p>", "//a/@href"));
            Console.WriteLine(JsonHelper.ReadJobjectValue<string>("{\"user\":{\"name\":\"ann\"}}", "user.name"));
            Console.WriteLine(JsCodeHelper.GetDateTime(new DateTime(2024, 1, 2)));
            Console.WriteLine(new RasConnectionParams("dial-up", TimeSpan.FromHours(2), TimeSpan.FromMinutes(1)));

            // The capture proxy: start it on a free port, send one request through it, stop it.
            FiddlerHelper.OnBeforeRequestEvent += (sender, e) => Console.WriteLine("captured: " + e.Session.fullUrl);
            var port = FiddlerHelper.Start("example").Port;
            try
            {
                var request = WebRequest.Create("http://example.invalid/page?id=1");
                request.Proxy = new WebProxy("127.0.0.1", port);
                using (request.GetResponse())
                {
                }
            }
            catch (WebException exception)
            {
                Console.WriteLine(exception.Message);
            }
            finally
            {
                FiddlerHelper.Stop();
            }
        }
    }
}
