// Stand-in for FiddlerCore, the capture proxy engine, which is not served here. It listens on
// 127.0.0.1 at the given port (0 takes a free one) and raises BeforeRequest with a Session made from
// each request it receives. It forwards nothing: every request is answered with 502, so no response
// is ever captured, and it never becomes the system proxy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Fiddler
{
    [Flags]
    public enum FiddlerCoreStartupFlags
    {
        RegisterAsSystemProxy = 1,
        DecryptSSL = 2,
        Default = RegisterAsSystemProxy | DecryptSSL
    }

    public delegate void SessionStateHandler(Session oSession);

    public static class FiddlerApplication
    {
        private static string appDisplayName;

        public static event EventHandler<NotificationEventArgs> OnNotification;

        public static event SessionStateHandler BeforeRequest;

        /// <summary>
        /// Nothing is forwarded, so there is never a response to raise this for.
        /// </summary>
        public static event SessionStateHandler BeforeResponse
        {
            add { }
            remove { }
        }

        public static Logger Log { get; } = new Logger();

        public static Preferences Prefs { get; } = new Preferences();

        public static Proxy oProxy { get; private set; }

        public static bool isClosing { get; private set; }

        public static bool IsStarted()
        {
            return oProxy != null;
        }

        public static void SetAppDisplayName(string name)
        {
            appDisplayName = name;
        }

        /// <summary>
        /// Flags are accepted as given; RegisterAsSystemProxy has no system proxy to change here.
        /// </summary>
        public static void Startup(int port, FiddlerCoreStartupFlags flags)
        {
            oProxy = new Proxy(port);
            OnNotification?.Invoke(null, new NotificationEventArgs(string.Format("{0} listening on 127.0.0.1:{1} ({2})", appDisplayName, oProxy.ListenPort, flags)));
        }

        public static void Shutdown()
        {
            isClosing = true;
            oProxy?.Stop();
            oProxy = null;
            isClosing = false;
        }

        internal static void RaiseBeforeRequest(Session session)
        {
            BeforeRequest?.Invoke(session);
        }
    }

    public class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs(string notifyString)
        {
            NotifyString = notifyString;
        }

        public string NotifyString { get; }
    }

    public class LogEventArgs : EventArgs
    {
        public LogEventArgs(string logString)
        {
            LogString = logString;
        }

        public string LogString { get; }
    }

    public class Logger
    {
        public event EventHandler<LogEventArgs> OnLogString;

        public void LogFormat(string format, params object[] args)
        {
            OnLogString?.Invoke(this, new LogEventArgs(string.Format(format, args)));
        }
    }

    public class Preferences
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public string GetStringPref(string name, string defaultValue)
        {
            lock (values)
            {
                string value;
                return values.TryGetValue(name, out value) ? value : defaultValue;
            }
        }

        public void SetBoolPref(string name, bool value)
        {
            SetStringPref(name, value.ToString());
        }

        public void SetStringPref(string name, string value)
        {
            lock (values)
            {
                values[name] = value;
            }
        }

        internal void RemovePref(string name)
        {
            lock (values)
            {
                values.Remove(name);
            }
        }
    }

    public static class CONFIG
    {
        public static bool IgnoreServerCertErrors { get; set; }
    }

    public class Session
    {
        public Session(string requestMethod, string fullUrl)
        {
            RequestMethod = requestMethod;
            this.fullUrl = fullUrl;
        }

        public string RequestMethod { get; }

        public string fullUrl { get; }
    }

    public class Proxy
    {
        private readonly TcpListener listener;

        internal Proxy(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(AcceptClients) { IsBackground = true }.Start();
        }

        public int ListenPort => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>
        /// The stand-in never registers as the system proxy, so there is nothing to undo.
        /// </summary>
        public void Detach()
        {
        }

        internal void Stop()
        {
            listener.Stop();
        }

        private static void HandleClient(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var requestLine = (reader.ReadLine() ?? string.Empty).Split(' ');
                string host = null;
                string line;
                while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                {
                    if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
                    {
                        host = line.Substring(5).Trim();
                    }
                }
                if (requestLine.Length < 3)
                {
                    return;
                }
                // A proxy request names the whole URL; CONNECT names host:port, and a request
                // sent straight to the listener names only the path.
                var target = requestLine[1];
                var fullUrl = target.StartsWith("/") ? "http://" + host + target : target;
                FiddlerApplication.RaiseBeforeRequest(new Session(requestLine[0], fullUrl));
                var body = Encoding.ASCII.GetBytes("The capture proxy stand-in forwards nothing.");
                var head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 502 Bad Gateway\r\nContent-Type: text/plain\r\nContent-Length: {0}\r\nConnection: close\r\n\r\n", body.Length));
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        private void AcceptClients()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception exception) when (exception is SocketException || exception is ObjectDisposedException || exception is InvalidOperationException)
                {
                    // Stop closes the listener, which ends the wait for the next client.
                    return;
                }
                ThreadPool.QueueUserWorkItem(state => HandleClient(client));
            }
        }
    }
}
