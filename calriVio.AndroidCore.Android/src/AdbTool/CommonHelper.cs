/*
 * Gives the folder of the running Windows Forms executable, or an empty string if it cannot be
 * read, and kills every process with a given name while ignoring failures.
 */
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;

namespace calriVio.AndroidCore.Android.AdbTool
{
    public static class CommonHelper
    {
        public static string GetStartupPath()
        {
            string startupPath = "";
            try
            {
                // AdbHelper looks for adb.exe in this folder.
                startupPath = Application.StartupPath;
            }
            catch (System.Exception)
            {
            }
            return startupPath;
        }

        public static void KillProgram(string programName)
        {
            try
            {
                // GetProcessesByName takes the name without its ".exe" extension; a failing
                // Kill is skipped quietly and the loop goes on.
                var ps = Process.GetProcessesByName(programName);
                if (ps != null && ps.Count() > 0)
                {
                    foreach (Process p in ps)
                    {
                        try
                        {
                            p.Kill();
                        }
                        catch
                        {
                        }
                        finally
                        {
                            p.Dispose();
                        }
                    }
                }
            }
            catch 
            { 
                
            }
        }
    }
}
