/*
 * Launches DownloadTool.exe from the application's base directory, passing the project name, the
 * profile path and each URL as separately quoted command-line arguments. OpenDownloadWindow builds
 * the argument string through QuoteArgument so that spaces, quotes and backslashes survive the
 * tool's argument parsing. If the executable is missing, it only writes a trace message and starts
 * nothing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace PhoneTrans.Shell.Utilities
{
    public class DownloadComponentTool
    {
        public static void OpenDownloadWindow(string projectName, string profilePath, System.Collections.Generic.List<string> urls)
        {
            string AppPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DownloadTool.exe");
            if (File.Exists(AppPath))
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo(AppPath);
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(QuoteArgument(projectName) + " ");
                stringBuilder.Append(QuoteArgument(profilePath) + " ");
                // Each URL becomes its own argument after the two fixed ones, in list order; a
                // null list throws here.
                foreach (var url in urls)
                {
                    stringBuilder.Append(QuoteArgument(url) + " ");
                }
                string arguments = stringBuilder.ToString();
                Trace.TraceInformation("==start DownloadTool Params is:[" + arguments + "]");
                if (!string.IsNullOrEmpty(arguments))
                {
                    processStartInfo.Arguments = arguments;
                    Process.Start(processStartInfo);
                }
            }
            else
            {
                Trace.TraceInformation("Can`t find DownloadTool.exe in the Path:[" + AppPath + "]");
            }
        }

        /// <summary>
        /// Wraps a value in double quotes by Windows argument rules: backslashes matter only before
        /// a quote or the end, so n of them before a quote become 2n+1 and n before the closing
        /// quote become 2n. Example: C:\dir\ gives "C:\dir\\", a"b gives "a\"b", and null gives "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    quoted.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    quoted.Append('\\', backslashes);
                }
                quoted.Append(c);
                backslashes = 0;
            }
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');
            return quoted.ToString();
        }
    }
}
