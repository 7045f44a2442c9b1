using System.Diagnostics;

namespace LogLib
{
    /// <summary>
    /// Writes log lines through Trace, so they reach whatever listeners the program has added
    /// (the shell adds its log-file listener at start).
    /// </summary>
    public static class LogMessager
    {
        public static void WriteInfo(string message)
        {
            Trace.TraceInformation(message);
        }

        public static void WriteWarn(string message)
        {
            Trace.TraceWarning(message);
        }

        public static void WriteError(string message)
        {
            Trace.TraceError(message);
        }
    }
}
