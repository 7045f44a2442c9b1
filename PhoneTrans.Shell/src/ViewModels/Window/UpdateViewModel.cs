/*
 * Runs the in-app update. Opening the dialog starts downloading a 7z archive from the configured
 * update server into a temp folder and reports progress through bound properties. The start
 * command then hands the archive to a helper program and shuts the application down. Download7z
 * resets the view state, downloads inside the delegate given to FunctionInvoke.InvokeByThread, and
 * ends in DownloadSuccess or DownloadFailed, which toggle the downloading and failure panels.
 * Retry repeats the same download, and closing the dialog stops the current Downloader.
 */
using calriVio.Downloader.Business;
using calriVio.Utilities.ProcessOperation;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace PhoneTrans.Shell.ViewModels.Window
{
    class UpdateViewModel : PopupWindowViewModelBase
    {
        bool _isDownloaded = false;//是否下载过，用来重试的
        bool _isDownloadSuccess = false;
        /// <summary>
        /// The local name the archive is saved under, which differs from the file name on the
        /// server in _7zUrl.
        /// </summary>
        private readonly string _fileName = "phonetrans.7z";
        /// <summary>
        /// The configured server address with the archive name appended directly, so ServerAddress
        /// must already end with a path separator.
        /// </summary>
        private readonly string _7zUrl = PhoneTrans.Shell.Utilities.UpdateConfig.AutoUpdate.ServerAddress + "phonetrans-64.7z";
        Downloader _downloder;
        private string _tempPath;

        public UpdateViewModel()
        {
            CommandStart = new DelegateCommand(InstallExcute);
            CommandRetry = new DelegateCommand(RestyExcute);
            CommandUpdateFromWebsite = new DelegateCommand(UpdateFromWebsiteExcute);
        }

        public DelegateCommand CommandStart { get; }
        public DelegateCommand CommandRetry { get; }
        public DelegateCommand CommandUpdateFromWebsite { get; }

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);
            Download7z();
        }

        private void UpdateFromWebsiteExcute()
        {
            WebTool.OpenWebPage(GetResourceValue("URL_Product"));
        }

        private void RestyExcute()
        {
            Download7z();
        }

        private void InstallExcute()
        {
            try
            {
                SubmitAction("Install Start", "Start");
                // The helper and the 7z files are copied from the application directory to the
                // system temp folder, and the helper is started from there. A missing source file
                // only logs a warning, so the helper can then run without it.
                var targetFolder = System.IO.Path.GetTempPath();
                //复制UpdateHelper.exe
                CopyFile("UpdateHelper.exe", "UpdateHelper.exe", targetFolder);
                CopyFile(@"Update\7z.exe", "7z.exe", targetFolder);
                CopyFile(@"Update\7z.dll", "7z.dll", targetFolder);

                // Semicolon-separated arguments for the helper: running executable name,
                // application directory, folder holding the download, and archive name. _tempPath
                // must already hold the downloaded file's path.
                var args = AppDomain.CurrentDomain.FriendlyName + ";" +
                           AppDomain.CurrentDomain.BaseDirectory + ";" +
                           System.IO.Path.GetDirectoryName(_tempPath) + ";" +
                           _fileName;
                // Each UTF-8 byte is written as its decimal value followed by "||"; for example
                // "a;b" gives bytes 97, 59, 98 and the text 97||59||98||.
                var buffer = Encoding.UTF8.GetBytes(args);
                StringBuilder builder = new StringBuilder();
                foreach (var b in buffer)
                {
                    builder.Append(b);
                    builder.Append("||");
                }
                // The same argument string is also written in plain text to a temp file with a new
                // GUID name, after deleting any existing file of that name.
                var tempConfig = Guid.NewGuid().ToString("N");
                string fileTempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), tempConfig);
                if (File.Exists(fileTempPath))
                {
                    File.Delete(fileTempPath);
                }

                using (FileStream fileMemory = new FileStream(fileTempPath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    using (StreamWriter writer = new StreamWriter(fileMemory))
                    {
                        writer.WriteLine(args);
                    }
                }


                string errorMsg = "";
                // Any error that RunProgress reports is kept in errorMsg, and the application is
                // shut down right after the call returns.
                ProcessTool.RunProgress(System.IO.Path.Combine(targetFolder, "UpdateHelper.exe"),
                    builder.ToString(), true, (error) =>
                    {
                        errorMsg = error.Message;
                    });

                System.Windows.Application.Current.Shutdown();

                if (!string.IsNullOrEmpty(errorMsg))
                {
                    SubmitAction("Install Errort", errorMsg);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Start update exe fialed: " + ex.Message);
            }
        }

        private void CopyFile(string fileName, string tarName, string targetFolder)
        {
            // The source is resolved against the application's base directory, and an existing
            // target is overwritten.
            string exeUpdatePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            var targetFilePath = System.IO.Path.Combine(targetFolder, tarName);
            if (System.IO.File.Exists(exeUpdatePath))
            {
                System.IO.File.Copy(exeUpdatePath, targetFilePath, true);
            }
            else
            {
                Trace.TraceWarning("Update: file noe exists, " + exeUpdatePath);
            }
        }

        private void Download7z()
        {
            IsShowDownloadFailedPanel = false;
            IsDownloading = true;//开始下载

            _isDownloaded = false;
            _isDownloadSuccess = false;
            UpdateProgress = 0;
            DownloadText = string.Format(GetResourceValue("MSG_App_Downloading"), 0);

            FunctionInvoke.InvokeByThread(() =>
            {
                string url = _7zUrl;
                // Prefers a calriVio\Update folder under the temp path. If creating it throws, the
                // code falls back to an Update folder next to the application, and a failure there
                // is not caught in this block.
                _tempPath = Path.Combine(System.IO.Path.GetTempPath(), "calriVio", "Update");
                try
                {
                    Directory.CreateDirectory(_tempPath);
                }
                catch (Exception)
                {
                    _tempPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update");
                    Directory.CreateDirectory(_tempPath);
                }

                _tempPath = System.IO.Path.Combine(_tempPath, _fileName);

                _downloder = new Downloader();
                _downloder.DownloadingCallback += _downloder_DownloadingCallback;
                // Success is judged only by whether a file exists at the target path after
                // Download returns; the error delegate passed to InvokeByThread also leads to
                // DownloadFailed.
                _downloder.Download(url, _tempPath);

                if (File.Exists(_tempPath))
                {
                    DownloadSuccess();
                }
                else
                {
                    DownloadFailed();
                }
            }, "Install", true, (string str) => { DownloadFailed(); });
        }

        private void _downloder_DownloadingCallback(object sender, DownloadingInfoEventArgs e)
        {
            // The percent is rounded to two decimals, so 42.3456 becomes 42.35 in both the
            // progress value and the formatted text.
            Double progress = Math.Round((double)e.CurrentProgressInPercent, 2);
            UpdateProgress = progress;
            DownloadText = string.Format(GetResourceValue("MSG_App_Downloading"), progress);
        }

        private void DownloadFailed()
        {
            IsShowDownloadFailedPanel = true;
            IsDownloading = false;   //结束下载
            _isDownloaded = true;
            _isDownloadSuccess = false;
        }

        private void DownloadSuccess()
        {
            IsShowDownloadFailedPanel = false;
            IsDownloading = false;   //结束下载
            _isDownloaded = true;
            _isDownloadSuccess = true;
            DownloadText = GetResourceValue("MSG_App_DownloadComplete");
        }

        private void SubmitAction(string actionName, string actionParams)
        {
        }

        public override void DialogClosed()
        {
            base.DialogClosed();
            // There is a Downloader to stop only if a download has been started.
            _downloder?.Stop();
        }

        double updateProgress;

        /// <summary>
        /// These properties raise PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public double UpdateProgress
        {
            get { return updateProgress; }
            set
            {
                updateProgress = value;
                RaisePropertyChanged("UpdateProgress");
            }
        }

        string downloadText;

        public string DownloadText
        {
            get { return downloadText; }
            set
            {
                downloadText = value;
                RaisePropertyChanged("DownloadText");
            }
        }

        bool isDownloading;

        public bool IsDownloading
        {
            get { return isDownloading; }
            set
            {
                isDownloading = value;
                RaisePropertyChanged("IsDownloading");
            }
        }


        bool isShowDownloadFailedPanel;

        public bool IsShowDownloadFailedPanel
        {
            get { return isShowDownloadFailedPanel; }
            set
            {
                isShowDownloadFailedPanel = value;
                RaisePropertyChanged("IsShowDownloadFailedPanel");
            }
        }
    }
}
