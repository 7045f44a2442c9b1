using System;

namespace calriVio.Utilities.ThreadOperation
{
    /// <summary>
    /// Pause and skip control of a worker, as ThreadControl gives it.
    /// </summary>
    public interface IThreadControl
    {
        void PauseThread();

        void SkipThread(ThreadHandle handle, Func<bool> callBack = null);
    }
}
