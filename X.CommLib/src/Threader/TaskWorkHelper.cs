using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace X.CommLib.Threader
{
    /// <summary>
    /// 多任务并行处理
    /// </summary>
    public class TaskWorkHelper
    {
        /// <summary>
        /// 以 taskNumber 个并行任务处理全部项目，全部任务结束后返回各项目的结果（与 items 顺序相同）
        /// </summary>
        /// <param name="work">处理一个项目；取消后 token 被触发</param>
        /// <param name="items">要处理的项目</param>
        /// <param name="taskNumber">并行任务数</param>
        /// <param name="checkInterval">检查 isCancelled 的间隔（毫秒）</param>
        /// <param name="isCancelled">返回 true 时停止分发项目并取消 token</param>
        /// <exception cref="OperationCanceledException">已取消</exception>
        public TOut[] RunTaskWorks<TIn, TOut>(Func<TIn, CancellationToken, TOut> work, IList<TIn> items, int taskNumber, int checkInterval, Func<bool> isCancelled)
        {
            var results = new TOut[items.Count];
            var nextIndex = -1;
            using (var cancellation = new CancellationTokenSource())
            {
                var token = cancellation.Token;
                // Each task takes the next unhandled item until none is left or the run is
                // cancelled, so no more than taskNumber items are in work at once.
                var tasks = Enumerable.Range(0, Math.Max(1, taskNumber)).Select(_ => Task.Factory.StartNew(() =>
                {
                    int index;
                    while (!token.IsCancellationRequested && (index = Interlocked.Increment(ref nextIndex)) < items.Count)
                    {
                        results[index] = work(items[index], token);
                    }
                }, token, TaskCreationOptions.LongRunning, TaskScheduler.Default)).ToArray();
                var allTasks = Task.WhenAll(tasks);
                while (!((IAsyncResult)allTasks).AsyncWaitHandle.WaitOne(checkInterval))
                {
                    if (isCancelled())
                    {
                        cancellation.Cancel();
                    }
                }
                token.ThrowIfCancellationRequested();
                // Rethrows the first failure of a work item as it was thrown.
                allTasks.GetAwaiter().GetResult();
            }
            return results;
        }
    }
}
