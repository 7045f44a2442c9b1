/*
 * Runs aapt.exe from the application folder with a dump badging command and returns its raw
 * standard output for ApkHelper to parse. getLocationAaptPath finds the tool, startaaptcmd runs it
 * and waits for it to finish, and GetStartupPath supplies the folder, which other classes also use
 * as a process working directory.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace calriVio.AndroidCore.Android.ApkTool
{
    /// <summary>
    /// android的aapt工具，用于获取apk信息
    /// </summary>
    public class AaptHelper
    {
        private const string aaptName = "aapt.exe";
        private static string command_dumpapk = "dump badging {0}";

        /// <summary>
        /// Holds the last run's standard error, or its standard output when nothing was written to
        /// error, and is overwritten on every run.
        /// </summary>
        private static string errorCode = "";
        /// <summary>
        /// Returns "" when aapt.exe is missing or apkfullPath does not exist; otherwise aapt dumps
        /// the package at apkfullPath.
        /// </summary>
        public static string GetApkDetailes(string apkfullPath)
        {
            var aaptPath = getLocationAaptPath();
            //检测aapt    
            if (!string.IsNullOrEmpty(aaptPath) && File.Exists(apkfullPath))
            {
                return startaaptcmd(aaptPath, String.Format(command_dumpapk, "\"" + apkfullPath + "\""));
            }
            return "";
        }
        /// <summary>
        /// 启动aapt-获取apk的标识
        /// </summary>
        /// <returns></returns>
        private static string startaaptcmd(string fullpath, string argument)
        {
            // Output is read fully before WaitForExit, so the method returns only after aapt
            // finishes. Any failure to start or read is swallowed and gives "".
            string ret = "";
            try
            {
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = fullpath;
                    p.StartInfo.Arguments = argument;
                    p.StartInfo.UseShellExecute = false;    //是否使用操作系统shell启动
                    p.StartInfo.RedirectStandardInput = true; // 接受来自调用程序的输入信息
                    p.StartInfo.RedirectStandardError = true;//输出错误
                    p.StartInfo.RedirectStandardOutput = true;//输出信息
                    p.StartInfo.CreateNoWindow = true; // 不显示程序窗口
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;//窗口隐藏
                    p.StartInfo.WorkingDirectory = Path.GetDirectoryName(fullpath);//设置此工作目录
                    p.Start();//启动程序

                    var errorTask = p.StandardError.ReadToEndAsync();
                    //获取输出信息
                    ret = p.StandardOutput.ReadToEnd();
                    //获取出错信息
                    errorCode = errorTask.Result;
                    if(string.IsNullOrEmpty(errorCode))
                    {
                        errorCode = ret;
                    }
                    p.WaitForExit();
                    p.Close();
                }
            }
            catch (Exception ex) { }

            return ret;
        }

        /// <summary>
        /// 获取路径下的aapt文件路径
        /// </summary>
        /// <returns></returns>
        private static string getLocationAaptPath()

        {
            // Returns "" when the startup folder is unknown or aapt.exe is not in it.
            string fullpath = "";
            var startPath = GetStartupPath();
            if (!string.IsNullOrEmpty(startPath))
            {
                fullpath = Path.Combine(startPath, aaptName);
                if (!File.Exists(fullpath))
                {
                    Trace.TraceInformation("aapt file not exist!");
                    fullpath = "";
                }
            }
            return fullpath;
        }

        /// <summary>
        /// Unlike ShellCmd.GetStartupPath this has no fallback, so it returns "" whenever
        /// Application.StartupPath throws.
        /// </summary>
        public static string GetStartupPath()
        {
            string appPath = "";
            try
            {
                appPath = Application.StartupPath;
            }
            catch (Exception)
            {
            }
            return appPath;
        }
    }
}
