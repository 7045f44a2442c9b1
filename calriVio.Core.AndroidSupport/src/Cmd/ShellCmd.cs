/*
 * Runs command-line tools, by default adb.exe beside the application, and hands back their output.
 * AsyncCmdExcute starts a hidden process and returns at once, raising cmdResultEvent for each
 * stdout line as it arrives and tracing stderr lines. RunCmd runs a process to completion and
 * returns all its stdout. The one-argument SyncCmdExcute points RunCmd at adb.exe, and the
 * two-argument form also raises cmdResultEvent once with the whole output. Every process starts in
 * the application's startup folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using calriVio.Core.AndroidSupport.ApkTool;

namespace calriVio.Core.AndroidSupport.Cmd
{
    public sealed class ShellCmd
    {
        /// <summary>
        /// 定义回调执行函数的委托（有参数事件处理）
        /// </summary>
        public delegate void CmdResultEventHandler(string cmdResult);
        /// <summary>
        /// 定义cmd发出结果的事件
        /// </summary>
        public event CmdResultEventHandler cmdResultEvent;         

        /// <summary>
        /// Runs on a thread that Process uses for async reads, not on the caller's thread; the null
        /// Data that marks end of stream is skipped along with empty lines.
        /// </summary>
        void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {

            if (!string.IsNullOrEmpty(e.Data))
            {
                // With no subscriber the line is dropped.
                if (cmdResultEvent != null)
                {
                    cmdResultEvent.Invoke(e.Data);
                }
            }
  

        }

        /// <summary>
        /// Error lines only go to the trace log.
        /// </summary>
        void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data))
            {
               Trace.TraceInformation(e.Data);
             }
 
        }

        /// <summary>
        /// 异步执行CMD命令
        /// </summary>
        /// <param name="filename">运行程序</param>
        /// <param name="paramsStr">参数</param>
        public void AsyncCmdExcute(string filename, string paramsStr)
        {
            Process proc = new Process();
            {
                //设置Cmd命令参数信息
                proc.StartInfo.FileName = filename;
                proc.StartInfo.Arguments = paramsStr;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardError = true;

                //注册数据接收事件
                proc.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
                proc.ErrorDataReceived += new DataReceivedEventHandler(process_ErrorDataReceived);

                // The process's current directory is the startup folder, so relative paths in its
                // arguments resolve there.
                proc.StartInfo.WorkingDirectory = AaptHelper.GetStartupPath();
                proc.Start();

                // Without these calls the data-received events are never raised.
                proc.BeginOutputReadLine();
                proc.BeginErrorReadLine();
            }
        }

        /// <summary>
        /// 调用CMD的命令（带反馈结果）
        /// </summary>
        /// <param name="paramsStr"></param>
        public string SyncCmdExcute(string paramsStr)
        {
            // Example: paramsStr "devices" runs adb.exe devices from the startup folder and
            // returns its stdout.
            return RunCmd(Path.Combine(GetStartupPath(), "adb.exe"), paramsStr);
        }

        /// <summary>
        /// Runs the given program and waits for it; its whole output, empty too, is also sent to
        /// cmdResultEvent.
        /// </summary>
        public string SyncCmdExcute(string filename, string paramsStr)
        {
            string output = RunCmd(filename, paramsStr);
            cmdResultEvent?.Invoke(output);
            return output;
        }

        private string RunCmd(string fileNam, string paramsStr)
        {
            string output = "";
            try
            {
                Process p = new Process
                {
                    StartInfo =
                    {
                        FileName = fileNam,
                        Arguments = paramsStr,
                        UseShellExecute = false,
                        RedirectStandardInput = true,
                        RedirectStandardError = true,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Hidden,
                        WorkingDirectory = AaptHelper.GetStartupPath()
                    }
                };
                string erroMessage = "";
                p.ErrorDataReceived += (s, e) => { if (e.Data != null) erroMessage += e.Data + Environment.NewLine; };
                p.Start();
                // Stderr is read asynchronously, so a tool that fills its pipe cannot stall the
                // read of stdout.
                p.BeginErrorReadLine();
                // ReadToEnd returns once the process closes stdout, and WaitForExit then lets the
                // async stderr handler finish.
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                p.Close();
            }
            catch (Exception ex)
            {
                Trace.TraceError("Start adb Exception:" + ex.Message);
            }
            // A failed start leaves output as "", and only the trace records the failure.
            return output;
        }


        public static string GetStartupPath()
        {
            string userAppPath = "";
            try
            {
                userAppPath = Application.StartupPath;
            }
            catch
            {

            }
            // Application.StartupPath may be unavailable outside a Windows Forms app, so the
            // AppDomain base directory is used instead; "" is returned only if both fail.
            if (string.IsNullOrEmpty(userAppPath))
            {
                try
                {
                    userAppPath = AppDomain.CurrentDomain.BaseDirectory;
                }
                catch
                {

                }
            }
            return userAppPath;

        }
    }
}
