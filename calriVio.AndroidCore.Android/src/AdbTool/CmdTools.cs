/*
 * Runs a command line through cmd.exe and collects its output asynchronously into a StringBuilder.
 * The process field and the builder are static and shared by every call. Each non-empty output
 * line is appended to the builder, so text from successive calls accumulates in it. The command is
 * written to cmd's standard input, and the call waits at most six seconds before closing the
 * process handle.
 */
using System;
using System.Text;
using System.Diagnostics;

namespace calriVio.AndroidCore.Android.AdbTool
{
    /// <summary>
    /// 调用Cmd ，Adb
    /// </summary>
    public static class CmdTools
    {
        private static Process progress = null;

        private static StringBuilder builder = new StringBuilder();

        /// <summary>
        /// Raised on a background thread for each output line; lines are appended without
        /// separators, and empty ones are skipped.
        /// </summary>
        private static void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {

            if (!string.IsNullOrEmpty(e.Data))
            {

                builder.Append(e.Data);

            }

        }
        /// <summary>
        /// 执行指定的命令
        /// </summary>
        /// <param name="paramsStr"></param>
        private static void CmdAdbDevicesExcute(string paramsStr)
        {
            try
            {
                progress = new Process();
                progress.StartInfo.CreateNoWindow = true;//是否创建窗口
                progress.StartInfo.FileName = "cmd.exe";//设置要启动的应用程序

                progress.StartInfo.UseShellExecute = false;
                //重报错信息重定向   
                progress.StartInfo.RedirectStandardError = true;
                progress.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
                progress.StartInfo.RedirectStandardInput = true;
                progress.StartInfo.RedirectStandardOutput = true;
                //启动应用程序
                progress.Start();

                // The command goes to cmd's standard input as one line. Asynchronous reading
                // starts afterwards, and output written before then stays buffered in the pipe.
                progress.StandardInput.WriteLine(paramsStr);
                progress.StandardInput.Close();
                progress.BeginOutputReadLine();
                // Waits at most 6000 ms and then proceeds to close the handle, whether or not cmd
                // has exited.
                progress.WaitForExit(6000);
                return;

            }
            catch (Exception)
            {
                throw;
            }
            finally

            {
                if (progress != null)
                {
                    progress.Close();
                }

            }

        }
    }
}
