/*
 * Runs the restore progress page: OnNavigatedTo reads a RestoreParameter from the navigation
 * parameters, and OnLoaded resets the page and calls StartTransfer, which builds the expected step
 * list and then starts one IAppDataTransfer restore call on a worker thread, chosen by source and
 * device type. The service reports back through the events wired in the constructor. Step events
 * move the highlighted step and the title. Error events mark the step as failed and go on to
 * completion, and the completion path builds the result page from ResultDataManager counts and
 * errorCode. Because StartTransfer and every handler read _restoreParameter, OnNavigatedTo has to
 * have set it before the page loads.
 */
namespace AppTrans.Module.Restore.ViewModels
{
    using AppTrans.Interactive.Enums.Backup;
    using AppTrans.Interactive.Enums.PopupWindow;
    using AppTrans.Interactive.EventMessage;
    using AppTrans.Module.Base.Tools;
    using AppTrans.Interactive.Enums.Transfer;
    using AppTrans.Module.Base.Model;
    using AppTrans.Module.Base.View.Animation;
    using AppTrans.Module.Base.ViewModel;
    using AppTrans.Module.Restore.Enums;
    using DeviceType = AppTrans.Module.Restore.Enums.DeviceType;
    using AppTrans.Module.Restore.Parameter;
    using calriVio.Interactive.Models.SocialModel;
    using calriVio.Service.AndroidApk;
    using calriVio.Service.AndroidApk.Model;
    using calriVio.Service.AppDownload;
    using calriVio.Service.AppTransPackage;
    using calriVio.Service.iTunesBackup.AppDataTransfer;
    using calriVio.Service.MobileDeviceMonitor;
    using calriVio.Utilities.PTApplication;
    using calriVio.Utilities.TWeb;
    using calriVio.Utilities.WPF.UI;
    using Prism.Commands;
    using Prism.Regions;
    using Prism.Services.Dialogs;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using AppTrans.Interactive.EventMessage;
    using calriVio.Analysis.GoogleTracing;

    /// <summary>
    /// Fills the progress, step and result properties it inherits, such as StepCollection,
    /// TransferProgress and CompletedTip, for the restore flow.
    /// </summary>
    public class RestoreTransferViewModel : TransferingBaseViewMode
    {
        /// <summary>
        /// The restore service whose events drive the steps, progress, errors and completion of
        /// this page.
        /// </summary>
        readonly IAppDataTransfer _appDataTransfer;
        readonly IAppleDeviceMonitor _appleDeviceMonitor;
        readonly IAndroidDeviceMonitor _androidDevice;
        /// <summary>
        /// Used by GetAPKList to look up an Android package for each selected app by its name.
        /// </summary>
        readonly IFindAPK _findApk;

        public RestoreTransferViewModel(IAppDataTransfer appDataTransfer, IAppleDeviceMonitor appleDeviceMonitor, IAndroidDeviceMonitor androidDevice, IFindAPK findApk)
        {
            _appDataTransfer = appDataTransfer;
            _appleDeviceMonitor = appleDeviceMonitor;
            _androidDevice = androidDevice;
            _findApk = findApk;
            // Handlers attach once per view model instance; StartTransfer attaches the Google
            // restore handler again only after removing the one from an earlier run.
            _appDataTransfer.CompleteEvent += _appDataTransfer_CompleteEvent;
            _appDataTransfer.ProgressValueEvent += _transferBase_ProgressValueEvent;
            _appDataTransfer.ErrorEvent += _appDataTransfer_ErrorEvent;
            _appDataTransfer.TransferBackupOrRestoreHandle += _appDataTransfer_TransferBackupOrRestoreHandle;
            _appDataTransfer.StepEvent += _appDataTransfer_StepEvent;
        }

        /// <summary>
        /// Keeps only the service's result code, which later selects the failure text; the message
        /// argument is not stored.
        /// </summary>
        private void _appDataTransfer_TransferBackupOrRestoreHandle(int Code, string msg = "")
        {
            errorCode = Code;
        }

        /// <summary>
        /// Runs the base home handling, then navigates to the restore home page.
        /// </summary>
        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home");
        }

        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            base.OnLoaded(routedEventArgs);
            IsWaittingAnimation = true;
            EnIsIndeterminate = true;
            TransferTitle = GetResourceValue("Transfer_Restore_Title");
            WarningTip = GetResourceValue("Restore_Warning_TransferTip");
            TransferAnimation = new AAppToPhone();
            // Clearing the steps and _currentStep stops the first step event of a new run from
            // marking a step of the old run as complete.
            StepCollection.Clear();
            _currentStep = null;

            StartTransfer();
        }

        /// <summary>
        /// Set in OnNavigatedTo and read by every transfer and result method; handlers also write
        /// IsTransferSuccess, IsLimit and IsTransferSkiped back into it.
        /// </summary>
        RestoreParameter _restoreParameter;
        /// <summary>
        /// Last failure code, set by the service handlers or by CheckExtracFile and reset to 0 on
        /// each navigation; it is passed to CompleteResultTool to pick the failure text.
        /// </summary>
        private int errorCode;

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            ResultDataManager.ClearRecord();
            errorCode = 0;
            // If the key is absent, the parameter from an earlier navigation stays in use.
            if (NavigationParameters.ContainsKey("RestoreParameter"))
            {
                _restoreParameter = NavigationParameters.GetValue<RestoreParameter>("RestoreParameter");
            }
            // The Google case sets no ScreenName, so the previous screen name stays in place for
            // analytics.
            switch (_restoreParameter.RestoreSourcetType)
            {
                case RestoreSourcetTypeEnum.iTunes:
                    CommonInfo.GetInstance().ScreenName = "iTunes Backup Restore -> Processing";
                    HomeTitle = "R_Main_Itunes_Title";
                    break;
                case RestoreSourcetTypeEnum.AppTrans:
                    CommonInfo.GetInstance().ScreenName = "AppTrans Backup Restore -> Processing";
                    HomeTitle = "R_Main_App_Title";
                    break;
                case RestoreSourcetTypeEnum.Google:
                    HomeTitle = "R_Main_Google_Title";
                    break;
            }
        }

        /// <summary>
        /// Builds a fresh APKList for a restore to an Android device. Each selected app name is
        /// looked up with _findApk, the JSON reply is parsed as ApkInfoModel, and a download entry
        /// is added. An empty reply, a null parse or an exception records AppNoSearchResults for
        /// that app instead. StartTransfer calls it on the worker thread.
        /// </summary>
        public void GetAPKList()
        {
            _restoreParameter.APKList = new List<AppDownloadModel>();
            _restoreParameter.SelectAppList.ForEach(i =>
            {

                var result = _findApk.GetAndroidAPK(i.AppName);
                AppDownloadModel model = new AppDownloadModel();

                if (!string.IsNullOrEmpty(result))
                {
                    try
                    {

                        var androidModel = Newtonsoft.Json.JsonConvert.DeserializeObject<ApkInfoModel>(result);
                        if (androidModel == null)
                        {
                            ResultDataManager.Instance.Record(TransmissionType.AppStore, EnumTransferResult.AppNoSearchResults, i.AppName);
                            System.Diagnostics.Trace.TraceWarning("It does not search result.");
                            // This return leaves only the lambda for this app, so ForEach goes on
                            // with the next selected app.
                            return;
                        }
                        else
                        {
                            new calriVio.Internet.NetworkToolkit.HttpReqNetClientExtend().RequestHttpByteData(androidModel.icon);
                            model.DownloadUrl = androidModel.url_download;
                            model.PackageName = androidModel.packagename;
                            model.PackageName = i.AppName;

                            _restoreParameter.APKList.Add(model);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Covers exceptions from the parse and from the icon request alike; both
                        // are recorded the same way as an app with no search result.
                        ResultDataManager.Instance.Record(TransmissionType.AppStore, EnumTransferResult.AppNoSearchResults, i.AppName);
                        System.Diagnostics.Trace.TraceError("GetAPKList - reslut Error: " + result + ",Exception:" + ex.Message);
                    }
                }
                else
                {

                    // An empty lookup result is recorded for this app only; the loop continues and
                    // the transfer that follows runs with whatever APKList holds.
                    ResultDataManager.Instance.Record(TransmissionType.AppStore, EnumTransferResult.AppNoSearchResults, i.AppName);
                }
            });
        }

        public void StartTransfer()
        {
            // Resets the result counts and the progress UI so each run starts from zero.
            ResultDataManager.ClearRecord();
            TransferProgress = 0;
            IsCompleteEntered = false;
            IsShowComplete = false;
            IsWaittingAnimation = true;
            EnIsIndeterminate = true;
            WarningTip = GetResourceValue("Restore_Warning_TransferTip");

            var appDataType = GetTransferDateType();

            // The total is the number of selected apps for iTunes and AppTrans sources, and the
            // number of WhatsApp accounts for Google; for example, three selected apps give a
            // total of 3.
            if (_restoreParameter.RestoreSourcetType != RestoreSourcetTypeEnum.Google)
            {
                ResultDataManager.Instance.AddTotalCount(_restoreParameter.SelectAppList.Count);
            }
            else
            {
                ResultDataManager.Instance.AddTotalCount(_restoreParameter.socialDetailModel.Count);
            }

            // Steps have to exist before the worker starts, because step events look up their step
            // in StepCollection.
            InitStepCollection();

            // Removing the handler before the Google branch adds it again keeps a single Google
            // handler across repeated runs; removing a handler that is not attached leaves the
            // event unchanged.
            _appDataTransfer.TransferBackupOrRestoreHandle -= _appDataTransfer_GoogleRestoreHandle;

            // Runs the restore on a thread named RestoreTransferThread; the last lambda sends an
            // error string to the same handler that the service's ErrorEvent uses.
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
            {
                // Branch order matters: a data-only AppTrans backup is checked first for any
                // device, then Google, then iPhone targets, then iTunes to a device other than an
                // iPhone, and last an AppTrans package to such a device.
                if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.AppTrans && _restoreParameter.SelectBackupItem.AppType == AppDataType.AppData)
                {
                    // Passes the bundle IDs of every selected app together with the insert list,
                    // as the iPhone branches do.
                    _appDataTransfer.RestoreAppTransNoApp(_restoreParameter.SelectInsertAppList, _restoreParameter.SelectAppList.Select(i => i.BundleID).ToList(), _restoreParameter.QueryKey, _restoreParameter.DeviceId, appDataType);
                }
                else if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.Google)
                {
                    var list = _restoreParameter.socialDetailModel.Select(j => j.Account).ToList();

                    // While attached, any code the service reports through this event ends the run
                    // as a failure in _appDataTransfer_GoogleRestoreHandle.
                    _appDataTransfer.TransferBackupOrRestoreHandle += _appDataTransfer_GoogleRestoreHandle;

                    if (_restoreParameter.DeviceType == DeviceType.Android)
                    {
                        // The service is handed a command; when it runs that command, the WhatsApp
                        // import guide dialog opens on the UI thread with the device id as its
                        // description.
                        _appDataTransfer.RestoreGoogleWhatsAppChatToAndroid(_restoreParameter.DeviceId, list, _restoreParameter.CurrentGoogleBackup.BackupPath, new DelegateCommand(() =>
                        {
                            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
                            {
                                DialogParameters parameters = new DialogParameters();
                                parameters.Add(ConfirmationWindowTextType.Descrption, _restoreParameter.DeviceId);
                                DialogService.ShowDialog(PopupWindowType.WhatsAppimportGuider, parameters, null);
                            });
                        }));
                    }
                    else
                    {
                        _appDataTransfer.RestoreGoogleWhatsAppChatToIOS(_restoreParameter.DeviceId, list, _restoreParameter.CurrentGoogleBackup.BackupPath);
                    }
                }
                else if (_restoreParameter.DeviceType == DeviceType.iPhone)
                {
                    switch (_restoreParameter.RestoreSourcetType)
                    {
                        case RestoreSourcetTypeEnum.iTunes:
                            _appDataTransfer.RestoreiTunesByQueryKey(_restoreParameter.SelectInsertAppList, _restoreParameter.SelectAppList.Select(i => i.BundleID).ToList(), _restoreParameter.QueryKey, _restoreParameter.DeviceId, appDataType);
                            break;
                        case RestoreSourcetTypeEnum.AppTrans:
                            _appDataTransfer.RestoreAppTransPackge(_restoreParameter.SelectInsertAppList, _restoreParameter.SelectAppList.Select(i => i.BundleID).ToList(), _restoreParameter.QueryKey, _restoreParameter.DeviceId, appDataType);
                            break;
                    }
                }
                else if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.iTunes)
                {
                    // The lookups run on this thread before the transfer, so the transfer gets a
                    // list that can be shorter than the selection when apps were not found.
                    GetAPKList();
                    _appDataTransfer.TrasferiOSToAndroidDevice(_restoreParameter.DeviceId, _restoreParameter.APKList);
                }
                else
                {
                    // Keeps the selected apps whose BundleID appears in SelectInsertAppList, in
                    // selection order; for example, with A, B and C selected and an insert list of
                    // C and A, androidList holds A then C.
                    var androidList = new List<AppItemModel>();
                    _restoreParameter.SelectAppList?.ForEach(I =>
                   {
                       if (_restoreParameter.SelectInsertAppList.FirstOrDefault(J => I.BundleID == J) is object)
                           androidList.Add(I);
                   });
                    // Each run extracts into its own new temp folder, and the extracted file paths
                    // are passed in place of bundle IDs.
                    var apktranFilePath = ExtractFileFromAppTransPack(androidList, GetTempDir());
                    _appDataTransfer.RestoreAppTransPackge(_restoreParameter.SelectInsertAppList, apktranFilePath, _restoreParameter.QueryKey,
                        _restoreParameter.DeviceId, appDataType);
                }
            }, "RestoreTransferThread", true, (error) => { _appDataTransfer_ErrorEvent("", error); });
        }

        /// <summary>
        /// Treats any reported code as a failure. It marks the current step as failed and builds
        /// the result page directly, without _appDataTransfer_CompleteEvent, so IsCompleteEntered
        /// is not set on this path.
        /// </summary>
        private void _appDataTransfer_GoogleRestoreHandle(int code, string msg)
        {
            errorCode = code;
            _currentStep.IsError = true;
            _restoreParameter.IsTransferSuccess = false;
            InitCompleteUI();
            IsShowComplete = true;
        }

        /// <summary>
        /// A restore to an Android device is always App. For any other device, both flags give All
        /// and only IsTransferApp gives App. Every other combination gives AppData, including the
        /// case where both flags are false.
        /// </summary>
        private AppDataType GetTransferDateType()
        {
            AppDataType appDataType;
            if (_restoreParameter.DeviceType == DeviceType.Android)
            {
                appDataType = AppDataType.App;
            }
            else
            {
                if (_restoreParameter.IsTransferApp && _restoreParameter.IsTransferAppData)
                {
                    appDataType = AppDataType.All;
                }
                else if (_restoreParameter.IsTransferApp && !_restoreParameter.IsTransferAppData)
                {
                    appDataType = AppDataType.App;
                }
                else
                {
                    appDataType = AppDataType.AppData;
                }
            }

            return appDataType;
        }

        //android restore need
        private List<string> ExtractFileFromAppTransPack(List<AppItemModel> list, string saveDir)
        {
            List<string> extracPath = new List<string>();
            AnalysePack pack = new AnalysePack();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].LocalPath.EndsWith(".apptrans"))
                {
                    var singlePath = pack.ExtrationSignleFile(list[i].LocalPath, saveDir);
                    if (CheckExtracFile(list[i].LocalPath, singlePath))
                    {
                        extracPath.Add(singlePath);
                    }
                }
            }
            return extracPath;
        }

        //android restore need
        private bool CheckExtracFile(string orignalPath, string path)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
            {
                ResultDataManager.Instance.Record(TransmissionType.AppStoreData, EnumTransferResult.ExtractFile, System.IO.Path.GetFileName(orignalPath));
                errorCode = 601;
                return false;
            }
            return true;
        }

        //android restore need
        private string GetTempDir()
        {
            string backupPath = System.IO.Path.Combine(ApplicationTool.GetAttachmentTempPath(), Guid.NewGuid().ToString());
            if (!System.IO.Directory.Exists(backupPath))
            {
                System.IO.Directory.CreateDirectory(backupPath);
            }
            return backupPath;
        }


        /// <summary>
        /// Stores the step so OnStopCommand can pass it to the service. Cancel is enabled by
        /// default and disabled for the restore and data steps. When the step changes, the previous
        /// step is marked complete and the matching entry starts processing; repeated events for
        /// the same step only refresh the title.
        /// </summary>
        private void _appDataTransfer_StepEvent(TransferStepEnums msg)
        {
            _currentStepEnum = msg;
            IsEnableCanel = true;
            if (_currentStep is null || _currentStep.TransferStep != msg)
            {
                if (_currentStep is object)
                {
                    _currentStep.Complete = true;
                }

                // A step missing from StepCollection leaves _currentStep null, so the next step
                // change marks nothing as complete; for example, Downloading then Installing marks
                // Downloading complete.
                _currentStep = StepCollection.FirstOrDefault(p => p.TransferStep == msg);
                if (_currentStep is object) _currentStep.Processing = true;
                EnIsIndeterminate = true;
                if (_currentStep is object)
                {
                    _currentStep.Processing = true;
                    EnIsIndeterminate = true;
                }
            }

            switch (msg)
            {
                case TransferStepEnums.BackupTargetDevice:
                    {
                        TransferTitle = GetResourceValue("Transfer_WhatsApp_Step_BackupTarget");
                    }
                    break;
                case TransferStepEnums.Downloading:
                    {
                        TransferTitle = GetResourceValue("Transfer_DownloadApp_Title");
                    }
                    break;
                case TransferStepEnums.Installing:
                    {
                        TransferTitle = GetResourceValue("Transfer_InstallApp_Title_Tip");
                    }
                    break;
                case TransferStepEnums.StartRestore:
                case TransferStepEnums.TransferAppData:
                case TransferStepEnums.RestoreAppData:
                    {
                        IsEnableCanel = false;
                        TransferTitle = GetResourceValue("Transfer_Restore_Title");
                    }
                    break;
                // Sets the bar to 100 and stops the waiting animation; the result page itself
                // appears only when completion is reported.
                case TransferStepEnums.FinishedStep:
                    {
                        TransferTitle = GetResourceValue("Result_Restore_Complete_Title");
                        IsWaittingAnimation = false;
                        if (_currentStep is object)
                        {
                            _currentStep.ProcessValue = 100;
                            _currentStep.Complete = true;
                        }

                        TransferProgress = 100;
                    }
                    break;
                case TransferStepEnums.MergeData:
                    {
                        TransferTitle = GetResourceValue("Transfer_ExtractData_Title");
                    }
                    break;
                case TransferStepEnums.StartWriteData:
                    {
                        TransferTitle = GetResourceValue("Transfer_MigrationData_Title");
                    }
                    break;
                case TransferStepEnums.BackupDevice:
                    {
                        TransferTitle = GetResourceValue("Transfer_BackupData_Title");
                        break;
                    }
            }
        }

        private void Install()
        {
            _currentStepEnum = TransferStepEnums.Installing;
        }

        /// <summary>
        /// The three-step list for app-only restores.
        /// </summary>
        private void Download_Install()
        {
            InitProgressStep(TransferStepEnums.Downloading, TransferStepEnums.Installing, TransferStepEnums.FinishedStep);
            _currentStepEnum = TransferStepEnums.Downloading;
        }

        /// <summary>
        /// The steps that the transfer service reports for this restore, in their order.
        /// </summary>
        private void InitStepCollection()
        {
            // A Google restore to an iOS device shows five steps, with MergeData and
            // TransferAppData added; a restore to an Android device shows four.
            if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.Google)
            {
                if (_restoreParameter.DeviceType == DeviceType.Android)
                    InitProgressStep(TransferStepEnums.BackupTargetDevice, TransferStepEnums.StartWriteData, TransferStepEnums.StartRestore, TransferStepEnums.FinishedStep);
                else
                    InitProgressStep(TransferStepEnums.BackupTargetDevice, TransferStepEnums.MergeData, TransferStepEnums.StartWriteData, TransferStepEnums.TransferAppData, TransferStepEnums.FinishedStep);
            }
            else if (GetTransferDateType() == AppDataType.App)
            {
                // App-only restores take this path, and so does every non-Google restore to an
                // Android device, because GetTransferDateType returns App for it: Downloading,
                // Installing, FinishedStep.
                Download_Install();
            }
            else
            {
                // All and AppData restores add RestoreAppData before FinishedStep.
                InitProgressStep(TransferStepEnums.Downloading, TransferStepEnums.Installing, TransferStepEnums.RestoreAppData, TransferStepEnums.FinishedStep);
            }
        }

        /// <summary>
        /// The file name and message are not used here; any error is shown as a failed completion.
        /// </summary>
        private void _appDataTransfer_ErrorEvent(string fileName, string msg)
        {
            if (_currentStep is object)
            {
                _currentStep.IsError = true;
            }

            _appDataTransfer_CompleteEvent(false);
        }

        /// <summary>
        /// The argument is the success flag. The work is posted to the UI thread, because the
        /// service and the worker thread raise this event off it.
        /// </summary>
        private void _appDataTransfer_CompleteEvent(bool msg)
        {
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
            {
                _restoreParameter.IsTransferSuccess = msg;
                IsCompleteEntered = true;
                InitCompleteUI();
                IsShowComplete = true;
            });
        }
        /// <summary>
        /// Called from completion, from the Google handler and from the stop confirmation. On the
        /// UI thread, a successful run with IsLimit set publishes the device record. IsLimit is
        /// then cleared so a later call does not publish again. The result is sent to analytics for
        /// the source, and the Google source takes the WhatsApp layout.
        /// </summary>
        private void InitCompleteUI()
        {
            TransmisionCompleted(true);
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
            {
                var result = _restoreParameter.IsTransferSuccess ? "Success" : "Failure";

                if (_restoreParameter.IsTransferSuccess && _restoreParameter.IsLimit)
                {
                    EventAggregator.GetEvent<RecordDeviceEvent>().Publish(new RecordModel() { Name = _restoreParameter.DeviceName, Number = _restoreParameter.SerialNumber });
                }
                _restoreParameter.IsLimit = false;
                switch (_restoreParameter.RestoreSourcetType)
                {
                    case RestoreSourcetTypeEnum.iTunes:
                        CommonInfo.GetInstance().ScreenName = "iTunes Backup Restore -> Complete";
                        TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.iTunesBackup, EventAction.iTunesRestoreResult, "Result:" + result, _restoreParameter.GoogleTraceDic);
                        break;
                    case RestoreSourcetTypeEnum.AppTrans:
                        CommonInfo.GetInstance().ScreenName = "AppTrans Backup Restore -> Complete";
                        TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.AppTransBackup, EventAction.AppTransRestoreResult, "Result:" + result, _restoreParameter.GoogleTraceDic);
                        break;
                    case RestoreSourcetTypeEnum.Google:
                        TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.WhatsAppBackup, EventAction.WhatsAppRestoreComlpetion, "Result:" + result, _restoreParameter.GoogleTraceDic);
                        break;
                }
                if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.Google)
                {
                    WhatsAppResult();
                    return;
                }
                OtherAppResult();

            });
        }

        /// <summary>
        /// Success shows a text formatted with a count of 1. Failure shows the text
        /// CompleteResultTool.AllFailed picks from errorCode, with a clickable part that opens the
        /// contact page.
        /// </summary>
        private void WhatsAppResult()
        {
            IsShowComplete = true;
            IsBackEnable = true;

            if (_restoreParameter.IsTransferSuccess)
            {
                CompletedAnimation = new ACompletedSuccess();
                CompletedTitle = GetResourceValue("Result_Transfer_Success_Title");
                var text = string.Format(GetResourceValue("A_AllApp_Success"), 1);
                var foreBrush = GetResourceObject("Brush_Foreground_Explian") as Brush;
                CompletedTip = UITool.CreateTextBlock(text, foreBrush);
            }
            else
            {
                CompletedAnimation = new ACompletedFailed();
                CompletedTitle = GetResourceValue("Result_Transfer_Failed_Title");
                var foreBrush = GetResourceObject("Brush_Foreground_Explian") as Brush;
                var o = false;
                var text = CompleteResultTool.AllFailed(ModelEnum.Restore, errorCode, out o);
                CompletedTip = UITool.CreateClickTextBlock(text + "XXXX", foreBrush, "XXXX", GetResourceValue("Reason_RelaveUS"), new DelegateCommand(() =>
                {
                    WebTool.OpenWebPage(GetResourceValue("URL_Contactus"));
                }));
            }
        }

        /// <summary>
        /// Builds the result page for iTunes and AppTrans restores from ResultDataManager counts,
        /// errorCode and the kind of data restored.
        /// </summary>
        private void OtherAppResult()
        {
            IsShowComplete = true;
            IsBackEnable = true;

            var failCount = (int)ResultDataManager.FailedCount;
            // Selected apps missing from the insert list count as successes; for example, 2
            // recorded successes, 5 selected and 3 inserted give 2 + 5 - 3 = 4.
            var successCount = (int)ResultDataManager.SuccessCount + _restoreParameter.SelectAppList.Count - _restoreParameter.SelectInsertAppList.Count;

            TransmisionCompleted(true);

            // True when any record failed with a general restore error or a WhatsApp authorization
            // error; it helps choose the result text.
            var hasAuthCount = ResultDataManager.Instance.ResultList.Any(j => j.FailedLocation == TransmissionType.Restore_General_Error || j.FailedLocation == TransmissionType.RecordWhatsApp_Auth);

            var isWarning = false;

            var text = CompleteResultTool.GetResult(ModelEnum.Restore, GetTransferDateType(), failCount, successCount, errorCode, hasAuthCount, out isWarning);


            // The category from the two counts picks the layout; only the all-failed layout shows
            // Retry, and only with a warning does it add the contact link.
            var category = CompleteResultTool.GetResultCategory(failCount, successCount);
            switch (category)
            {
                case ResultCategory.AllSuccess:
                    {
                        RetryVisibility = Visibility.Collapsed;
                        CompletedAnimation = new ACompletedSuccess();
                        CompletedTitle = GetResourceValue("Result_Restore_Success_Title");
                        var foreBrush = GetResourceObject("Brush_Foreground_Explian") as Brush;
                        CompletedTip = UITool.CreateTextBlock(text, foreBrush);
                    }
                    break;
                case ResultCategory.PartSuccess:
                    {
                        RetryVisibility = Visibility.Collapsed;
                        CompletedAnimation = new ACompletedSuccess();
                        CompletedTitle = GetResourceValue("Result_Restore_Complete_Title");
                        var foreBrush = GetResourceObject("Brush_Foreground_Explian") as Brush;
                        CompletedTip = UITool.CreateClickTextBlock(text + "XXXX", foreBrush, "XXXX", GetResourceValue("Reson_View_Detail"), new DelegateCommand(() =>
                        {
                            DialogService.Show(PopupWindowType.ErrorDetail);
                        }));

                    }
                    break;
                case ResultCategory.AllFailed:
                    {
                        RetryVisibility = Visibility.Visible;
                        CompletedAnimation = new ACompletedFailed();
                        CompletedTitle = GetResourceValue("Result_Restore_Failed_Title");
                        var foreBrush = GetResourceObject("Brush_Foreground_Explian") as Brush;
                        if (isWarning)
                        {
                            CompletedTip = UITool.CreateClickTextBlock(text + "XXXX", foreBrush, "XXXX", GetResourceValue("Reason_RelaveUS"), new DelegateCommand(() =>
                            {
                                WebTool.OpenWebPage(GetResourceValue("URL_Contactus"));
                            }));
                        }
                        else
                        {
                            CompletedTip = UITool.CreateTextBlock(text, foreBrush);
                        }

                    }
                    break;
            }
            ResultRightButton = GetResourceValue("PT_Ok_Button");
        }

        /// <summary>
        /// Passes the current step and a confirmation callback to the service. Confirming marks the
        /// run as skipped, builds the result page and returns true; cancelling returns false.
        /// </summary>
        public override void OnStopCommand()
        {
            _appDataTransfer.StopTransfer(_currentStepEnum, () =>
            {
                if (OpenConfirmationWindow(GetResourceValue("Transfer_StopTransfer_Title"), ConfirmationWindowButtonType.OKCancel, "", ""))
                {
                    IsSkip = true;
                    _restoreParameter.IsTransferSkiped = true;
                    TransmisionCompleted(true);
                    InitCompleteUI();
                    IsShowComplete = true;
                    return true;
                }
                else
                {
                    return false;
                }
            });
        }

        public override void OnCheckReasonCommand()
        {
        }

        /// <summary>
        /// Retry goes back one page in the navigation journal instead of restarting the transfer
        /// here.
        /// </summary>
        public override void OnRetryCommand()
        {
            Journal.GoBack();
        }

        /// <summary>
        /// Only the disconnection of the target device matters: its id is cleared and
        /// IsDeviceDisconnected is set, and other devices are ignored.
        /// </summary>
        protected override void CheckDevice(string devPtr)
        {
            if (devPtr.Equals(_restoreParameter.DeviceId))
            {
                _restoreParameter.DeviceId = "";
                IsDeviceDisconnected = true;
            }
        }

        /// <summary>
        /// Runs the base back handling with false, then navigates to the restore home page.
        /// </summary>
        public override void OnBack()
        {
            base.OnBack(false);
            ToNextPage("Main_Restore_Home");
        }

        /// <summary>
        /// Holds a resource key chosen by source in OnNavigatedTo, for example R_Main_Itunes_Title.
        /// </summary>
        private string _homeTitle;

        public override string HomeTitle
        {
            get { return _homeTitle; }
            set { SetProperty(ref _homeTitle, value); }
        }
    }
}
