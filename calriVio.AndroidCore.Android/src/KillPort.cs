/*
 * Frees a TCP port by finding the process that listens on it and killing every process whose name
 * matches. FindADBPortProcess runs netstat, then tasklist, each through a hidden cmd.exe. Event
 * handlers parse the output lines into the processID and processName fields, then write exit to
 * the shell so the wait ends early. The result is "0000" when nothing listens or a kill succeeds;
 * otherwise it is the process name.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace calriVio.AndroidCore.Android
{
    public class KillPort
    {
        private string processID = "";
        private string processName = "";
        /// <summary>
        /// The running shell is kept in a field so the output handlers can send it exit.
        /// </summary>
        private Process progress;
        private void process_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data) && e.Data.Contains("LISTENING"))
            {
                string[] datas = e.Data.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                if (datas != null && datas.Length > 0)
                {
                    processID = datas.Last();
                }
                if (progress != null)
                {
                    progress.StandardInput.WriteLine("exit");
                }
            }
        }

        private void findprocess_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            // tasklist pads its columns with runs of spaces, so a line with four spaces is taken
            // as a row. Its first token, such as "adb.exe", becomes the image name.
            if (!string.IsNullOrEmpty(e.Data) && e.Data.Contains("    "))
            {
                string[] datas = e.Data.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                if (datas != null && datas.Length > 0)
                {
                    processName = datas.First();
                    if (progress != null)
                    {
                        progress.StandardInput.WriteLine("exit");
                    }
                }
            }
        } 
        public string FindADBPortProcess(string adbPort)
        {
            string throwMsg = "0001";
            // Only digits are kept, so "5037" stays as is and null becomes "". findstr then
            // matches ":5037 ", the port at the end of an address column.
            string safePort = new string((adbPort ?? "").Where(char.IsDigit).ToArray());
            string command = string.Format("netstat -ano | findstr /C:\":{0} \"", safePort);
            SyncCmdExcute(command, false);
            if (!string.IsNullOrEmpty(processID))
            {
                string tasklistCommand = string.Format("tasklist /NH /FI \"PID eq {0}\"", processID);
                SyncCmdExcute(tasklistCommand, true);
                // KillProcess returns false only when it throws, so the loop retries, up to five
                // times, only after errors.
                for (int i = 0; i < 5; i++)
                {
                    bool killed = KillProcess(processName.Trim());
                    if (killed)
                    {
                        throwMsg = "0000";
                        break;
                    }
                }

                if (throwMsg != "0000")
                {
                    throwMsg = processName.Trim();
                }
            }
            else
            {
                throwMsg = "0000";
            }
            return throwMsg;
        }

        private void SyncCmdExcute(string paramsStr, bool findProcess)
        {
            try
            {
                progress = new Process();
                progress.StartInfo.CreateNoWindow = true;
                progress.StartInfo.FileName = "cmd.exe";
                progress.StartInfo.UseShellExecute = false;
                progress.StartInfo.RedirectStandardError = true;
                if (findProcess)
                {
                    progress.OutputDataReceived += new DataReceivedEventHandler(findprocess_OutputDataReceived);
                }
                else
                {
                    progress.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
                }
                progress.StartInfo.RedirectStandardInput = true;
                progress.StartInfo.RedirectStandardOutput = true;
                progress.Start();
                progress.StandardInput.WriteLine(paramsStr);
                progress.BeginOutputReadLine();
                // Waits at most three seconds. If no line triggered exit, the shell may still be
                // running when Close frees this Process object.
                progress.WaitForExit(3000);
            }
            catch (Exception e)
            {

            }
            finally
            {
                if (progress != null)
                {
                    progress.Close();
                }
            }
        }

        public bool KillProcess(string processName)
        {
            bool isFound = false;
            if (string.IsNullOrEmpty(processName))
            {
                return isFound;
            }
            try
            {
                // Matches the exact name, with or without ".exe", since ProcessName has no
                // extension. isFound becomes true even when no process matched.
                var processs = Process.GetProcesses().Where(p => string.Equals(p.ProcessName, processName, StringComparison.OrdinalIgnoreCase) || string.Equals(p.ProcessName + ".exe", processName, StringComparison.OrdinalIgnoreCase));
                if (processs != null && processs.Count() > 0)
                {
                    foreach (var process in processs)
                    {
                        process.Kill();
                    }
                }
                isFound = true;
            }
            catch (Exception ex)
            {
                isFound = false;
            }
            return isFound;
        }
    }//class
}
