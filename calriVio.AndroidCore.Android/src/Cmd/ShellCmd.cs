/*
 * Runs command-line tools as hidden child processes with redirected output. AsyncCmdExcute starts
 * any executable and forwards each non-empty standard-output line to cmdResultEvent as it arrives.
 * SyncCmdExcute runs adb.exe from the application folder, blocks until it exits and returns what
 * it printed. Both use AaptHelper's startup path as working directory, while the adb location
 * comes from this class's own GetStartupPath, which has a fallback.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using calriVio.AndroidCore.Android.ApkTool;

namespace calriVio.AndroidCore.Android.Cmd
{
    public sealed class ShellCmd
    {
        public delegate void CmdResultEventHandler(string cmdResult);
        public event CmdResultEventHandler cmdResultEvent;

        /// <summary>
        /// Runs on a background thread for each output line. Empty lines and the null that marks
        /// end of stream are dropped, so subscribers only receive text.
        /// </summary>
        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!String.IsNullOrEmpty(e.Data))
            {
                String data = e.Data;
                if (cmdResultEvent != null)
                    cmdResultEvent(data);
            }
        }

        /// <summary>
        /// Non-empty error lines go to trace output, never to cmdResultEvent subscribers.
        /// </summary>
        private void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!String.IsNullOrEmpty(e.Data))
            {
                System.Diagnostics.Trace.TraceInformation(e.Data);
            }
        }

        public void AsyncCmdExcute(string filename, string paramsStr)
        {
            Process process = new Process { };
            {
                process.StartInfo.FileName = filename;
                process.StartInfo.Arguments = paramsStr;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;

                process.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
                process.ErrorDataReceived += new DataReceivedEventHandler(process_ErrorDataReceived);

                process.StartInfo.WorkingDirectory = AaptHelper.GetStartupPath();
                process.Start();

                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
            }
        }

        /// <summary>
        /// Returns standard output only; standard error is read to the end and then discarded. If
        /// adb.exe cannot be started, the exception is swallowed and the result is "".
        /// </summary>
        public string SyncCmdExcute(string paramsStr)
        {
            //新建进程对象
            return RunCmd(Path.Combine(GetStartupPath(), "adb.exe"), paramsStr);
        }

        /// <summary>
        /// Runs the given program and waits for it; its whole output, empty too, is also sent to
        /// cmdResultEvent.
        /// </summary>
        public string SyncCmdExcute(string filePath, string paramsStr)
        {
            string output = RunCmd(filePath, paramsStr);
            cmdResultEvent?.Invoke(output);
            return output;
        }

        private string RunCmd(string filePath, string paramsStr)
        {
            String strOutput = "";
            String strError = "";
            try
            {
                using (Process p = new Process())
                {
                    //设置要启动的应用程序
                    p.StartInfo.FileName = filePath;
                    p.StartInfo.Arguments = paramsStr;
                    //是否使用操作系统shell启动
                    p.StartInfo.UseShellExecute = false;
                    // 接受来自调用程序的输入信息
                    p.StartInfo.RedirectStandardInput = true;
                    //输出错误
                    p.StartInfo.RedirectStandardError = true;
                    //输出信息
                    p.StartInfo.RedirectStandardOutput = true;
                    // 不显示程序窗口
                    p.StartInfo.CreateNoWindow = true;
                    //进程窗口状态
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;//窗口隐藏

                    p.StartInfo.WorkingDirectory = AaptHelper.GetStartupPath();
                    p.ErrorDataReceived += (s, e) => { if (e.Data != null) strError += e.Data + Environment.NewLine; };
                    //启动程序
                    p.Start();
                    p.BeginErrorReadLine();
                    //获取输出信息
                    strOutput = p.StandardOutput.ReadToEnd();
                    //获取出错信息
                    // 错误信息由 ErrorDataReceived 异步读取
                    //等待程序执行完退出进程

                    p.WaitForExit();
                    p.Close();

                }
            }
            catch (Exception ex)
            {
            }

            return strOutput;
        }

        /// <summary>
        /// Prefers Application.StartupPath and falls back to AppDomain.CurrentDomain.BaseDirectory
        /// when that throws or is empty, so a folder is still found outside a Windows Forms host.
        /// It returns "" only when both fail.
        /// </summary>
        public static string GetStartupPath()
        {
            string appPath = "";
            try
            {
                appPath = Application.StartupPath;
            }
            catch
            {
            }
            if (String.IsNullOrEmpty(appPath))
            {
                try
                {
                    appPath = AppDomain.CurrentDomain.BaseDirectory;
                }
                catch
                {
                }
            }
            return appPath;
        }
    }
}
