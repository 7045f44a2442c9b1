/*
 * Runs adb commands through a hidden cmd.exe and writes each non-empty output line to Trace.
 * InitLogcat asks for log lines tagged calriVioADB, and CleanLogcat clears the phone's log buffer.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace calriVio.AndroidCore.Android.Logcat
{
    public class Adlogcat
    {
        public void InitLogcat()
        {
            AsyncCmdExcute("adb logcat -s calriVioADB");
        }

        public void CleanLogcat()
        {
            AsyncCmdExcute("adb logcat -c");
        }

        /// <summary>
        /// Empty lines are skipped. Data is null once the output stream ends, so this check also
        /// drops that final event.
        /// </summary>
        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data))
            {
                Trace.TraceInformation(e.Data);
            }
        }

        private void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data))
            {
                Trace.TraceInformation(e.Data);
            }
        }

        /// <summary>
        /// Feeds the command and then exit to the shell's standard input. Reading must begin after
        /// Start, because BeginOutputReadLine needs a started process with redirected output.
        /// </summary>
        private void AsyncCmdExcute(string paramsStr)
        {
            using (new Process())
            {
                Process p = new Process();
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.FileName = "cmd.exe";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardError = true;
                p.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
                p.ErrorDataReceived += new DataReceivedEventHandler(process_ErrorDataReceived);
                p.Exited += (s, e) => { p.WaitForExit(); p.Close(); };
                p.EnableRaisingEvents = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                p.StandardInput.WriteLine(paramsStr);
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                p.StandardInput.WriteLine("exit");
            }
        }
    }
}
