/*
 * Starts DownloadTool.exe from the application folder to fetch components. The project name,
 * profile path and each URL are passed as separate command-line arguments, each quoted and escaped
 * so it arrives unchanged. If the program is missing, only a trace line is written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;

namespace PhoneTrans.Shell.Utilities
{
    /// <summary>
    /// 组件下载工具类
    /// </summary>
    public class DownloadComponentTool
    {
        /// <summary>
        /// 打开下载窗口
        /// </summary>
        /// <param name="projectName">项目名称</param>
        /// <param name="profilePath">ProfileInfo文件路径</param>
        /// <param name="urls">组件下载链接列表</param>
        public static void OpenDownloadWindow(string projectName, string profilePath, List<string> urls)
        {
            // The tool is looked up only next to the application's base directory.
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DownloadTool.exe");
            if (File.Exists(filePath))
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(filePath);

                // The argument order is project name, then profile path, then one argument per
                // URL. Each one ends with a trailing space added by QuoteArgument.
                StringBuilder sb = new StringBuilder();
                sb.Append(QuoteArgument(projectName));
                sb.Append(QuoteArgument(profilePath));
                foreach (var item in urls)
                {
                    sb.Append(QuoteArgument(item));
                }
                string args = sb.ToString();

                // The full argument string is traced before launch.
                Trace.TraceInformation("==start DownloadTool Params is:[" + args + "]");

                if (!string.IsNullOrEmpty(args))
                {
                    startInfo.Arguments = args;
                    using (Process.Start(startInfo))
                    {
                    }
                }
            }
            else
            {
                Trace.TraceInformation("Can`t find DownloadTool.exe in the Path:[" + filePath + "]");
            }
        }

        /// <summary>
        /// 将参数转义并加上引号
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Follows the Windows command-line quoting rules. Backslashes directly before a quote
            // are doubled and the quote is escaped, so a\"b becomes a\\\"b. Null becomes an empty
            // argument.
            string escaped = Regex.Replace(value ?? "", @"(\\*)""", "$1$1\\\"");
            // Trailing backslashes are doubled so that they do not escape the closing quote that
            // is added next. For example, C:\dir\ becomes "C:\dir\\".
            escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
            return "\"" + escaped + "\" ";
        }
    }
}
