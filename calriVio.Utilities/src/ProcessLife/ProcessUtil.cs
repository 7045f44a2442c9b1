using System;
using System.Diagnostics;

namespace calriVio.Utilities.ProcessLife
{
    /// <summary>
    /// Ends helper programs that the application starts and that may outlive the page using them.
    /// </summary>
    public static class ProcessUtil
    {
        /// <summary>
        /// Kills every running AppExtractor.exe (the Android app lookup tool).
        /// </summary>
        public static void KillAppExtractor()
        {
            foreach (Process process in Process.GetProcessesByName("AppExtractor"))
            {
                try
                {
                    process.Kill();
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("kill AppExtractor failed: " + ex.Message);
                }
            }
        }
    }
}
