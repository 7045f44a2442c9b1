/*
 * Static helpers for launching external programs. One runs a hidden process and returns its
 * standard output. Another runs a program through the shell and returns its exit code, elevating
 * it when asked and when the caller is not already an administrator. A third kills processes by
 * name. None of them throws: failures are traced and a fallback value is returned ("", -1000 or
 * false).
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;

namespace Core.AndroidConnect.USB.Driver
{
    static class ProcessTool
    {
        /// <summary>
        /// The child runs with its own folder as working directory. Standard output and standard
        /// error are read to the end together, and any error text is only traced, never returned.
        /// </summary>
        internal static string RunProcessWidthOutput(string startupExePath, string argument)
        {
            string result = "";
            try
            {
                Process p = new Process()
                {
                    StartInfo =
                    {
                        FileName = startupExePath,
                        Arguments = argument,
                        UseShellExecute = false,
                        RedirectStandardInput = true,
                        RedirectStandardError = true,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Hidden,
                        WorkingDirectory = Path.GetDirectoryName(startupExePath)
                    }
                };
                p.Start();
                var errorTask = p.StandardError.ReadToEndAsync();
                result = p.StandardOutput.ReadToEnd();
                string error = errorTask.Result;
                if (!string.IsNullOrEmpty(error))
                {
                    System.Diagnostics.Trace.TraceError("run <" + startupExePath + "> return error: " + error);
                }
                p.WaitForExit();
                p.Close();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("run <" + startupExePath + "> exception: " + ex.Message);
            }
            return result;
        }

        internal static int RunProcessWidthExitCode(string startupExePath, string argument, bool isUseAdmi)
        {
            // -1000 is returned when the process cannot be started, for example when Start throws
            // because the elevation prompt is declined.
            int result = -1000;
            try
            {
                Process p = new Process();
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                // "runas" only takes effect with UseShellExecute set to true, which is why this
                // launch goes through the shell.
                if (isUseAdmi && !principal.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    p.StartInfo.Verb = "runas";
                }
                p.StartInfo.FileName = startupExePath;
                p.StartInfo.Arguments = argument;
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Exited += Cmd_Exited;
                p.Start();
                // Blocks the caller until the child exits.
                p.WaitForExit();
                result = p.ExitCode;
                p.Close();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("run <" + startupExePath + "> exception: " + ex.Message);
            }
            return result;
        }

        private static void Cmd_Exited(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// processName is matched without the ".exe" extension, as Process.GetProcessesByName
        /// expects. Returns true only when at least one process was found and every Kill returned;
        /// the first Kill that throws ends the loop with false.
        /// </summary>
        internal static bool EndProcess(string processName)
        {
            bool result = false;
            try
            {
                Process[] processes = Process.GetProcessesByName(processName);
                if (processes != null && processes.Count() > 0)
                {
                    foreach (Process theProcess in processes)
                    {
                        theProcess.Kill();
                    }
                    result = true;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceWarning("end process <" + processName + "> failed: " + e.Message);
            }
            return result;
        }
    }
}
