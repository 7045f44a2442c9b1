/*
 * Drives the Windows taskbar progress indicator through the ITaskbarList4 COM interface.
 * TaskbarManager checks the OS and the window handle before each call. TaskbarList creates one
 * shared COM object and initializes it on first use. Each operation has two overloads: one targets
 * this process's main window, captured once; the other targets any window handle the caller
 * passes.
 */
using System;
using System.Diagnostics;
using System.Windows.Shell;

namespace PhoneTrans.Shell
{
    /// <summary>
    /// Client usage requires operation taskbar.
    /// For example,PhoneTrans:PhoneToPhone.
    /// </summary>
    public static class TaskbarManager {
        private static System.IntPtr ownerHandle;
        /// <summary>
        /// Runs once, on the first use of TaskbarManager. If the process has no main window handle
        /// at that moment, ownerHandle stays zero for the life of the process. After that, the
        /// overloads without a handle argument do nothing.
        /// </summary>
        static TaskbarManager()
        {
            TaskbarManager.ownerHandle = System.IntPtr.Zero;
            Process currentProcess = Process.GetCurrentProcess();
            if ((currentProcess != null && (currentProcess.MainWindowHandle != System.IntPtr.Zero)))
            {
                TaskbarManager.ownerHandle = currentProcess.MainWindowHandle;
            }
        }

        private static bool IsPlatformSupported
        {
            get
            {
                // True only on the Win32NT platform at version 6.1 or later. For example, 6.0
                // compares as less and gives false; 10.0 gives true.
                return ((System.Environment.OSVersion.Platform == System.PlatformID.Win32NT) && !(System.Environment.OSVersion.Version.CompareTo(new System.Version(6, 1)) < 0));
            }
        }

        /// <summary>
        /// Set Value between 1 and 100 (Maximum Range at the time of Initilization of TaskbarManager)
        /// </summary>
        public static void SetProgressValue(int currentValue, int maximumValue)
        {
            /// within an applicaion
            if (((TaskbarManager.IsPlatformSupported && (TaskbarManager.ownerHandle != System.IntPtr.Zero))))
            {
                // Convert.ToUInt32 throws OverflowException for negative input, so both arguments
                // must be zero or more. For example, currentValue -1 throws instead of being
                // clamped.
                TaskbarList.Instance.SetProgressValue(TaskbarManager.ownerHandle, System.Convert.ToUInt32(currentValue), System.Convert.ToUInt32((maximumValue)));
            }
        }

        /// <summary>
        /// Set Value in between a Range
        /// </summary>
        public static void SetProgressValue(int currentValue, int maximumValue, System.IntPtr windowHandle)
        {
            // all over OS for multiple process
            if (TaskbarManager.IsPlatformSupported)
            {
                // The passed handle is not checked against zero here; the caller must supply a
                // valid window.
                TaskbarList.Instance.SetProgressValue(windowHandle, System.Convert.ToUInt32(currentValue), System.Convert.ToUInt32((maximumValue)));
            }
        }

        /// <summary>
        /// Set Current State of TaskBar.
        /// </summary>
        public static void SetProgressState(TaskbarProgressBarState state)
        {
            /// within an applicaion
            if (((TaskbarManager.IsPlatformSupported && (TaskbarManager.ownerHandle != System.IntPtr.Zero))))
            {
                // The state is converted to Shell.TaskbarProgressBarStatus by its numeric value,
                // not by name.
                TaskbarList.Instance.SetProgressState(TaskbarManager.ownerHandle, ((Shell.TaskbarProgressBarStatus)(state)));
            }
        }

        /// <summary>
        /// Set Current State of TaskBar.
        /// </summary>
        public static void SetProgressState(TaskbarProgressBarState state, System.IntPtr windowHandle)
        {
            // all over OS for multiple process
            if (TaskbarManager.IsPlatformSupported)
            {
                TaskbarList.Instance.SetProgressState(windowHandle, ((Shell.TaskbarProgressBarStatus)(state)));
            }
        }
    }
    /// <summary>
    /// Holds the single taskbar COM object that every TaskbarManager call shares.
    /// </summary>
    internal static class TaskbarList
    {
        private static ITaskbarList4 _taskbarList;
        internal static ITaskbarList4 Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the object exists.
                // The inner test stops two threads that both passed the outer test from creating
                // two objects.
                if ((TaskbarList._taskbarList == null))
                {
                    lock (TaskbarList._syncLock)
                    {
                        if ((TaskbarList._taskbarList == null))
                        {
                            ITaskbarList4 taskbarList = ((ITaskbarList4)(new CTaskbarList()));
                            // HrInit is called exactly once, right after creation, before the
                            // interface's other methods are used through Instance.
                            taskbarList.HrInit();
                            TaskbarList._taskbarList = taskbarList;
                        }
                    }
                }
                return TaskbarList._taskbarList;
            }
        }

        /// <summary>
        /// Initialized along with the type's static fields, so the lock object exists before the
        /// first read of Instance.
        /// </summary>
        private static object _syncLock = new object();
    }
}
