/*
 * Exercises the static FiddlerHelper proxy: starting it on a port, seeing a request sent through
 * that port reach the OnBeforeRequestEvent handler and a port line reach OnLoggingEvent, refusing
 * a second Start, and stopping. Other tests check that the default root certificate is kept
 * between loads and made afresh after AutoDeleteTrustRootCert, and that certificate info saved
 * through the test hooks reads back unchanged. Handlers and started state are static, so each test
 * unhooks, stops or deletes in finally to leave the helper as it found it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.Win32;
using X.CommLib.Net.Fiddler;
using X.CommLib.Threader;
using Xunit;

namespace Tests
{
    /// <summary>
    /// FiddlerHelper is static, so its tests share one class and run one after another.
    /// </summary>
    public class FiddlerHelperTests
    {
        [Fact]
        public void StartCapturesRequestsOnItsPortUntilStopped()
        {
            var urls = new List<string>();
            var logs = new List<string>();
            // Each list is locked while adding, so handler calls arriving on other threads cannot
            // add at the same time.
            EventHandler<FiddlerEventArgs> onRequest = (sender, e) => { lock (urls) urls.Add(e.Session.fullUrl); };
            LoggingEventHandler onLog = (sender, e) => { lock (logs) logs.Add(e.Message); };
            FiddlerHelper.OnBeforeRequestEvent += onRequest;
            FiddlerHelper.OnLoggingEvent += onLog;
            try
            {
                var port = FiddlerHelper.Start("tests").Port;
                Assert.True(port > 0);
                Assert.True(FiddlerHelper.IsStarted);
                // A second Start while already running throws InvalidOperationException instead of
                // opening another port.
                Assert.Throws<InvalidOperationException>(() => FiddlerHelper.Start("tests"));

                var request = WebRequest.Create("http://capture.test/page?id=7");
                request.Proxy = new WebProxy("127.0.0.1", port);
                // capture.test gives no real response, so GetResponse throws WebException, but the
                // request has already been recorded by the proxy, as the next assert shows.
                Assert.Throws<WebException>(() => request.GetResponse().Dispose());
                Assert.Equal(new[] { "http://capture.test/page?id=7" }, urls);
                Assert.Contains("(Log) 监听端口：" + port, logs);
            }
            finally
            {
                // Stopping and unhooking in finally leave the static helper unstarted and without
                // these handlers even when an assert fails.
                FiddlerHelper.Stop();
                FiddlerHelper.OnBeforeRequestEvent -= onRequest;
                FiddlerHelper.OnLoggingEvent -= onLog;
            }
            Assert.False(FiddlerHelper.IsStarted);
        }

        [Fact]
        public void RootCertificateIsMadeOnceKeptAndDeleted()
        {
            try
            {
                var first = FiddlerHelper.LoadDefaultRootCertificate();
                Assert.False(first.IsEmpty);
                var second = FiddlerHelper.LoadDefaultRootCertificate();
                // Two loads with no delete between give the same certificate and key, so it is
                // kept rather than made again on each load.
                Assert.Equal(first.Cert, second.Cert);
                Assert.Equal(first.Key, second.Key);

                // Once AutoDeleteTrustRootCert returns true, the next load makes a different
                // certificate.
                Assert.True(FiddlerHelper.AutoDeleteTrustRootCert());
                Assert.NotEqual(first.Cert, FiddlerHelper.LoadDefaultRootCertificate().Cert);
            }
            finally
            {
                // Cleanup deletes once more and removes the registry subtree; the false argument
                // keeps a missing key from throwing.
                FiddlerHelper.AutoDeleteTrustRootCert();
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\ZENRAVEX", false);
            }
        }

        [Fact]
        public void CertificateInfoIsStoredAndReadBack()
        {
            FiddlerHelper.TestSaveCertificateInfo(new FiddlerHelper.CertificateInfo { Cert = "cert", Key = "key" });
            var info = FiddlerHelper.TestReadCertificateInfo();
            Assert.Equal("cert", info.Cert);
            Assert.Equal("key", info.Key);
        }
    }
}
