/*
 * Wraps FiddlerCore so callers can start and stop a local HTTP proxy, receive each intercepted
 * request and manage the root certificate it uses. The static constructor points the certificate
 * maker at CertMaker.dll in the working directory and forwards FiddlerCore notifications and log
 * lines to OnLoggingEvent. Start sets the display name, startup flags and port, attaches the
 * request hooks and returns the port actually bound; Stop detaches them and shuts the proxy down.
 * Root certificate strings are cached under a HKEY_CURRENT_USER key: LoadDefaultRootCertificate
 * copies a cached pair into the FiddlerCore preferences or, if there is none, creates and trusts a
 * new root and caches that.
 */
using System;
using System.IO;
using Fiddler;
using Microsoft.Win32;
using X.CommLib.Miscellaneous;
using X.CommLib.Threader;

namespace X.CommLib.Net.Fiddler
{
    public static class FiddlerHelper
    {
        #region 属性/字段

        /// <summary>
        /// Subkey under HKEY_CURRENT_USER that holds the string values "Cert" and "Key";
        /// LoadDefaultRootCertificateFromRegistry reads it and SaveDefaultRootCertificateToRegistry
        /// writes it.
        /// </summary>
        private const string RegistryPath = @"SOFTWARE\ZENRAVEX\FIDDLERHELP\";

        #endregion


        #region 方法/函数

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static FiddlerHelper()
        {
            //设置CertMaker.dll文件路径
            SetCertMakerFilePath();

            //操作日志事件绑定
            FiddlerApplication.OnNotification += (object sender, NotificationEventArgs args) =>
            {
                // Both sources pass through SendLog, so a subscriber sees "(Notification) text" or
                // "(Log) text" and can tell them apart.
                SendLog("Notification", args.NotifyString);
            };

            FiddlerApplication.Log.OnLogString += (object sender, LogEventArgs args) =>
            {
                SendLog("Log", args.LogString);
            };
        }

        /// <summary>
        /// 请求发生前
        /// </summary>
        public static event EventHandler<FiddlerEventArgs> OnBeforeRequestEvent;

        /// <summary>
        /// 操作日志事件
        /// </summary>
        public static event LoggingEventHandler OnLoggingEvent;

        /// <summary>
        /// 是否正在关闭
        /// </summary>
        public static bool IsClosing => FiddlerApplication.isClosing;

        /// <summary>
        /// 是否已启动
        /// </summary>
        public static bool IsStarted => FiddlerApplication.IsStarted();

        /// <summary>
        /// 自动删除当前证书
        /// </summary>
        /// <returns></returns>
        public static bool AutoDeleteTrustRootCert()
        {
            // Blanks both registry values first, so the next LoadDefaultRootCertificate sees an
            // empty pair and creates a fresh root instead of restoring the one removed here.
            SaveDefaultRootCertificateToRegistry(null);
            return CertMaker.removeFiddlerGeneratedCerts(true);
        }

        /// <summary>
        /// 加载本地证书
        /// </summary>
        public static CertificateInfo LoadDefaultRootCertificate()
        {
            var certInfo = LoadDefaultRootCertificateFromRegistry();
            // IsEmpty is true when either string is blank; a missing registry key reads back as
            // "", so a first run always falls through to creating a certificate.
            if (!certInfo.IsEmpty)
            {
                // Puts the cached pair into the same preference keys that TrustRootCertificate
                // reads back, so later certificate work sees this pair.
                SetCertificationInfo(certInfo);
                return certInfo;
            }

            // TrustRootCertificate throws on any failure, so the registry is only written with a
            // complete, non-empty pair.
            certInfo = TrustRootCertificate();
            SaveDefaultRootCertificateToRegistry(certInfo);
            return certInfo;
        }

        /// <summary>
        /// 设置证书
        /// </summary>
        /// <param name="certInfo"></param>
        public static void SetCertificationInfo(CertificateInfo certInfo)
        {
            FiddlerApplication.Prefs.SetStringPref(CertificateInfo.CertDefault, certInfo.Cert);
            FiddlerApplication.Prefs.SetStringPref(CertificateInfo.KeyDefault, certInfo.Key);
        }

        /// <summary>
        /// 启动
        /// </summary>
        public static StartResult Start(string appName, bool systemProxy = false, int port = 0)
        {
            var flags = new EnumExtensions<FiddlerCoreStartupFlags>(new[] { FiddlerCoreStartupFlags.Default });
            // With systemProxy true the full Default flag set is used; otherwise only the
            // RegisterAsSystemProxy bit is cleared from Default, so the proxy listens without
            // becoming the system proxy.
            var setupFlags = systemProxy
                ? FiddlerCoreStartupFlags.Default
                : flags.Remove(FiddlerCoreStartupFlags.RegisterAsSystemProxy);
            var startParam = new StartParam { AppName = appName, Port = port, SetupFlages = setupFlags };
            return Start(startParam);
        }
        /// <summary>
        /// 启动程序
        /// </summary>
        /// <param name="startParam"></param>
        public static StartResult Start(StartParam startParam)
        {
            // A second Start throws here, before anything is changed, so handlers are never
            // attached twice while the proxy runs.
            if (FiddlerApplication.IsStarted())
            {
                throw new InvalidOperationException("当前服务已启动");
            }

            FiddlerApplication.SetAppDisplayName(startParam.AppName);
            // Errors in upstream server certificates are not ignored.
            CONFIG.IgnoreServerCertErrors = false;
            FiddlerApplication.Startup(startParam.Port, startParam.SetupFlages);
            if (!FiddlerApplication.IsStarted())
            {
                throw new ApplicationException("监听内核启动失败");
            }

            // Handlers are attached only after a confirmed startup; Stop removes the same
            // delegates, so repeated Start/Stop cycles do not stack subscriptions.
            FiddlerApplication.BeforeRequest += FiddlerApplicationOnBeforeRequest;
            FiddlerApplication.BeforeResponse += FiddlerApplicationOnBeforeResponse;
            // The port is read back from the proxy rather than taken from the parameter, because a
            // requested Port of 0 leaves the choice to startup; the caller gets the bound value in
            // StartResult.
            int port = FiddlerApplication.oProxy.ListenPort;

            FiddlerApplication.Log.LogFormat("监听端口：{0}", port);
            if (port <= 0)
            {
                throw new SystemException("启动监听端口失败");
            }

            return new StartResult { Port = port };
        }

        /// <summary>
        /// 停止程序
        /// </summary>
        public static void Stop()
        {
            FiddlerApplication.BeforeRequest -= FiddlerApplicationOnBeforeRequest;
            FiddlerApplication.BeforeResponse -= FiddlerApplicationOnBeforeResponse;
            // oProxy can be null if the proxy was never started; the null-conditional skips Detach
            // in that case before Shutdown runs.
            FiddlerApplication.oProxy?.Detach();
            FiddlerApplication.Shutdown();
        }

        /// <summary>
        /// 测试读取证书信息
        /// </summary>
        /// <returns></returns>
        public static CertificateInfo TestReadCertificateInfo()
        {
            var json = new LocalInfoStore<CertificateInfo>(null, null);
            return json.ReadData(null);
        }

        /// <summary>
        /// 测试存储证书信息
        /// </summary>
        public static void TestSaveCertificateInfo(CertificateInfo certInfo)
        {
            var json = new LocalInfoStore<CertificateInfo>(null, null);
            json.StoreData(certInfo);
        }

        /// <summary>
        /// 注册证书
        /// </summary>
        /// <returns></returns>
        public static CertificateInfo TrustRootCertificate()
        {
            // The order is fixed: set the reuse preference, create the root, then trust it; each
            // step throws on false, so a root that was created but not trusted is never returned.
            FiddlerApplication.Prefs.SetBoolPref("fiddler.certmaker.bc.ReuseRoot", true);
            var success = CertMaker.createRootCert();
            if (!success)
            {
                throw new NotSupportedException("创建证书失败");
            }

            success = CertMaker.trustRootCert();
            if (!success)
            {
                throw new NotSupportedException("注册证书失败");
            }

            // GetStringPrefValue returns null for an unset preference, so a missing cert or key
            // makes IsEmpty true and triggers the exception below.
            var certInfo = new CertificateInfo
            {
                Cert = GetStringPrefValue(CertificateInfo.CertDefault),
                Key = GetStringPrefValue(CertificateInfo.KeyDefault)

            };
            if (certInfo.IsEmpty)
            {
                throw new InvalidOperationException("无法获取已注册证书信息");
            }
            return certInfo;
        }

        /// <summary>
        /// 测试
        /// </summary>
        internal static void Test()
        {
            // Subscribes to the log first so the console shows messages raised while the
            // certificate loads.
            OnLoggingEvent += (object sender, LoggingEventArgs args) =>
            {
                Console.WriteLine(args.Message);
            };
            var certInfo = LoadDefaultRootCertificate();
            Console.WriteLine(certInfo);
        }

        private static void FiddlerApplicationOnBeforeRequest(Session oSession)
        {
            // The sender is null because the class is static; subscribers get the intercepted
            // Session through FiddlerEventArgs.
            OnBeforeRequestEvent?.Invoke(null, new FiddlerEventArgs(oSession));
        }

        private static void FiddlerApplicationOnBeforeResponse(Session oSession)
        {

        }

        private static string GetStringPrefValue(string valueKey)
        {
            return FiddlerApplication.Prefs.GetStringPref(valueKey, null);
        }

        private static CertificateInfo LoadDefaultRootCertificateFromRegistry()
        {
            Func<string, string> getFunc = (string valueKey) =>
            {
                // The key is opened again for each value; if the subkey does not exist regKey is
                // null, and interpolating a null value gives "" rather than null.
                using (var regKey = Registry.CurrentUser.OpenSubKey(RegistryPath))
                {
                    return $"{regKey?.GetValue(valueKey)}";
                }
            };
            return new CertificateInfo { Key = getFunc("Key"), Cert = getFunc("Cert") };
        }

        private static void SaveDefaultRootCertificateToRegistry(CertificateInfo certInfo = null)
        {
            Action<string, string> setAction = (string valueKey, string value) =>
            {
                // CreateSubKey opens the key or creates it if it is missing; a null result is the
                // only failure handled here.
                using (var regKey = Registry.CurrentUser.CreateSubKey(RegistryPath))
                {
                    if (regKey == null)
                    {
                        throw new NotSupportedException($"创建注册表项失败：{RegistryPath}");
                    }

                    // Null is stored as an empty string, so a cleared pair reads back as "", ""
                    // and counts as empty.
                    regKey.SetValue(valueKey, value ?? string.Empty, RegistryValueKind.String);
                }
            };
            setAction("Cert", certInfo?.Cert);
            setAction("Key", certInfo?.Key);
        }

        private static void SendLog(string logType, string logMessage)
        {
            // For example, logType "Log" and message "started" produce "(Log) started".
            var loggingMessage = $"({logType}) {logMessage}";
            OnLoggingEvent?.Invoke(null, new LoggingEventArgs(loggingMessage, null));
        }

        private static void SetCertMakerFilePath()
        {
            // The path is built from the process working directory, not from the assembly's
            // location. Because this runs in the static constructor, a missing file makes the
            // first use of FiddlerHelper fail with a TypeInitializationException that wraps this
            // FileNotFoundException.
            var certPath = Path.Combine(Directory.GetCurrentDirectory(), "CertMaker.dll");
            if (!File.Exists(certPath))
            {
                throw new FileNotFoundException("请将 CertMaker.dll 复制到当前目录下", certPath);
            }

            FiddlerApplication.Prefs.SetStringPref("fiddler.certmaker.assembly", certPath);
        }

        #endregion


        #region 类

        /// <summary>
        /// 证书信息
        /// </summary>
        public class CertificateInfo
        {
            /// <summary>
            /// 公共名称key
            /// </summary>
            public const string CertDefault = "fiddler.certmaker.bc.cert";
            /// <summary>
            /// 公私钥key
            /// </summary>
            public const string KeyDefault = "fiddler.certmaker.bc.key";

            /// <summary>
            /// 公共名称
            /// </summary>
            public string Cert { get; set; }

            /// <summary>
            /// 公私钥
            /// </summary>
            public string Key { get; set; }

            /// <summary>
            /// 是否为空
            /// </summary>
            public bool IsEmpty => string.IsNullOrWhiteSpace(Cert) || string.IsNullOrWhiteSpace(Key);

            /// <summary>
            /// 转字符串
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                return ObjectDetailOutput.ToString(this);
            }
        }

        /// <summary>
        /// 启动参数
        /// </summary>
        public class StartParam
        {
            /// <summary>
            /// 应用程序名称
            /// </summary>
            public string AppName { get; set; }
            /// <summary>
            /// 端口号
            /// </summary>
            public int Port { get; set; }

            /// <summary>
            /// 安装内核功能
            /// </summary>
            public FiddlerCoreStartupFlags SetupFlages { get; internal set; }
        }

        /// <summary>
        /// 启动结果
        /// </summary>
        public class StartResult
        {
            /// <summary>
            /// 端口
            /// </summary>
            public int Port { get; set; }
        }

        #endregion
    }

    /// <summary>
    /// Fiddler 事件参数
    /// </summary>
    public class FiddlerEventArgs : EventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session"></param>
        public FiddlerEventArgs(Session session)
        {
            Session = session;
        }

        /// <summary>
        /// 会话信息
        /// </summary>
        public Session Session { get; set; }
    }
}
