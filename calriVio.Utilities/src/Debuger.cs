using System.Diagnostics;

namespace calriVio.Utilities
{
    /// <summary>
    /// Debug log: the lines go to the trace listeners only in a debug build of this library;
    /// a release build drops them.
    /// </summary>
    public static class Debuger
    {
        public static void WriteInfo(string message)
        {
            Debug.WriteLine(message, "Info");
        }

        public static void WriteWarning(string message)
        {
            Debug.WriteLine(message, "Warning");
        }

        public static void WriteError(string message)
        {
            Debug.WriteLine(message, "Error");
        }
    }
}
