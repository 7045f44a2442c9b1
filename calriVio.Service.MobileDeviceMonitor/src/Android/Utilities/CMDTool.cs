/*
 * Runs a command line through cmd.exe and returns the text it wrote to standard output.
 */
using System;
using System.Diagnostics;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities
{
    /// <summary>
    /// CMD工具
    /// </summary>
    public static class CMDTool
    {
        public static String RunCMDWidthOutput(string arguments)
        {
            try
            {
                // Only stdout is redirected, so stderr text is not captured. If starting or
                // reading fails, the exception text is returned in place of output, so callers
                // always get a string.
                using (var p = new Process() { StartInfo = { CreateNoWindow = true, Arguments = "cmd /c \" " + arguments + " \"", FileName = "cmd.exe", UseShellExecute = false, RedirectStandardOutput = true } })
                {
                    p.Start();
                    return p.StandardOutput.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }
    }
}
