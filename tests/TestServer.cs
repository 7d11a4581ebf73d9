/*
 * Serves canned HTTP responses on a free loopback port. The constructor starts the listener, and a
 * background thread then accepts requests and passes each one to the thread pool. Answer counts
 * the request and records its User-Agent under a lock on hits, which the test also reads through
 * Hits, and then writes the status, headers and body. Dispose closes the listener, which ends the
 * accept loop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// A local HTTP server: /ok 200, /moved 301, /missing 404, /error 500, /slow 200 after a
    /// second, /page the HTML page set in Page, /cookies 200 with three Set-Cookie headers; it
    /// counts the requests of each path.
    /// </summary>
    internal sealed class TestServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// This is keyed by path without its leading slash and guarded by a lock on itself, because
        /// pool threads write it while the test reads it.
        /// </summary>
        private readonly Dictionary<string, int> hits = new Dictionary<string, int>();

        public TestServer()
        {
            Port = FreePort();
            listener.Prefixes.Add(Url(string.Empty));
            listener.Prefixes.Add("http://localhost:" + Port + "/");
            listener.Start();
            // IsBackground keeps this thread from holding the test process open.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get; }

        public string Page { get; set; }

        /// <summary>
        /// This holds the User-Agent of the most recent request and stays null until a request
        /// arrives.
        /// </summary>
        public string UserAgent { get; private set; }

        /// <summary>
        /// A URL on a port where nothing listens.
        /// </summary>
        public static string Unanswered => "http://127.0.0.1:" + FreePort() + "/none";

        public string Url(string path)
        {
            return "http://127.0.0.1:" + Port + "/" + path;
        }

        public int Hits(string path)
        {
            lock (hits)
            {
                int count;
                // A path that was never requested counts as 0.
                return hits.TryGetValue(path, out count) ? count : 0;
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a port. The port is read after Start and freed by Stop.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    // Once Dispose closes the listener, the blocked GetContext throws, and this
                    // return ends the thread.
                    return;
                }
                // Each request gets its own pool thread, so the one-second sleep for /slow does
                // not delay other requests.
                ThreadPool.QueueUserWorkItem(state => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.TrimStart('/');
            lock (hits)
            {
                // Hits takes the same lock again, which is allowed because Monitor locks are
                // reentrant.
                hits[path] = Hits(path) + 1;
                UserAgent = context.Request.UserAgent;
            }
            var codes = new Dictionary<string, int> { { "ok", 200 }, { "moved", 301 }, { "missing", 404 }, { "error", 500 }, { "slow", 200 }, { "page", 200 }, { "cookies", 200 } };
            int code;
            // Any path not in the table, such as "none", gets 404.
            context.Response.StatusCode = codes.TryGetValue(path, out code) ? code : 404;
            if (path == "moved")
            {
                context.Response.RedirectLocation = Url("ok");
            }
            if (path == "cookies")
            {
                // Add appends each value instead of replacing the previous one, so the response
                // carries all three cookies.
                context.Response.Headers.Add("Set-Cookie", "sid=2; path=/; expires=Sat, 28-Jan-2040 10:16:47 GMT; HttpOnly");
                context.Response.Headers.Add("Set-Cookie", "lang=deleted; path=/");
                context.Response.Headers.Add("Set-Cookie", "new=");
            }
            if (path == "slow")
            {
                Thread.Sleep(1000);
            }
            // Every path except page echoes its own name as the body. For example, /ok returns
            // "ok".
            var body = Encoding.UTF8.GetBytes(path == "page" ? Page : path);
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
