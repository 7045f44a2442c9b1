/*
 * Finds the process that holds a given TCP port and tries to end it, and tests whether a port has
 * an active listener. FindADBPortProcess runs netstat and then tasklist through a hidden cmd.exe
 * via SyncCmdExcute. The output handlers pick the PID and then the image name out of the printed
 * lines into the processID and processName fields, and type "exit" so cmd ends early. The fields
 * keep their values between calls on the same instance.
 */
namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.FSocket
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;

    class PortTool
    {
        private string processID = "";

        private string processName = "";

        private Process progress;

        /// <summary>
        /// Returns "0000" when no listening PID is found, or when ProcessTool.EndProcess returns
        /// true for the name within five calls, and otherwise the trimmed process name. The
        /// trailing space in the findstr pattern makes ":5037 " match port 5037 but not 50370.
        /// </summary>
        public string FindADBPortProcess(string adbPort)
        {
            string result = "0001";
            string cmdStr = string.Format("netstat -ano | findstr /C:\":{0} \"", ToCmdSafeValue(adbPort));
            SyncCmdExcute(cmdStr, false);

            if (!string.IsNullOrEmpty(processID))
            {
                string cmdFindProcess = string.Format("tasklist /NH /FI \"PID eq {0}\"", ToCmdSafeValue(processID));
                SyncCmdExcute(cmdFindProcess, true);
                for (int i = 0; i < 5; i++)
                {
                    if (ProcessTool.EndProcess(processName.Trim()))
                    {
                        result = "0000";
                        break;
                    }
                }
                if (result != "0000")
                {
                    result = processName.Trim();
                }
            }
            else
            {
                result = "0000";
            }
            return result;
        }

        /// <summary>
        /// Turns every character other than letters, digits, '.', ':', '-' and '_' into a space, so
        /// quotes, '|' or '&amp;' in the value cannot change the cmd line; for example 12"&amp;x
        /// becomes "12  x". Null or empty input gives an empty string.
        /// </summary>
        private static string ToCmdSafeValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return new string(value.Select(ch => char.IsLetterOrDigit(ch) || ch == '.' || ch == ':' || ch == '-' || ch == '_' ? ch : ' ').ToArray());
        }

        /// <summary>
        /// Writes the command line to the standard input of a new cmd.exe, feeds its output lines
        /// asynchronously to the chosen handler, and waits at most 3 s. The process is kept in the
        /// progress field so a handler can send "exit" to it, and each call replaces that field.
        /// Exceptions are only traced.
        /// </summary>
        private void SyncCmdExcute(string paramsStr, bool findProcess)
        {
            try
            {
                this.progress = new Process();
                this.progress.StartInfo.CreateNoWindow = true;
                this.progress.StartInfo.FileName = "cmd.exe";
                this.progress.StartInfo.UseShellExecute = false;
                this.progress.StartInfo.RedirectStandardError = true;
                if (findProcess)
                {
                    this.progress.OutputDataReceived += new DataReceivedEventHandler(this.findprocess_OutputDataReceived);
                }
                else
                {
                    this.progress.OutputDataReceived += new DataReceivedEventHandler(this.process_OutputDataReceived);
                }
                this.progress.StartInfo.RedirectStandardInput = true;
                this.progress.StartInfo.RedirectStandardOutput = true;
                this.progress.Start();
                this.progress.StandardInput.WriteLine(paramsStr);
                this.progress.BeginOutputReadLine();
                this.progress.WaitForExit(3000);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("kill port exception: " + ex.Message);
            }
            finally
            {
                if (progress != null)
                {
                    progress.Close();
                }
            }
        }

        /// <summary>
        /// Handles tasklist /NH lines. A line holding a run of four spaces is taken as a result
        /// row, and its first space-separated token, the image name, goes into processName.
        /// </summary>
        private void findprocess_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data) && e.Data.Contains("    "))
            {
                string[] temp = e.Data.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                if (temp != null && temp.Length != 0)
                {
                    this.processName = temp.First();
                    if (this.progress != null)
                    {
                        this.progress.StandardInput.WriteLine("exit");
                    }
                }
            }
        }
        /// <summary>
        /// Handles netstat -ano lines. Only a LISTENING row is used, and its last token, the owning
        /// PID, goes into processID; a later matching row overwrites it.
        /// </summary>
        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data) && e.Data.Contains("LISTENING"))
            {
                string[] temp = e.Data.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                if (temp != null && temp.Length != 0)
                {
                    this.processID = temp.Last();
                }

                if (this.progress != null)
                {
                    this.progress.StandardInput.WriteLine("exit");
                }
            }
        }


        /// <summary>
        /// Returns true also when no process matches the name.
        /// </summary>
        public bool KillProcess(string processName)
        {
            bool result = false;

            try
            {
                // Matches the exact process name, with or without the .exe extension. Any
                // exception stops the loop and returns false.
                IEnumerable<Process> processes = Process.GetProcesses().Where(p => string.Equals(p.ProcessName, processName, StringComparison.OrdinalIgnoreCase) || string.Equals(p.ProcessName + ".exe", processName, StringComparison.OrdinalIgnoreCase));

                if (processes != null && processes.Count() > 0)
                {
                    foreach (Process p in processes)
                    {
                        p.Kill();
                    }
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Test port if available.
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public static bool IsPortAbailable(int port)
        {
            // Only TCP listeners count, so a port used by an outgoing connection or by UDP is
            // reported available. Any port is also reported available when the listener query
            // throws.
            bool b = true;
            try
            {
                IPEndPoint ep = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().FirstOrDefault(p => p.Port == port);
                if (ep != null)
                {
                    b = false;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("check port is available failed: " + ex.Message);
            }
            return b;
        }
    }
}
