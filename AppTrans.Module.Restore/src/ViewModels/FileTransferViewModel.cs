/*
 * Drives the progress page that writes restored data into a folder, in one of two modes chosen by
 * RestoreParameter.IsExportDoc. OnLoaded reads the parameter from navigation, resets the page
 * state and starts a background worker. StartExportDoc hands the job to a HistoryExport and
 * listens to its progress event. StartExport walks TransferDirectoryList itself, creating folders
 * for entries without a source and copying files for the rest. Both workers end by posting
 * InitCompleteUI to the UI thread, which turns the counters into a title, animation and clickable
 * tip; the counters are written on the worker and read on the UI thread.
 */
using AppTrans.Interactive.EventMessage;
using AppTrans.Module.Base.Tools;
using AppTrans.Module.Base.View.Animation;
using AppTrans.Module.Base.ViewModel;
using AppTrans.Module.Restore.Parameter;
using Microsoft.Win32;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using calriVio.Core.iTunesSupport;
using AppTrans.Module.Base.Model;
using calriVio.Core.AndroidSupport;
using calriVio.DB.BackupRecord;
using calriVio.Interactive.Models;
using calriVio.Service.AndroidApk;
using calriVio.Service.AppDownload;
using calriVio.Service.AppStore;
using calriVio.Service.AppTransPackage;
using calriVio.Service.BackupQuery;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Service.WhatsAppTransfer;
using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileFolderDialog;
using calriVio.Utilities.UnitConversion;
using calriVio.Utilities.WPF.UI;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Utilities.ThreadInvoke;
using System.Diagnostics;
using calriVio.Analysis.GoogleTracing;
using Microsoft.Win32.SafeHandles;
using System.Runtime.Remoting.Channels;

namespace AppTrans.Module.Restore.ViewModels
{
    public class FileTransferViewModel : TransferingBaseViewMode
    {
        /// <summary>
        /// Set in OnLoaded from the navigation parameters; the workers, the summary and the
        /// commands all read it.
        /// </summary>
        private RestoreParameter _restoreParameter;
        private double _multiple = 0;
        private double _currentProgress = 0;
        /// <summary>
        /// Counts entries StartExport has processed, successful or not; it drives the percentage
        /// and becomes the export count in the summary.
        /// </summary>
        private int _completedCount = 0;
        /// <summary>
        /// File-mode entries whose source file was missing or whose create or copy threw.
        /// </summary>
        private int _errorCount = 0;
        private HistoryExport _historyExport;
        private string _homeTitle;

        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            base.OnLoaded(routedEventArgs);

            // Without this key no worker is started and the page stays in its reset state.
            if (NavigationParameters.ContainsKey("RestoreParameter"))
            {
                _restoreParameter = NavigationParameters.GetValue<RestoreParameter>("RestoreParameter");
                HomeTitle = _restoreParameter.AppName;

                if (_restoreParameter.IsExportDoc)
                {
                    _historyExport = _restoreParameter.historyExport;
                    TransferAnimation = new AAppToPhone();
                    IsCompleteEntered = false;
                    IsShowComplete = false;
                    IsWaittingAnimation = false;
                    EnIsIndeterminate = false;
                    IsShowWarningTip = false;
                    TransferTitle = GetResourceValue("Transfer_ExportFiles_Title");
                    // The export runs on a task so the UI thread stays free; the returned value is
                    // not awaited.
                    var t = calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByTaskFactory(StartExportDoc, calriVio.Interactive.ThreadInvokeType.TaskFactory);
                }
                else
                {
                    // Counters are reset here so a repeated load starts from zero instead of
                    // adding to an earlier run's counts.
                    _completedCount = 0;
                    _errorCount = 0;
                    _currentProgress = 0;
                    _multiple = 0;
                    TransferAnimation = new AAppToPhone();
                    _multiple = _restoreParameter.TransferDirectoryList.Count / 100;
                    IsCompleteEntered = false;
                    IsShowComplete = false;
                    IsWaittingAnimation = false;
                    EnIsIndeterminate = false;
                    TransferTitle = GetResourceValue("Transfer_ExportFiles_Title");
                    var t = calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByTaskFactory(StartExport, calriVio.Interactive.ThreadInvokeType.TaskFactory);

                }
            }
            // Runs in both modes and also when no parameter was passed.
            IsShowWarningTip = false;
        }

        public override string HomeTitle
        {
            get { return _homeTitle; }
            set { SetProperty(ref _homeTitle, value); }
        }

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home");
        }

        private void StartExportDoc()
        {
            // Subscribing before HistoryToExport is what lets progress raised during the export
            // reach the inherited handler.
            _historyExport._progressValueEvent += _transferBase_ProgressValueEvent;
            // Blocks this worker thread; InitCompleteUI is queued only after it returns.
            _historyExport.HistoryToExport();
            FunctionInvoke.InvokeByMainThread(InitCompleteUI);
        }

        private void StartExport()
        {
            foreach (var file in _restoreParameter.TransferDirectoryList)
            {
                _completedCount++;
                // Percentage after counting this entry, cast to double before dividing: with 4
                // entries the second gives 2 / 4 * 100 = 50.
                _currentProgress = (double)_completedCount / _restoreParameter.TransferDirectoryList.Count * 100;

                // Each entry waits 20 ms, so 500 entries add about 10 seconds regardless of file
                // sizes.
                Thread.Sleep(20);

                // Progress is posted before the copy, so the bar shows 100% while the last entry
                // is still being copied.
                FunctionInvoke.InvokeByMainThread(RefreshProgress);

                // The target is the entry's relative name joined to the chosen folder with a
                // backslash.
                string target = _restoreParameter.ExportDirectoryPath + "\\" + file.Target;
                try
                {
                // An empty source marks the entry as a directory to create; CreateDirectory also
                // creates missing parent folders.
                if (string.IsNullOrWhiteSpace(file.Source))
                {
                    if (!Directory.Exists(target))
                    {
                        Directory.CreateDirectory(target);
                    }
                }
                else if (!string.IsNullOrWhiteSpace(file.Source) && File.Exists(file.Source))
                {
                        // Overwrite is true, so an existing file with the same name is replaced
                        // rather than raising an error.
                        File.Copy(file.Source, target, true);
                }
                else
                {
                    // A source path was given but no file exists there; it is counted without an
                    // exception.
                    _errorCount++;
                }
                }
                catch (System.Exception)
                {
                    // Any failure is counted and the loop moves on, so one bad entry never stops
                    // the rest.
                    _errorCount++;
                }
            }

            // Also runs for an empty list, which leads to a summary with all counts at zero.
            FunctionInvoke.InvokeByMainThread(InitCompleteUI);
        }

        /// <summary>
        /// Opens Explorer at the folder holding the output: HistoryExport's save path in document
        /// mode, the chosen export folder otherwise.
        /// </summary>
        public override void OnCheckReasonCommand()
        {
            if (_restoreParameter.IsExportDoc)
            {
                System.Diagnostics.Process.Start("explorer.exe", _restoreParameter.historyExport._savePath);
            }
            else
            {
                System.Diagnostics.Process.Start("explorer.exe", _restoreParameter.ExportDirectoryPath);
            }
        }

        public override void OnRetryCommand()
        {

        }

        /// <summary>
        /// Builds the result summary on the UI thread. In file mode errorCount is the number of
        /// entries that could not be created or copied, and exportCount equals the list count.
        /// </summary>
        private void InitCompleteUI()
        {
            TransmisionCompleted(true);
            IsShowComplete = true;

            var exportAllCount = 0;
            var errorCount = 0;
            var exportCount = 0;

            // In document mode the counts come from the HistoryExport, read after it has returned
            // or been stopped.
            if (_restoreParameter.IsExportDoc)
            {
                exportAllCount = _restoreParameter.historyExport._count;
                errorCount = _restoreParameter.historyExport._errorCount;
                exportCount = _restoreParameter.historyExport._index;
            }
            else
            {
                exportAllCount = _restoreParameter.TransferDirectoryList.Count;
                exportCount = _completedCount;
                errorCount = _errorCount;
            }

            // RecordDeviceEvent is published only when something was exported and IsLimit was set,
            // as MediaManagerViewModel.OnExport does; clearing it afterwards keeps a later summary
            // on the same parameter object from publishing again.
            if (exportCount > 0 && _restoreParameter.IsLimit)
            {
                EventAggregator.GetEvent<RecordDeviceEvent>().Publish(new RecordModel() { Name = _restoreParameter.DeviceName, Number = _restoreParameter.SerialNumber });
            }
            _restoreParameter.IsLimit = false;

            // The resource text is first filled with "total/processed", and the result is then
            // used as a format string for succeeded and processed: with 10 entries and 2 failures
            // it receives "10/10", then 8 and 10.
            var tip = string.Format((exportAllCount == 1 ? GetResourceValue("Export_AppFile_Tip").Format(string.Format("{0}/{1}", exportAllCount, exportCount)) : GetResourceValue("Export_AppFile_Tip").Format(string.Format("{0}/{1}", exportAllCount, exportCount))), exportCount - errorCount, exportCount);

            var resultCategory = CompleteResultTool.GetResultCategory(errorCount, exportCount);

            Brush ExplianBrush = GetResourceObject("Brush_Foreground_Explian") as Brush;
            Brush underLineBrush = GetResourceObject("Brush_Foreground_Explian") as Brush;

            switch (resultCategory)
            {
                case ResultCategory.AllSuccess:
                    RetryVisibility = Visibility.Collapsed;
                    CompletedAnimation = new ACompletedSuccess();
                    CompletedTitle = GetResourceValue("Result_Transfer_Complete_Title");
                    CompletedTip = UITool.CreateTextBlock(tip, ExplianBrush, true);
                    // The tip ends in a "XXXX" marker, and the same marker is passed with the
                    // detail label and CheckReasonCommand, tying the clickable text to that spot.
                    CompletedTip = UITool.CreateClickTextBlock(tip + "XXXX", underLineBrush, "XXXX", GetResourceValue("Reson_View_Detail"), CheckReasonCommand, "StyleCommonFontButton");
                    break;
                case ResultCategory.PartSuccess:
                    RetryVisibility = Visibility.Collapsed;
                    CompletedAnimation = new ACompletedSuccess();
                    CompletedTitle = GetResourceValue("Result_Transfer_Complete_Title");
                    CompletedTip = UITool.CreateClickTextBlock(tip + "XXXX", underLineBrush, "XXXX", GetResourceValue("Reson_View_Detail"), CheckReasonCommand, "StyleCommonFontButton");
                    break;
                case ResultCategory.AllFailed:
                    // Only the all-failed result shows the retry button, and its link opens the
                    // contact page from resources instead of Explorer.
                    RetryVisibility = Visibility.Visible;
                    CompletedAnimation = new ACompletedFailed();
                    CompletedTitle = GetResourceValue("Result_Transfer_Failed_Title");
                    Brush UnderLineBrush = GetResourceObject("Brush_Foreground_Explian") as Brush;
                    CompletedTip = UITool.CreateClickTextBlock(tip + "XXXX", UnderLineBrush, "XXXX", GetResourceValue("Reason_RelaveUS"), new DelegateCommand(() =>
                    {
                        calriVio.Utilities.TWeb.WebTool.OpenWebPage(GetResourceValue("URL_Contactus"));
                    }), "StyleCommonFontButton");
                    break;
                default:
                    break;
            }

            // Back and Home are enabled again only once the summary has been built.
            IsShowComplete = true;
            IsBackEnable = true;
            IsHomeEnable = true;
        }

        /// <summary>
        /// Only history exports can be stopped; after stopping, the summary is built by the worker
        /// from whatever counts HistoryExport has reached. In file mode this does nothing.
        /// </summary>
        public override void OnStopCommand()
        {
            if (_restoreParameter.IsExportDoc)
            {
                _historyExport.StopExportDoc();
            }
        }

        /// <summary>
        /// Runs on the UI thread and reads _currentProgress as the worker last wrote it, shown with
        /// two decimals: a third of the list shows "33.33%".
        /// </summary>
        private void RefreshProgress()
        {
            IsWaittingAnimation = false;
            TransferProgress = _currentProgress;
            TransferProgressMsg = TransferProgress.ToString("f2") + "%";
        }
    }
}
