/*
 * Starts external programs and either collects their console output or waits for their exit code;
 * it can also kill processes by name. Failures are written to Trace instead of thrown.
 * RunProcessWidthOutput then returns the output stored before the failure (empty if the process
 * never started), RunProcessWidthExitCode returns -1000 and EndProcess returns false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities
{
    /// <summary>
    ///  进程工具类
    /// </summary>
    static class ProcessTool
    {
        /// <summary>
        /// 运行进程并返回控制台的输出结果
        /// </summary>
        /// <param name="startupExePath"></param>
        /// <param name="argument"></param>
        /// <returns></returns>
        internal static string RunProcessWidthOutput(string startupExePath, string argument)
        {
            string output = "";
            try
            {
                // The program runs with its own folder as working directory, so relative paths it
                // uses resolve there. Stdin is redirected but nothing is ever written to it.
                Process cmd = new Process()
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
                        WindowStyle=ProcessWindowStyle.Hidden,
                        WorkingDirectory = Path.GetDirectoryName(startupExePath)
                    }
                };
                cmd.Start();
                // Stderr is read in the background while stdout is read, so neither pipe can fill
                // and block the process.
                var errorTask = cmd.StandardError.ReadToEndAsync();
                output = cmd.StandardOutput.ReadToEnd();
                // The stderr task is awaited only after stdout has been read to its end. Any
                // stderr text is traced but not returned.
                var errorOutput = errorTask.Result;
                if (!string.IsNullOrEmpty(errorOutput))
                {
                    Trace.TraceError($"run <{startupExePath}> return error: {errorOutput}");
                }
                // WaitForExit follows the reads, which end when the process closes its output
                // streams.
                cmd.WaitForExit();
                cmd.Close();
            }
            catch (Exception ex)
            {
                Trace.TraceError($"run <{startupExePath}> exception: {ex.Message}");
            }
            return output;
        }

        /// <summary>
        /// 运行进程并返回退出代码
        /// </summary>
        /// <param name="startupExePath"></param>
        /// <param name="argument"></param>
        /// <param name="isUseAdmi"></param>
        /// <returns></returns>
        internal static int RunProcessWidthExitCode(string startupExePath, string argument, bool isUseAdmi)
        {
            // This value is returned when the process cannot be started or awaited, for example
            // when the user refuses an elevation prompt.
            int exitCode = -1000;
            try
            {
                Process cmd = new Process();

                //是否使用管理员身份运行
                WindowsPrincipal wp = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                // Elevation through runas is requested only when admin rights are asked for and
                // the current user is not already in the Administrators role. The verb takes
                // effect only with UseShellExecute set to true, which also rules out redirecting
                // output.
                if (isUseAdmi && !wp.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    cmd.StartInfo.Verb = "runas";
                }

                cmd.StartInfo.FileName = startupExePath;
                cmd.StartInfo.Arguments = argument;
                cmd.StartInfo.UseShellExecute = true;
                cmd.StartInfo.CreateNoWindow = true;
                cmd.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                cmd.Exited += Cmd_Exited;
                cmd.Start();
                cmd.WaitForExit();
                // ExitCode is read only after WaitForExit, because it is unavailable while the
                // process is still running.
                exitCode = cmd.ExitCode;
                cmd.Close();
            }
            catch (Exception ex)
            {
                Trace.TraceError($"run <{startupExePath}> exception: {ex.Message}");
            }
            return exitCode;
        }

        private static void Cmd_Exited(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// 结束某个进程
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        internal static bool EndProcess(string processName)
        {
            bool success = false;
            try
            {
                // processName is matched without the ".exe" extension. Returns false when no
                // process matches. If a Kill throws, the method returns false even when earlier
                // processes were already killed.
                Process[] myProcess = Process.GetProcessesByName(processName);
                if (myProcess != null && myProcess.Length > 0)
                {
                    foreach (var item in myProcess)
                    {
                        item.Kill();
                    }
                    success = true;
                }
            }
            catch(Exception ex)
            {
                Trace.TraceWarning($"end process <{processName}> failed: {ex.Message}");
            }
            return success;
        }
    }
}
