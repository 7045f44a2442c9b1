/*
 * Runs the aapt tool found beside the application to dump an apk's badging details and returns the
 * text output. GetApkDetailes finds aapt.exe through getLocationAaptPath and GetStartupPath. It
 * quotes the apk path into the "dump badging" arguments and passes them to startaaptcmd, which
 * starts a hidden process and collects its output. A missing tool, a missing apk or a failed
 * launch each ends in an empty string rather than an exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace calriVio.Core.AndroidSupport.ApkTool
{
    public class AaptHelper
    {
        private const string aaptName = "aapt.exe";
        static string command_dumpapk = "dump badging {0}";
        static string errorCode = "";

         
        /// <summary>
        /// 获取apk详情
        /// </summary>
        /// <param name="apkfullPath">apk绝对路径</param>
        /// <returns>aapt命令处理结果</returns>
        public static string GetApkDetailes(string apkfullPath)
        {
            string filepath = getLocationAaptPath();
            // Both aapt and the apk must exist; otherwise "" is returned and no process is
            // started.
            if (!string.IsNullOrEmpty(filepath) && File.Exists(apkfullPath))
            {
                // The quotes keep a path with spaces as one argument, e.g. dump badging "C:\My
                // Apps\a.apk".
                string aaptstr = string.Format(command_dumpapk, "\"" + apkfullPath + "\"");
                return startaaptcmd(filepath, aaptstr);
            }
            return "";
        }
        /// <summary>
        /// 执行aapt命令方法
        /// </summary>
        /// <param name="fullpath">aapt绝对路径</param>
        /// <param name="argument">参数集</param>
        /// <returns>aapt命令处理结果</returns>
        private static string startaaptcmd(string fullpath, string argument)
        {
            string strOutput = "";
            try
            {
                Process p = new Process
                {
                    StartInfo =
                    {
                        FileName = fullpath,
                        Arguments = argument,
                        UseShellExecute = false, 
                        RedirectStandardInput = true,
                        RedirectStandardError = true,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Hidden,
                        WorkingDirectory = Path.GetDirectoryName(fullpath)
                    }
                }; p.Start();
                // Stderr is drained on another task while stdout is read here, so a full error
                // pipe cannot block the tool and stall the stdout read.
                var errorTask = p.StandardError.ReadToEndAsync();
                strOutput = p.StandardOutput.ReadToEnd();
                errorCode = errorTask.Result;//判断 标准错误输出 是否为空.
                if (string.IsNullOrEmpty(errorCode))
                {
                    errorCode = strOutput;
                }
                p.WaitForExit();
                p.Close();
            }
            catch (Exception)
            {
                
            }
            // Any exception leaves whatever output had been read, usually "".
            return strOutput;
        }
        
        private static string getLocationAaptPath()
        {
            string filepath = "";
            string startpath = GetStartupPath();
            if (!string.IsNullOrEmpty(startpath))
            {
                // aapt.exe must sit directly in the startup folder; "" is returned when it does
                // not.
                filepath = Path.Combine(startpath, aaptName);
                if (!File.Exists(filepath))
                {
                    Trace.TraceInformation("aapt file not exist!");
                    filepath = "";
                }
            }    
            return filepath;
        }
        /// <summary>
        /// 获取程序根目录
        /// </summary>
        /// <returns>根目录string</returns>
        public static string GetStartupPath()
        {
            string userAppPath = "";
            try
            {
                // Application.StartupPath comes from Windows Forms; on failure the error is traced
                // and "" is returned.
                userAppPath = Application.StartupPath;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Get Software Startup Path Is Error." + ex.Message);
            }
            return userAppPath;

        }
    }
}
