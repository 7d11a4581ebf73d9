/*
 * Tests two things. TaskWorkHelper.RunTaskWorks must limit concurrency, keep result order, stop on
 * cancellation and pass on failures. WebRequestCtrl must read HTTP status codes from failed,
 * refused and redirected requests against a local TestServer.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using X.CommLib.Net.WebRequestHelper;
using X.CommLib.Threader;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules that a status check rests on: parallel work with cancellation, and reading the
    /// status code of a failed request.
    /// </summary>
    public class CheckRulesTests
    {
        [Fact]
        public void RunTaskWorksRunsAtMostTaskNumberAtOnceAndKeepsTheOrder()
        {
            int running = 0, most = 0;
            var gate = new object();
            var results = new TaskWorkHelper().RunTaskWorks<int, int>((item, token) =>
            {
                lock (gate)
                {
                    // most records the peak number of items in work at once. With 9 items, 3 tasks
                    // and 50 ms per item, the peak must reach exactly 3 and never more.
                    most = Math.Max(most, ++running);
                }
                Thread.Sleep(50);
                lock (gate)
                {
                    running--;
                }
                return item * 10;
            }, Enumerable.Range(1, 9).ToArray(), 3, 4, () => false);
            Assert.Equal(Enumerable.Range(1, 9).Select(item => item * 10), results);
            Assert.Equal(3, most);
        }

        [Fact]
        public void RunTaskWorksStopsHandingOutItemsAndCancelsOnceCancelled()
        {
            var started = 0;
            var cancelled = false;
            // Each of the 2 tasks takes one item, sets cancelled and then blocks on the token. The
            // next isCancelled check, at most 4 ms later, cancels the run, so the wait returns and
            // the call throws.
            Assert.ThrowsAny<OperationCanceledException>(() => new TaskWorkHelper().RunTaskWorks<int, int>((item, token) =>
            {
                Interlocked.Increment(ref started);
                cancelled = true;
                // Waits for the token, as a request between its attempts does.
                Assert.True(token.WaitHandle.WaitOne(5000));
                token.ThrowIfCancellationRequested();
                return item;
            }, Enumerable.Range(1, 20).ToArray(), 2, 4, () => cancelled));
            // Only the two items taken before cancellation were started; the other 18 were never
            // handed out.
            Assert.Equal(2, started);
        }

        [Fact]
        public void RunTaskWorksPassesOnAFailure()
        {
            // With one item and three tasks, two tasks find nothing to do. The single failure
            // surfaces as the original InvalidOperationException, not wrapped in an
            // AggregateException.
            var error = Assert.Throws<InvalidOperationException>(() => new TaskWorkHelper().RunTaskWorks<int, int>(
                (item, token) => { throw new InvalidOperationException("item " + item); }, new[] { 1 }, 3, 4, () => false));
            Assert.Equal("item 1", error.Message);
        }

        [Fact]
        public void ParseHttpStatusCodeReadsTheResponseOfAFailedRequest()
        {
            using (var server = new TestServer())
            {
                string message;
                // A 404 reply makes GetUrlHttpStatusCode throw, yet ParseHttpStatusCode still
                // reads NotFound from the exception's response.
                var notFound = Assert.Throws<WebException>(() => WebRequestCtrl.GetUrlHttpStatusCode(server.Url("missing"), "tests", out message));
                Assert.Equal(HttpStatusCode.NotFound, WebRequestCtrl.ParseHttpStatusCode(notFound));
                var refused = Assert.Throws<WebException>(() => WebRequestCtrl.GetUrlHttpStatusCode(TestServer.Unanswered, "tests", out message));
                // A refused connection has no response, so its status is null, as it is for a null
                // exception.
                Assert.Null(WebRequestCtrl.ParseHttpStatusCode(refused));
                Assert.Null(WebRequestCtrl.ParseHttpStatusCode(null));
                // A 301 is returned as a status rather than thrown, with its reason phrase in
                // message.
                Assert.Equal(HttpStatusCode.MovedPermanently, WebRequestCtrl.GetUrlHttpStatusCode(server.Url("moved"), "tests", out message));
                Assert.Equal("Moved Permanently", message);
            }
        }
    }
}
