using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace calriVio.Utilities.ThreadOperation
{
    /// <summary>
    /// Runs a known number of actions on tasks, at most maxCount at a time, and lets the caller
    /// wait until all of them have finished. SkipThread ends the wait at once; actions still
    /// waiting for a slot then finish without running.
    /// </summary>
    public class SemaphoreTool
    {
        private readonly int _totalCount;
        private readonly SemaphoreSlim _semaphore;
        private readonly ManualResetEvent _allFinished = new ManualResetEvent(false);
        private int _finishedCount;
        private volatile bool _isSkip;

        public SemaphoreTool(int totalCount, int maxCount)
        {
            _totalCount = totalCount;
            _semaphore = new SemaphoreSlim(maxCount, maxCount);
            if (totalCount <= 0)
            {
                _allFinished.Set();
            }
        }

        public void InvokeByTask(Action<object> action, object state)
        {
            Task.Factory.StartNew(data =>
            {
                _semaphore.Wait();
                try
                {
                    if (!_isSkip)
                    {
                        action(data);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError("SemaphoreTool task exception: " + ex.Message);
                }
                finally
                {
                    _semaphore.Release();
                    if (Interlocked.Increment(ref _finishedCount) >= _totalCount)
                    {
                        _allFinished.Set();
                    }
                }
            }, state);
        }

        public void WaitAllFinish()
        {
            _allFinished.WaitOne();
        }

        public void SkipThread()
        {
            _isSkip = true;
            _allFinished.Set();
        }
    }
}
