namespace calriVio.Utilities.ThreadInvoke
{
    using calriVio.Interactive;
    using LogLib;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;

    /// <summary>
    /// Runs work on the UI thread, a thread-pool task or a dedicated thread, logging any exception
    /// from the action instead of letting it propagate.
    /// </summary>
    public static class FunctionInvoke
    {
        public static void InvokeByMainThread(Action action)
        {
            if (action == null)
            {
                return;
            }
            if (Application.Current != null)
            {
                // Invoke blocks the caller until the action finishes on the dispatcher thread;
                // with no Application the action is silently skipped.
                Application.Current.Dispatcher.Invoke(delegate {
                    try
                    {
                        action();
                    }
                    catch (Exception exception)
                    {
                        Console.WriteLine("Exception StackTrace: " + exception.StackTrace);
                        LogMessager.WriteInfo("Invoke main thread StackTrace: " + exception.StackTrace);
                        LogMessager.WriteInfo("Invoke main thread exception: " + exception.Message);
                    }
                });
            }
        }

        public static void InvokeByTaskFactory(Action action, int sleepTime = 0, TaskCreationOptions creationOptions = TaskCreationOptions.None, Action ErrorEvent = null, Action<bool> callback = null)
        {
            if (action == null)
            {
                return;
            }
            StartByTaskFactory(action, sleepTime, creationOptions, ErrorEvent, callback);
        }

        /// <summary>
        /// Starts the action on a thread-pool task and hands the task back to the caller.
        /// </summary>
        public static Task InvokeByTaskFactory(Action action, ThreadInvokeType invokeType)
        {
            return StartByTaskFactory(action, 0, TaskCreationOptions.None, null, null);
        }

        private static Task StartByTaskFactory(Action action, int sleepTime, TaskCreationOptions creationOptions, Action ErrorEvent, Action<bool> callback)
        {
            return Task.Factory.StartNew(delegate {
                // The delay occupies the task's thread while sleeping; zero skips it, and a
                // negative value other than -1 makes Thread.Sleep throw outside the try, so it is
                // not logged.
                if (sleepTime != 0)
                {
                    Thread.Sleep(sleepTime);
                }
                bool result = false;
                try
                {
                    action();
                    result = true;
                }
                catch (Exception exception)
                {
                    Console.WriteLine("Exception StackTrace: " + exception.StackTrace);
                    LogMessager.WriteInfo("Invoke factory StackTrace: " + exception.StackTrace);
                    LogMessager.WriteInfo("Invoke factory exception: " + exception.Message);
                    // The callback runs on the task's thread and is not itself guarded, so an
                    // exception it throws faults the task.
                    if (ErrorEvent != null)
                    {
                        ErrorEvent();
                    }
                }
                // The callback runs last, on the task's thread, with true when the action
                // finished and false when it threw.
                callback?.Invoke(result);
            }, creationOptions);
        }

        /// <summary>
        /// The same as the other overload with the error callback made compulsory, for callers
        /// that name a thread and an error handler without the background flag.
        /// </summary>
        public static void InvokeByThread(Action action, string threadName, Action<string> error, Action<bool> callback = null)
        {
            InvokeByThread(action, threadName, true, error, callback);
        }

        /// <summary>
        /// For callers that hand only an error handler (PhoneTrans.Module.Base's result and password pages).
        /// </summary>
        public static void InvokeByThread(Action action, Action<string> error)
        {
            InvokeByThread(action, null, true, error);
        }

        public static void InvokeByThread(Action action, string threadName = null, bool isBackground = true, Action<string> error = null, Action<bool> callback = null)
        {
            // Unlike the other methods, a null action is not rejected here; it fails inside the
            // try and is logged.
            Thread thread = new Thread(delegate () {
                bool result = false;
                try
                {
                    action();
                    result = true;
                }
                catch (Exception exception)
                {
                    Console.WriteLine("Exception StackTrace: " + exception.StackTrace);
                    LogMessager.WriteInfo("Invoke thread StackTrace: " + exception.StackTrace);
                    LogMessager.WriteInfo("Invoke thread exception: " + exception.Message);
                    if (error != null)
                    {
                        error(exception.Message);
                    }
                }
                // Runs after the error callback, with true only when the action finished.
                callback?.Invoke(result);
            });
            if (!string.IsNullOrEmpty(threadName))
            {
                thread.Name = threadName;
            }
            // Background threads do not keep the process alive on exit.
            thread.IsBackground = isBackground;
            thread.Start();
        }
    }
}
