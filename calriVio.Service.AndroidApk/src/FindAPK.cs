/*
 * Runs AppExtractor.exe from the application's base directory with the quoted package name and a
 * "-u" flag, then returns the tool's output synchronously. Each shell result is passed on through
 * DownloadCompleteEvent as a success flag plus text.
 */
using System;
using calriVio.Service.AndroidApk.Model;
using AppTrans.Interactive.EventMessage;
using calriVio.AndroidCore.Android.Cmd;
using System.IO;
using System.Diagnostics;


namespace calriVio.Service.AndroidApk
{
    public class FindApk : IFindAPK
    {
        
        public event Action<ApkInfoModel> AndroidAPKResultEvent = delegate { };
        public event DownLoadAndroidAPKEvent.DownLoadCompleteHandle DownloadCompleteEvent;
        public string GetAndroidAPK(string PackageName)
        {
            // A null or empty name returns an empty string without starting any process.
            if (string.IsNullOrEmpty(PackageName))
            {
                return "";
            }
            var shell = new ShellCmd();
            var exefilepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppExtractor.exe");
            if (!File.Exists(exefilepath))
            {
                Trace.TraceInformation("TemplateDirectory Cann't Find AppExtractor ");
                return "";
            }

            // Double quotes are removed so the name stays one quoted argument; for example, my"app
            // becomes "myapp" -u.
            string cmdCommand = "\"" + PackageName.Replace("\"", "") + "\" -u";
            shell.cmdResultEvent += new ShellCmd.CmdResultEventHandler(ShellCmd_cmdResultEvent);
            return shell.SyncCmdExcute(exefilepath, cmdCommand);
        }
        void ShellCmd_cmdResultEvent(string cmdResult)
        {
            try
            {
                // A null or empty result is reported as failure, and any other text as success.
                if (string.IsNullOrEmpty(cmdResult))
                {
                    DownloadCompleteEvent?.Invoke(false, cmdResult);
                    return;
                }
                DownloadCompleteEvent?.Invoke(true, cmdResult);
            }
            catch (Exception ex)
            {
                // Exceptions thrown by subscribers are only traced and are not rethrown.
                Trace.TraceError(ex.Message);
            }
        }
    }
}
