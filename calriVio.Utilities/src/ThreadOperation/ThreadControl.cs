using System;
using System.Diagnostics;
using System.Threading;

namespace calriVio.Utilities.ThreadOperation
{
    /// <summary>
    /// Base of the long-running workers. The worker calls CheckThread between units of work and
    /// reads IsSkip; the UI pauses it with PauseThread and then decides with SkipThread whether it
    /// stops or goes on. Subclasses pass pause and skip on to whatever they are running through
    /// OnThreadPaused and OnCurretnThreadSkiped.
    /// </summary>
    public abstract class ThreadControl : IThreadControl
    {
        // Open while the worker may run; closed between PauseThread and the skip decision.
        private readonly ManualResetEvent _runEvent = new ManualResetEvent(true);

        public bool IsSkip { get; set; }

        /// <summary>
        /// Makes the worker ready for a new run: not skipped and not paused.
        /// </summary>
        public void InitializationThread()
        {
            IsSkip = false;
            ResetThread();
        }

        /// <summary>
        /// Holds the worker at its next CheckThread and tells the subclass to pause.
        /// </summary>
        public void PauseThread()
        {
            _runEvent.Reset();
            OnThreadPaused();
        }

        /// <summary>
        /// With a callback, the worker is paused while the callback (on the calling thread)
        /// answers whether to stop, and the answer is written into the handle. Without one, the
        /// handle already holds the decision, as when a parent worker passes it on. Either way the
        /// decision becomes IsSkip, the subclass stops or resumes what it runs, and the worker is
        /// released.
        /// </summary>
        public void SkipThread(ThreadHandle handle, Func<bool> callBack = null)
        {
            if (handle == null)
            {
                handle = new ThreadHandle();
            }
            if (callBack != null)
            {
                PauseThread();
                handle.IsSkip = callBack();
            }
            IsSkip = handle.IsSkip;
            OnCurretnThreadSkiped(handle);
            ResetThread();
        }

        /// <summary>
        /// Stops the worker without asking anyone, e.g. when its device is gone.
        /// </summary>
        public void SkipThreadWithoutRequest()
        {
            SkipThread(new ThreadHandle { IsSkip = true });
        }

        /// <summary>
        /// Blocks the calling worker while it is paused.
        /// </summary>
        public void CheckThread()
        {
            _runEvent.WaitOne();
        }

        /// <summary>
        /// Releases every worker held in CheckThread.
        /// </summary>
        public void ResetThread()
        {
            _runEvent.Set();
        }

        public void Sleep(int millisecondsTimeout)
        {
            Thread.Sleep(millisecondsTimeout);
        }

        public abstract void OnThreadPaused();

        public abstract void OnCurretnThreadSkiped(ThreadHandle handle);

        #region 日志
        public void WriteInfo(string msg)
        {
            Trace.TraceInformation(GetType().Name + ": " + msg);
        }

        public void WriteWarning(string msg)
        {
            Trace.TraceWarning(GetType().Name + ": " + msg);
        }

        public void WriteError(string msg)
        {
            Trace.TraceError(GetType().Name + ": " + msg);
        }

        public void WriteDebugInfo(string msg)
        {
            Trace.TraceInformation(GetType().Name + ":" + msg);
        }

        public void WriteDBUGWarning(string msg)
        {
            Trace.TraceWarning(GetType().Name + ":" + msg);
        }

        public void WriteDEBUGError(string msg)
        {
            Trace.TraceError(GetType().Name + ":" + msg);
        }
        #endregion
    }
}
