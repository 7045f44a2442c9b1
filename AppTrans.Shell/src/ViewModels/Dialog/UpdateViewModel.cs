/*
 * A dialog view model that starts downloading an update archive as soon as it opens, shows
 * progress, and on command hands the installation to UpdateHelper.exe and shuts the application
 * down. Download7z runs on a worker thread: it picks a folder under the system temp path, or an
 * Update folder under the program directory if that fails, then downloads into it and judges
 * success only by whether the file exists. Downloader callbacks feed UpdateProgress and
 * DownloadText, and DownloadSuccess or DownloadFailed switch the panel flags. InstallExcute copies
 * the helper and the 7z files to the temp folder, builds a semicolon-joined argument string,
 * passes it to the helper as UTF-8 byte values, and then shuts the application down. Closing asks
 * for confirmation and stops the downloader.
 */
using AppTrans.Interactive.Enums.PopupWindow;
using calriVio.Downloader.Business;
using calriVio.Utilities;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ProcessOperation;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

namespace AppTrans.Shell.ViewModels.Dialog
{
    internal class UpdateViewModel : PopupWindowViewModelBase
    {
        /// <summary>
        /// Name of the downloaded archive; it is both the download target and the last argument
        /// passed to the helper.
        /// </summary>
        private string _fileName = "apptrans.7z";
        /// <summary>
        /// Source address that each Download7z call downloads from.
        /// </summary>
        private string _7zUrl = "http://downloads.example/apptrans-64.7z";
        /// <summary>
        /// These two flags are reset when a download starts and are set by DownloadSuccess and
        /// DownloadFailed.
        /// </summary>
        private bool _isDownloaded = false;
        private bool _isDownloadSuccess = false;
        /// <summary>
        /// A new instance is created on every download or retry; DialogClosed stops only the latest
        /// one.
        /// </summary>
        private Downloader _downloder;

        /// <summary>
        /// After Download7z this holds the full archive path, and InstallExcute passes its
        /// directory to the helper.
        /// </summary>
        private string _tempPath;

        public UpdateViewModel()
        {
            CommandStart = new DelegateCommand(InstallExcute);
            CommandRetry = new DelegateCommand(RestyExcute);
            CommandUpdateFromWebsite = new DelegateCommand(UpdateFromWebsiteExcute);
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);

            // Opening the dialog starts the download at once, without waiting for a command.
            Download7z();


        }



        private void UpdateFromWebsiteExcute()
        {
            WebTool.OpenWebPage(GetResourceValue("URL_Product"));
        }

        private void RestyExcute()
        {
            // Retry reruns the whole download, which also resets the progress and failure panel.
            Download7z();
        }

        private void InstallExcute()
        {
            // Install now

            try
            {
                SubmitAction("Install Start", "Start");

                var tmpPath = Path.GetTempPath();
                // 更新程序放到临时目录执行，以便更新程序可以结束apptrans.exe进程
                CopyFile("UpdateHelper.exe", "UpdateHelper.exe", tmpPath);
                CopyFile("7z.exe", "7z.exe", tmpPath);
                CopyFile("7z.dll", "7z.dll", tmpPath);

                // With friendly name AppTrans.exe, base C:\App\ and archive
                // C:\T\Update\apptrans.7z, this gives
                // "AppTrans.exe;C:\App\;C:\T\Update;apptrans.7z".
                var args =     AppDomain.CurrentDomain.FriendlyName + ";"
                           + AppDomain.CurrentDomain.BaseDirectory + ";"
                           + Path.GetDirectoryName(_tempPath) + ";"
                           + _fileName;

                // Each UTF-8 byte is written in decimal followed by "||", so "AB" becomes
                // "65||66||", trailing separator included.
                var bytes = System.Text.Encoding.UTF8.GetBytes(args);
                var sb = new StringBuilder();
                foreach (var item in bytes)
                {
                    sb.Append(item);
                    sb.Append("||");
                }


                // The "N" format gives 32 hex digits without hyphens, so the name has no
                // separators; the plain argument string is written to that file.
                var fileName = Guid.NewGuid().ToString("N");
                var path = Path.Combine(Path.GetTempPath(), fileName);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                using (var fileStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    using (StreamWriter sw = new StreamWriter(fileStream))
                    {
                        sw.WriteLine(args);
                    }
                }

                
                var errorStr = "";
                // The helper is started from the temp copy; a start error only records its
                // message.
                ProcessTool.RunProgress(Path.Combine(tmpPath, "UpdateHelper.exe"), sb.ToString(), true, error =>
                {
                    errorStr = error.Message;
                });

                // Shutdown is requested right after the helper starts, whether or not an error
                // message was recorded.
                Application.Current.Shutdown();

                if (!string.IsNullOrEmpty(errorStr))
                {
                    SubmitAction("Install Errort", errorStr);
                }
            }
            catch (Exception error)
            {
                // An exception thrown before Shutdown is only traced, so the application keeps
                // running.
                Trace.TraceError("Start update exe fialed: " + error.Message);
            }
        }

        private void CopyFile(string fileName, string tarName, string targetFolder)
        {
            // Sources come from the program directory, and an existing target is overwritten; a
            // missing source is only traced, not thrown.
            var filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            var targetPath = Path.Combine(targetFolder, tarName);

            if (File.Exists(filePath))
            {
                File.Copy(filePath, targetPath, true);
            }
            else
            {
                Trace.TraceWarning("Update: file noe exists, " + filePath);
            }
        }

        private void Download7z()
        {
            // The UI is reset to a 0% downloading state before the worker thread starts.
            IsShowDownloadFailedPanel = false;
            IsDownloading = true;
            _isDownloaded = false;
            _isDownloadSuccess = false;
            UpdateProgress = 0;
            DownloadText = string.Format(GetResourceValue("MSG_App_Downloading"), "0%");

            FunctionInvoke.InvokeByThread(() =>
            {
                var _url = _7zUrl;

                _tempPath = Path.Combine(Path.GetTempPath(), "calriVio", "Update");

                try
                {
                    // If the temp folder cannot be created, the program directory is tried
                    // instead; a second failure leaves the worker lambda.
                    Directory.CreateDirectory(_tempPath);
                }
                catch (Exception error)
                {
                    _tempPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update");
                    Directory.CreateDirectory(_tempPath);

                }

                // From here on _tempPath names the archive file, not the folder.
                _tempPath = Path.Combine(_tempPath, _fileName);
                _downloder = new Downloader();
                _downloder.DownloadingCallback += _downloder_DownloadingCallback;
                _downloder.Download(_url, _tempPath);

                // Success is judged only by the file being present after Download returns.
                if (File.Exists(_tempPath))
                {
                    DownloadSuccess();
                }
                else
                {
                    DownloadFailed();
                }

            }, "Install", true, error =>
            {
                DownloadFailed();
            });
        }

        private void _downloder_DownloadingCallback(object sender, DownloadingInfoEventArgs e)
        {
            // A progress of 45.678 is rounded to 45.68 and shown as "45.68%".
            var progress = Math.Round(e.CurrentProgressInPercent, 2);
            UpdateProgress = progress;
            DownloadText = string.Format(GetResourceValue("MSG_App_Downloading"), $"{progress}%");
        }

        private void DownloadFailed()
        {
            // The failure panel lets the user retry or go to the website.
            IsShowDownloadFailedPanel = true;
            IsDownloading = false;
            _isDownloaded = true;
            _isDownloadSuccess = false;
        }

        private void DownloadSuccess()
        {
            IsShowDownloadFailedPanel = false;
            IsDownloading = false;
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
            // Stops the downloader of the most recent Download7z call.
            _downloder.Stop();
        }

        public override bool CanClose()
        {
            // The dialog closes only when the user confirms in the yes/no popup.
            return OpenConfirmationWindow(string.Empty, GetResourceValue("MSG_App_ExitConfirm"), ConfirmationWindowButtonType.YesNo);
        }

        /// <summary>
        /// The five texts are queued as dialog parameters before the popup opens, and empty button
        /// keys are passed through unchanged.
        /// </summary>
        protected bool OpenConfirmationWindow(string title, object description, ConfirmationWindowButtonType buttonType, string yesButtonKey = "", string noButtonKey = "")
        {
            AddDialogWindowParameter(ConfirmationWindowTextType.Title, title);
            AddDialogWindowParameter(ConfirmationWindowTextType.Descrption, description);
            AddDialogWindowParameter(ConfirmationWindowTextType.ButtonType, buttonType);
            AddDialogWindowParameter(ConfirmationWindowTextType.YesButtonContent, yesButtonKey);
            AddDialogWindowParameter(ConfirmationWindowTextType.NoButtonContent, noButtonKey);
            return OpenDialogWindow(PopupWindowType.PopupWindow);
        }

        #region 命令

        public DelegateCommand CommandStart { get; }
        public DelegateCommand CommandRetry { get; }
        public DelegateCommand CommandUpdateFromWebsite { get; }

        #endregion

        #region 属性 

        private double updateProgress;
        /// <summary>
        /// Set to 0 when a download starts, then to the rounded percentage from each callback.
        /// </summary>
        public double UpdateProgress
        {
            get { return updateProgress; }
            set
            {
                updateProgress = value;
                RaisePropertyChanged();
            }
        }


        private string downloadText;
        public string DownloadText
        {
            get { return downloadText; }
            set
            {
                downloadText = value;
                RaisePropertyChanged();
            }
        }

        private bool isDownloading;
        public bool IsDownloading
        {
            get { return isDownloading; }
            set
            {
                isDownloading = value;
                RaisePropertyChanged();
            }
        }
        private bool isShowDownloadFailedPanel;
        public bool IsShowDownloadFailedPanel
        {
            get { return isShowDownloadFailedPanel; }
            set
            {
                isShowDownloadFailedPanel = value;
                RaisePropertyChanged();
            }
        }

        #endregion

    }
}
