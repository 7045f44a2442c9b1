/*
 * Runs one transfer of apps or chat data from a source phone to a target phone, shows its
 * progress, and then shows its result. OnNavigatedTo stores the TransferParameter. OnLoaded then
 * builds the step list in InitionPanel and calls StartTransfer, which picks a direction method on
 * a background thread. In OtherApp mode the work goes to the IAppDataTransfer service, and this
 * class reacts to its step, progress and complete events. In WhatsApp mode a chain of backup,
 * merge and restore objects runs, and each completion handler starts the next stage. All paths
 * share _transferParameter, _currentStep and errorCode, and they end in InitCompleteUI or
 * CreateBackFailTip, which fill the completion panel on the UI thread.
 */
using AppTrans.Interactive.EventMessage;
using AppTrans.Interactive.Enums.ErrorCode;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Module.Transfer.Enums;
using AppTrans.Module.Base.Model;
using AppTrans.Module.Base.Tools;
using AppTrans.Module.Base.ViewModel;
using AppTrans.Module.Transfer.Model;
using AppTrans.Theme.Default.Controls;
using calriVio.Core.iTunesSupport;
using calriVio.QRCoder;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Service.MobileDeviceMonitor;
using Prism.Commands;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.UI;
using calriVio.Analysis.GoogleTracing;
using AppTrans.Module.Base.Enums;
using calriVio.Utilities.TWeb;
using calriVio.Service.AppStore;
using calriVio.Service.AndroidApk.Model;
using Newtonsoft.Json;
using calriVio.Service.AndroidApk;
using calriVio.Utilities.PTApplication;
using System.Diagnostics;
using System.Windows.Media.Imaging;
using calriVio.Service.BackupExecutor;
using calriVio.Service.BackupExecutor.Enum;
using AppTrans.Module.Base.View.Animation;
using calriVio.Service.WhatsApp.Backup;
using calriVio.Service.WhatsAppTransfer.Transfer;
using calriVio.Service.iTunesBackup.DataExtract;
using calriVio.Service.BackupExecutor.Service;
using CommonServiceLocator;
using calriVio.Service.AppDownload;
using AppTrans.Interactive.Enums.Backup;
using calriVio.Service.BackupExecutor.Model;
using calriVio.Core.iPhoneConnector;
using System.Threading;
namespace AppTrans.Module.Transfer.ViewModels.ToPhone
{
    /// <summary>
    /// Uses the step collection, progress, title and completion properties of
    /// TransferingBaseViewMode, and drives them from service callbacks that may arrive on worker
    /// threads.
    /// </summary>
    public class AppTransferViewModel : TransferingBaseViewMode
    {
        #region Private 
        /// <summary>
        /// Set once in OnNavigatedTo and read by every stage. IsTransferSuccess and IsLimit are
        /// written during the run, and CheckDevice blanks the device IDs when a phone disconnects.
        /// </summary>
        TransferParameter _transferParameter;

        /// <summary>
        /// Service used for OtherApp transfers in every direction and for all AndroidToIOS runs
        /// outside WhatsApp mode. Handlers are attached at the start of each run and detached by
        /// UnloadEvent.
        /// </summary>
        calriVio.Service.iTunesBackup.AppDataTransfer.IAppDataTransfer _IAppDataTransfer;
        /// <summary>
        /// Fetched from the service locator rather than injected. Its GetPhoneIP turns an Android
        /// device ID into the address that BackupAndroid and WhatsAppToAndroidTransfer connect to.
        /// </summary>
        IAndroidDeviceMonitor androidDevice;
        IAppStore _appStore;

        /// <summary>
        /// QR generator used only by SafariUrlCreated, to draw the install link.
        /// </summary>
        private IQRCodeTik _QRCodeTik;
        /// <summary>
        /// StartTransfer resets this to -1. CreateBackFailTip treats -1 as an error with no code,
        /// and any other value picks a code-specific failure text from CompleteResultTool.
        /// </summary>
        int errorCode;
        /// <summary>
        /// Folder of the source iPhone's backup. A source-backup handler writes it, and the later
        /// merge stage reads it.
        /// </summary>
        private string sourceIOSBackupPath;
        /// <summary>
        /// Folder of the source Android's chat backup in the Android-to-iPhone chain, read by
        /// IOSBackupDevice_Completed for the merge.
        /// </summary>
        private string _androidSouerceWhatsAppBackup;
        /// <summary>
        /// Folder of the source Android's chat backup in the Android-to-Android chain, read by
        /// BackupTargetAndroid_WA_CompleteEvent.
        /// </summary>
        private string SourceAndroidBackuppath;

        #endregion
        #region Property
        


        private BitmapImage _qrImage;

        /// <summary>
        /// QR code bound by the view. It is only assigned inside SafariUrlCreated's main-thread
        /// block.
        /// </summary>
        public BitmapImage QRImage
        {
            get { return _qrImage; }
            set { SetProperty(ref _qrImage, value); }
        }

        /// <summary>
        /// Reports this page as the Transfer stage to the base view model, whatever the direction
        /// or mode.
        /// </summary>
        public override Step CurrentStep
        {
            get
            {
                return Step.Transfer;
            }
        }

        #endregion
        #region Home

        /// <summary>
        /// Runs the base home handling first, then navigates the main region back to the transfer
        /// home page.
        /// </summary>
        public override void OnHome()
        {
            base.OnHome();
            this.ToNextPage(AppTrans.Interactive.Enums.CommonView.RegionName.Main_Transfer_Home);
        }
        #endregion
        #region Construct


        /// <summary>
        /// HomeTitle holds a resource key, not display text. The Android monitor comes from the
        /// service locator, and the other services are injected.
        /// </summary>
        public AppTransferViewModel(IAppDataTransfer IAppDataTransfer, IAppStore appStore,
            IQRCodeTik QRCodeTik)
        {
            this.HomeTitle = "T_Main_Title";
            _IAppDataTransfer = IAppDataTransfer;
            androidDevice = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
            _appStore = appStore;
            _QRCodeTik = QRCodeTik;
        }

        #endregion
        #region Method
       
        /// <summary>
        /// Starts the run chosen by STDeiveType. A direction value outside the four cases starts
        /// nothing, so the page keeps its waiting state.
        /// </summary>
        private void StartTransfer()
        {
            // A fresh run must not keep the code from an earlier failure, so the failure text
            // falls back to the generic one unless a handler records a new code.
            errorCode = -1;
            this.HomeTitle = "T_Main_Title";
            WarningTip = GetResourceValue("Transfer_Warning_TransferTip");
            // The direction methods start long device work, so they run off the UI thread. This is
            // why the later handlers marshal UI changes with InvokeByMainThread.
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
            {
                Trace.TraceInformation(string.Format("Start Transfer {0} by {1}", _transferParameter.DataType, _transferParameter.STDeiveType));
                switch (_transferParameter.STDeiveType)
                {
                    case SourceToTargerType.IOSToIOS:
                        IOSToIOSTransfer();
                        break;
                    case SourceToTargerType.IOSToAndroid:
                        IOSToAndroid();
                        break;
                    case SourceToTargerType.AndroidToAndroid:
                        AndroidToAndroid();
                        break;
                    case SourceToTargerType.AndroidToIOS:
                        AndroidToIOS();
                        break;
                }
            });
        }
        #region IOS To IOS
        /// <summary>
        /// In OtherApp mode the handlers are attached before the service call, so no early step or
        /// progress events are lost. In WhatsApp mode it starts a chain: source backup, then
        /// WA_IOSSourceBackupDevice_Completed, target backup, WA_IOSTargetBackupDevice_Completed,
        /// merge, and restore.
        /// </summary>
        private void IOSToIOSTransfer()
        {
            if (_transferParameter.appMode == AppMode.OtherApp)
            {
                _IAppDataTransfer.StepEvent += _IAppDataTransfer_StepEvent;
                _IAppDataTransfer.ProgressValueEvent += _transferBase_ProgressValueEvent;
                _IAppDataTransfer.ErrorEvent += _IAppDataTransfer_ErrorEvent;
                _IAppDataTransfer.FileMessageEvent += _IAppDataTransfer_FileMessageEvent;
                // Keeps the code the service reports for its backup or restore, so OtherAppResult
                // and CompleteResultTool can choose a code-specific text.
                _IAppDataTransfer.TransferBackupOrRestoreHandle += (code, s) =>
                {
                    errorCode = code;
                };
                _IAppDataTransfer.CompleteEvent += _IAppDataTransfer_CompleteEvent;

                // Passes both device IDs, the package list, the data type and otherAppleID. The
                // service decides which steps to report from the data type, matching the list that
                // InitionPanel built.
                _IAppDataTransfer.TrasferiOSToiOSDevice(_transferParameter.SourceDeviceID, _transferParameter.TargetDeviceID, _transferParameter.AppPackageList, _transferParameter.DataType, _transferParameter.otherAppleID);
            }
            else if (_transferParameter.appMode == AppMode.WhatsApp)
            {
                var sourcePhone = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().GetPhone(_transferParameter.SourceDeviceID);
                // Each backup gets its own GUID-named folder under the application cache, so
                // backups of the two phones, or of repeated runs, never share a folder.
                var backupFolder = Path.Combine(ApplicationTool.GetApplicationCachePath(), Guid.NewGuid().ToString());
                var backupDevice = new BackupOrRestoreDevice(sourcePhone, BackupExcuteType.Backup, backupFolder);
                backupDevice.Progress += BackupOrRestoreDevice_Progress;
                backupDevice.Completed += WA_IOSSourceBackupDevice_Completed;
                backupDevice.Error += BackupDevice_Error;
                // Announces BackupDevice before the backup starts, so the step list and title move
                // to the first stage before any progress arrives.
                _IAppDataTransfer_StepEvent(TransferStepEnums.BackupDevice);
                Trace.TraceInformation("Backup Source Device WhatsApp");
                backupDevice.Backup();
            }
        }

        /// <summary>
        /// First completion in the iPhone-to-iPhone chat chain. On success it keeps the source
        /// backup path and backs up the target iPhone into a new folder. On failure it shows the
        /// backup failure tip.
        /// </summary>
        private void WA_IOSSourceBackupDevice_Completed(BackupEventArgs obj)
        {
            if (obj.Result)
            {
                // Must be saved before the target backup starts, because
                // WA_IOSTargetBackupDevice_Completed reads it as the merge source.
                sourceIOSBackupPath = obj.BackupPath;
                var targetPhone = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().GetPhone(_transferParameter.TargetDeviceID);
                var backupFolder = Path.Combine(ApplicationTool.GetApplicationCachePath(), Guid.NewGuid().ToString());
                var backupDevice = new BackupOrRestoreDevice(targetPhone, BackupExcuteType.Backup, backupFolder);
                backupDevice.Progress += BackupOrRestoreDevice_Progress;
                backupDevice.Completed += WA_IOSTargetBackupDevice_Completed;
                backupDevice.Error += BackupDevice_Error;
                _IAppDataTransfer_StepEvent(TransferStepEnums.BackupTargetDevice);
                Trace.TraceInformation("Backup Target Device WhatsApp");
                backupDevice.Backup();
            }
            else
            {
                Trace.TraceInformation("Backup SourceDevice WhatsApp Result is Failed");
                CreateBackFailTip(OprateType.Backup);
            }
        }

        /// <summary>
        /// Second completion in the iPhone-to-iPhone chat chain. It merges the source backup into
        /// the target's backup and then restores that merged folder onto the target phone.
        /// </summary>
        private void WA_IOSTargetBackupDevice_Completed(BackupEventArgs obj)
        {
            if (obj.Result)
            {
                // MergeData hides the cancel button, because the merge and restore that follow
                // are not offered for cancel.
                _IAppDataTransfer_StepEvent(TransferStepEnums.MergeData);
                // The first argument is false here and true in the Android-source chain in
                // IOSBackupDevice_Completed. The source path comes from the shared field, and the
                // target is this backup's folder.
                var iOStoIos = new WhatsAppToiOSTransfer(false, sourceIOSBackupPath, obj.BackupPath);
                iOStoIos.MergeProgress += WhatsAppToiOSTransfer_MergeProgress;
                iOStoIos.CurrentStep += WhatsAppToAndroidTransfer_CurrentStep;
                // The result is checked as soon as StartTransfer returns, so the restore only
                // starts after the merge has reported success.
                if (iOStoIos.StartTransfer())
                {
                    _IAppDataTransfer_StepEvent(TransferStepEnums.RestoreAppData);
                    // Restores the same folder that was backed up and merged. Only this chain
                    // hooks PrepareRestore and passes a backup type to Restore.
                    var restoreiOS = new BackupOrRestoreDevice(ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().GetPhone(_transferParameter.TargetDeviceID), BackupExcuteType.Restore, obj.BackupPath);
                    restoreiOS.Progress += RestoreDevice_Progress;
                    restoreiOS.PrepareRestore += RestoreDevice_PrepareRestore;
                    restoreiOS.Completed += RestoreDevice_Completed;
                    restoreiOS.Error += RestoreDevice_Error;
                    restoreiOS.Restore(BackupTypeEnum.Whatsapp);
                }
                else
                {
                    Trace.TraceInformation("Transfer WhatsApp to Phones Result is Failed");
                    _transferParameter.IsTransferSuccess = false;
                    _currentStep.IsError = true;
                    InitCompleteUI();
                }
            }
            else
            {
                CreateBackFailTip(OprateType.Backup);
            }
        }

        /// <summary>
        /// Hooked before the iPhone-to-iPhone restore. It asks ManifestManage to delete every
        /// domain not in the two listed ones from the backup at path, so the restore carries only
        /// those domains. It returns DeleteDomains' result to the restore object.
        /// </summary>
        private bool RestoreDevice_PrepareRestore(string path)
        {
            return ManifestManage.Instence.DeleteDomains(path, "domain NOT in ('AppDomainGroup-group.net.whatsapp.WhatsApp.shared' , 'AppDomain-net.whatsapp.WhatsApp')");
        }

        /// <summary>
        /// Keeps the restore's code, so CreateBackFailTip shows the code-specific text instead of
        /// the generic one.
        /// </summary>
        private void RestoreDevice_Error(OperationErrorCode obj, int ErrorCode)
        {
            Trace.TraceInformation("Restore WhatsApp to Phones Result is Failed");
            errorCode = ErrorCode;
            CreateBackFailTip(OprateType.Restore);
        }
        #endregion
        #region IOS To Android

        /// <summary>
        /// In OtherApp mode it calls the service with only the target ID and APKList. In WhatsApp
        /// mode it backs up the source iPhone, and IOSSourceBackupDevice_Completed then backs up
        /// the target Android.
        /// </summary>
        private void IOSToAndroid()
        {
            if (_transferParameter.appMode == AppMode.OtherApp)
            {
                _IAppDataTransfer.StepEvent += _IAppDataTransfer_StepEvent;
                _IAppDataTransfer.ProgressValueEvent += _transferBase_ProgressValueEvent;
                _IAppDataTransfer.ErrorEvent += _IAppDataTransfer_ErrorEvent;
                _IAppDataTransfer.FileMessageEvent += _IAppDataTransfer_FileMessageEvent;
                _IAppDataTransfer.CompleteEvent += _IAppDataTransfer_CompleteEvent;


                // The same handlers as the iPhone-to-iPhone branch are attached, except the
                // backup-or-restore code callback.
                _IAppDataTransfer.TrasferiOSToAndroidDevice(_transferParameter.TargetDeviceID, _transferParameter.APKList);
            }
            else if (_transferParameter.appMode == AppMode.WhatsApp)
            {
                var sourcePhone = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().GetPhone(_transferParameter.SourceDeviceID);
                var backupFolder = Path.Combine(ApplicationTool.GetApplicationCachePath(), Guid.NewGuid().ToString());
                var backupDevice = new BackupOrRestoreDevice(sourcePhone, BackupExcuteType.Backup, backupFolder);
                backupDevice.Progress += BackupOrRestoreDevice_Progress;
                backupDevice.Completed += IOSSourceBackupDevice_Completed;
                backupDevice.Error += BackupDevice_Error;
                _IAppDataTransfer_StepEvent(TransferStepEnums.BackupDevice);
                backupDevice.Backup();
            }
        }

        /// <summary>
        /// Second stage of the iPhone-to-Android chat chain. It stores the iPhone backup path and
        /// backs up the target Android into a new cache folder.
        /// </summary>
        private void IOSSourceBackupDevice_Completed(BackupEventArgs obj)
        {
            // The direction is checked again, so this handler only moves on for iOS-to-Android.
            // A failed backup shows the failure tip, as in iOS-to-iOS.
            if (obj.Result && _transferParameter.STDeiveType == SourceToTargerType.IOSToAndroid)
            {
                sourceIOSBackupPath = obj.BackupPath;
                // BackupAndroid reaches the phone by this address, looked up from the target's
                // device ID.
                var androidIP = androidDevice.GetPhoneIP(_transferParameter.TargetDeviceID);
                var androidwaPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), Guid.NewGuid().ToString());
                var backupAndroid = new BackupAndroid(androidIP, androidwaPath);
                // Only progress and completion are hooked. A failed Android backup is reported
                // through the success flag of CompleteEvent.
                backupAndroid.ProcessCountEvent += BackupAndroid_ProcessCountEvent;
                backupAndroid.CompleteEvent += BackupAndroidTarget_CompleteEvent;
                _IAppDataTransfer_StepEvent(TransferStepEnums.BackupTargetDevice);
                backupAndroid.Backup();
            }
            else if (!obj.Result)
            {
                Trace.TraceInformation("Backup SourceDevice WhatsApp Result is Failed");
                CreateBackFailTip(OprateType.Backup);
            }
        }

        /// <summary>
        /// success is the Android backup result and backupPath is its folder. The merge pushes chats to the
        /// target Android, then shows the import guide dialog. The guide's answer does not change
        /// the outcome: OK and cancel both finish as a success.
        /// </summary>
        private void BackupAndroidTarget_CompleteEvent(bool success, string backupPath)
        {
            if (success)
            {
                var androidIP = androidDevice.GetPhoneIP(_transferParameter.TargetDeviceID);
                // Arguments are false, the target IP, the target's number, the iPhone backup as
                // source, and this Android backup as target.
                var whatsApptransfer = new WhatsAppToAndroidTransfer(false, androidIP,
                    _transferParameter.TargetNumber, sourceIOSBackupPath, backupPath);
                whatsApptransfer.MergeProgress += WhatsAppToiOSTransfer_MergeProgress;
                whatsApptransfer.CurrentStep += WhatsAppToAndroidTransfer_CurrentStep;
                if (whatsApptransfer.StartTransfer())
                {
                    // FinishedStep is announced before the guide dialog, so the step list already
                    // shows completion while the dialog is open.
                    _IAppDataTransfer_StepEvent(TransferStepEnums.FinishedStep);
                    _transferParameter.IsTransferSuccess = true;
                }
                else
                {
                    _transferParameter.IsTransferSuccess = false;
                    _currentStep.IsError = true;
                    InitCompleteUI();
                    return;
                }
                DialogParameters dialogParameters = new DialogParameters();
                // The guide dialog gets the target device ID under the description key.
                dialogParameters.Add(ConfirmationWindowTextType.Descrption, _transferParameter.TargetDeviceID);
                // ShowDialog is a UI call and this handler may run on a worker thread, so the call
                // is marshalled. The result callback is marshalled again before InitCompleteUI
                // touches the panel.
                FunctionInvoke.InvokeByMainThread(() =>
                {
                    this.DialogService.ShowDialog(PopupWindowType.WhatsAppimportGuider, dialogParameters, result =>
                    {
                        FunctionInvoke.InvokeByMainThread(() =>
                        {
                            if (result != null && result.Result == ButtonResult.OK)
                            {
                                _transferParameter.IsTransferSuccess = true;
                                InitCompleteUI();
                            }
                            else
                            {
                                _transferParameter.IsTransferSuccess = true;
                                InitCompleteUI();
                            }
                        });

                    });

                });
            }
            else
            {
                // A failed target backup ends through InitCompleteUI and not CreateBackFailTip, so
                // WhatsAppResult picks the failure text from whatever errorCode holds.
                _currentStep.IsError = true;
                _transferParameter.IsTransferSuccess = false;
                InitCompleteUI();
            }
        }

        /// <summary>
        /// Passes step reports from the merge objects of the iPhone-to-iPhone and iPhone-to-Android
        /// chains into the shared step handler.
        /// </summary>
        private void WhatsAppToAndroidTransfer_CurrentStep(TransferStepEnums obj)
        {
            _IAppDataTransfer_StepEvent(obj);
        }

        #endregion
        #region Android To iOS
        
        /// <summary>
        /// In WhatsApp mode it backs up the source Android. BackupAndroid_CompleteEvent then backs
        /// up the target iPhone, and IOSBackupDevice_Completed merges and restores. In any other
        /// mode the service builds an install link and hands it to SafariUrlCreated.
        /// </summary>
        private void AndroidToIOS()
        {

            if (_transferParameter.appMode == AppMode.WhatsApp)
            {
                var androidIP = androidDevice.GetPhoneIP(_transferParameter.SourceDeviceID);
                var androidwaPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), Guid.NewGuid().ToString());
                var backupAndroid = new BackupAndroid(androidIP, androidwaPath);
                backupAndroid.ProcessCountEvent += BackupAndroid_ProcessCountEvent;
                backupAndroid.CompleteEvent += BackupAndroid_CompleteEvent;
                _IAppDataTransfer_StepEvent(TransferStepEnums.BackupDevice);
                backupAndroid.Backup();
            }
            else
            {
                // Only step and completion events are hooked in this branch. Progress, error and
                // file-message events are not attached.
                _IAppDataTransfer.StepEvent += _IAppDataTransfer_StepEvent;
                _IAppDataTransfer.CompleteEvent += _IAppDataTransfer_CompleteEvent;
                // SafariUrlCreated is passed as a callback, and the service calls it with the
                // generated link.
                _IAppDataTransfer.AndroidToiOS(_transferParameter.AppPackageList, SafariUrlCreated);
            }
        }

        /// <summary>
        /// Shows the result of the Android-to-iPhone app transfer. appLink comes without a scheme.
        /// The method builds an http link, renders it as a QR code and shows a completion text with
        /// two clickable parts.
        /// </summary>
        private void SafariUrlCreated(string appLink)
        {
            // Records the target device only when the limit flag is set. The flag is then cleared,
            // so InitCompleteUI cannot record the device a second time in the same run.
            if (_transferParameter.IsLimit)
            {
                EventAggregator.GetEvent<RecordDeviceEvent>().Publish(new RecordModel() { Name = _transferParameter.TargetDeviceName, Number = _transferParameter.TargetNumber });
            }
            _transferParameter.IsLimit = false;
            FunctionInvoke.InvokeByMainThread(() =>
            {
                string link = "http://" + appLink;
                QRImage = _QRCodeTik.CreateQRCodeData(link, null);
                CompletedTitle = GetResourceValue("Result_Transfer_Complete_Title");
                Brush completedBrush = GetResourceObject("Brush_Foreground_Explian") as Brush;
                // The three arrays line up by index: XXXX pairs with appLink and the first
                // command, and YYYY, added here to the end of the resource text, pairs with the
                // help text and the second command.
                CompletedTip = UITool.CreateClickTextBlock(GetResourceValue("I_Success_I_Success_I_I") + "YYYY", completedBrush,
                    new string[] { "XXXX", "YYYY" },
                    new string[] { appLink, GetResourceValue("Restore_Google_LostDevice_HelpTip") },
                    new ICommand[]
                    {
                        new DelegateCommand(() =>
                        {
                            WebTool.OpenWebPage(link);
                        }),
                        new DelegateCommand(() =>
                        {
                            WebTool.OpenWebPage(GetResourceValue("URL_Install_Guide"));
                        })
                    }, "StyleCommonFontButton");
                // Sends the result to analytics with IsTransferSuccess as it currently is, because
                // no other line in this callback sets it.
                TracingUserAction.getInstence().CreateActionToAnayticsLibrary(calriVio.Analysis.GoogleTracing.CategoryEnum.App_Transfer_to_Phone, calriVio.Analysis.GoogleTracing.EventAction.ATTP_Transfer_result, "Result:" + (this._transferParameter.IsTransferSuccess ? "Success" : "Failed"), this._transferParameter.GoogleTraceDic, false);
                IsShowComplete = true;
                // Uses the same QR-code animation that OtherAppResult chooses for an all-success
                // Android-to-iPhone app run.
                CompletedAnimation = new IPAInstallQRCodeComplete();
                base.TransmisionCompleted(true);
            });
        }

        /// <summary>
        /// backupPath is the Android chat backup folder. The target iPhone object is created with Restore
        /// as its type but started with Backup(). The folder it produces is what
        /// IOSBackupDevice_Completed merges into.
        /// </summary>
        private void BackupAndroid_CompleteEvent(bool success, string backupPath)
        {
            if (success)
            {
                // Saved for IOSBackupDevice_Completed, which merges it into the iPhone backup made
                // next.
                _androidSouerceWhatsAppBackup = backupPath;
                var targetPhone = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().GetPhone(_transferParameter.TargetDeviceID);
                // The target iPhone may have disconnected while the Android backup ran. A missing
                // phone ends the run with the backup failure tip.
                if (targetPhone == null)
                {
                    CreateBackFailTip(OprateType.Backup);
                    return;
                }
                var backupFolder = Path.Combine(ApplicationTool.GetApplicationCachePath(), Guid.NewGuid().ToString());
                var backupDevice = new BackupOrRestoreDevice(targetPhone, BackupExcuteType.Restore, backupFolder);
                backupDevice.Progress += BackupOrRestoreDevice_Progress;
                backupDevice.Completed += IOSBackupDevice_Completed;
                // Keeps the reported code, so the backup failure tip shows the code-specific text.
                backupDevice.Error += (s, code) =>
                {
                    errorCode = code;
                    CreateBackFailTip(OprateType.Backup);
                };
                _IAppDataTransfer_StepEvent(TransferStepEnums.BackupTargetDevice);
                backupDevice.Backup();
            }
            else
            {
                CreateBackFailTip(OprateType.Backup);
            }
        }

        /// <summary>
        /// progress sets the progress value. currentCount and totalCount are only written to the console.
        /// </summary>
        private void BackupAndroid_ProcessCountEvent(double progress, int currentCount, int totalCount)
        {
            // The first progress report replaces the waiting animation. Every progress handler in
            // this class does the same, so whichever stage reports first clears it.
            IsWaittingAnimation = false;
            _currentStep.ProcessValue = progress;
            TransferProgress = progress;
            Console.WriteLine("=====Android=========" + progress + "=============");
            Console.WriteLine("=====Android=========" + currentCount + "=============");
            Console.WriteLine("=====Android=========" + totalCount + "=============");
        }

        /// <summary>
        /// Last completion before the restore in the Android-to-iPhone chat chain. It merges the
        /// Android backup into the target's fresh backup folder, then restores that folder onto the
        /// iPhone. A failed backup or a failed merge ends as a failed result through
        /// InitCompleteUI.
        /// </summary>
        private void IOSBackupDevice_Completed(BackupEventArgs obj)
        {
            if (obj.Result)
            {
                // true marks the Android-source merge, and the same flag is used in
                // BackupTargetAndroid_WA_CompleteEvent.
                var androidToiOS = new WhatsAppToiOSTransfer(true, _androidSouerceWhatsAppBackup, obj.BackupPath);
                androidToiOS.MergeProgress += WhatsAppToiOSTransfer_MergeProgress;
                androidToiOS.CurrentStep += WhatsAppToiOSTransfer_CurrentStep;
                _IAppDataTransfer_StepEvent(TransferStepEnums.MergeData);
                if (androidToiOS.StartTransfer())
                {
                    // The phone is looked up again after the merge, because it may have
                    // disconnected. A missing phone gives the restore failure tip.
                    var targetPhone = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().GetPhone(_transferParameter.TargetDeviceID);
                    if (targetPhone == null)
                    {
                        CreateBackFailTip(OprateType.Restore);
                        return;
                    }
                    var restoreDevice = new BackupOrRestoreDevice(targetPhone, BackupExcuteType.Restore, obj.BackupPath);
                    restoreDevice.Progress += RestoreDevice_Progress;
                    restoreDevice.Completed += RestoreDevice_Completed;
                    // Keeps the code and logs the error before the restore failure tip is shown.
                    restoreDevice.Error += (s, code) =>
                    {
                        errorCode = code;
                        Trace.TraceInformation(string.Format("Restore WhatsApp Failed,Error info {0}", s));
                        CreateBackFailTip(OprateType.Restore);
                    };
                    _IAppDataTransfer_StepEvent(TransferStepEnums.RestoreAppData);
                    // Unlike the iPhone-to-iPhone chain, this restore has no PrepareRestore hook
                    // and no backup type.
                    restoreDevice.Restore();
                    // Returning here keeps the failure lines below from running once a restore has
                    // started.
                    return;
                }
                _currentStep.IsError = true;
                _transferParameter.IsTransferSuccess = false;
                InitCompleteUI();
                return;
            }
            _currentStep.IsError = true;
            _transferParameter.IsTransferSuccess = false;
            InitCompleteUI();
        }

        private void WhatsAppToiOSTransfer_CurrentStep(TransferStepEnums obj)
        {
            _IAppDataTransfer_StepEvent(obj);
        }

        /// <summary>
        /// Final stage of both chat chains that end on an iPhone. IsTransferSuccess takes the
        /// restore's result. Success marks the last step and builds the result panel, and failure
        /// shows the restore failure tip with any errorCode recorded earlier.
        /// </summary>
        private void RestoreDevice_Completed(BackupEventArgs obj)
        {
            _transferParameter.IsTransferSuccess = obj.Result;
            Trace.TraceInformation(string.Format("Transfer Reslut is {0}", obj.Result));
            if (obj.Result)
            {
                WhatsAppToiOSTransfer_CurrentStep(TransferStepEnums.FinishedStep);
                InitCompleteUI();
            }
            else
            {
                CreateBackFailTip(OprateType.Restore);
            }
        }

        /// <summary>
        /// Shared progress handler for the iPhone backups in the chat chains. The value goes to
        /// both the current step entry and the overall progress.
        /// </summary>
        private void BackupOrRestoreDevice_Progress(double obj)
        {
            IsWaittingAnimation = false;
            _currentStep.ProcessValue = obj;
            TransferProgress = obj;
        }

        /// <summary>
        /// Merge progress for both the iPhone-target and iPhone-to-Android chains. currentItem is
        /// not shown.
        /// </summary>
        private void WhatsAppToiOSTransfer_MergeProgress(double progress, string currentItem)
        {
            IsWaittingAnimation = false;
            _currentStep.ProcessValue = progress;
            TransferProgress = progress;
        }
     
        #endregion
        #region Android To Android 

        /// <summary>
        /// The Android-to-Android chat chain backs up the source Android, then the target Android,
        /// and the merge runs on the target. Note that this chain never announces
        /// BackupDevice, so the first step marker changes only when the target backup begins.
        /// </summary>
        private void BackupSourceAndroid_WA_CompleteEvent(bool success, string backupPath)
        {
            if (success)
            {
                // Saved for BackupTargetAndroid_WA_CompleteEvent, which uses it as the merge
                // source.
                SourceAndroidBackuppath = backupPath;
                // The next backup is of the target Android, so its IP is looked up from
                // TargetDeviceID.
                string androidIP = androidDevice.GetPhoneIP(_transferParameter.TargetDeviceID);
                string targetPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), Guid.NewGuid().ToString());
                BackupAndroid backup = new BackupAndroid(androidIP, targetPath);
                backup.ProcessCountEvent += BackupTargetAndroid_WA_ProcessCountEvent;
                backup.CompleteEvent += BackupTargetAndroid_WA_CompleteEvent;
                _IAppDataTransfer_StepEvent(TransferStepEnums.BackupTargetDevice);
                backup.Backup();
            }
            else
            {
                CreateBackFailTip(OprateType.Backup);
            }
        }

        /// <summary>
        /// Last stage of the Android-to-Android chat chain. It merges the source backup with the
        /// target's backup on the target phone, then shows the same import guide as the
        /// iPhone-to-Android chain. Both dialog answers end as a success.
        /// </summary>
        private void BackupTargetAndroid_WA_CompleteEvent(bool success, string backupPath)
        {
            if (success)
            {
                var androidIP = androidDevice.GetPhoneIP(_transferParameter.TargetDeviceID);
                // true marks the Android source. The source backup comes from the field and the
                // target backup from this event.
                var whatApp_AndroidTOAndroid = new WhatsAppToAndroidTransfer(true, androidIP, _transferParameter.TargetNumber, SourceAndroidBackuppath, backupPath);
                whatApp_AndroidTOAndroid.MergeProgress += WhatsAppToAndroidTransfer_MergeProgress;
                whatApp_AndroidTOAndroid.CurrentStep += WhatsAppToAndroidTransfer_CurrentStep1;
                if (whatApp_AndroidTOAndroid.StartTransfer())
                {
                    _transferParameter.IsTransferSuccess = true;
                }
                else
                {
                    _transferParameter.IsTransferSuccess = false;
                    _currentStep.IsError = true;
                    InitCompleteUI();
                    return;
                }
                // Unlike the iPhone-to-Android chain, FinishedStep is announced only after the
                // success check.
                _IAppDataTransfer_StepEvent(TransferStepEnums.FinishedStep);
                DialogParameters dialogParameters = new DialogParameters();
                dialogParameters.Add(ConfirmationWindowTextType.Descrption, _transferParameter.TargetDeviceID);
                FunctionInvoke.InvokeByMainThread(() =>
                {
                    this.DialogService.ShowDialog(PopupWindowType.WhatsAppimportGuider, dialogParameters, result =>
                    {
                        FunctionInvoke.InvokeByMainThread(() =>
                        {
                            if (result != null && result.Result == ButtonResult.OK)
                            {
                                _transferParameter.IsTransferSuccess = true;
                                InitCompleteUI();
                            }
                            else
                            {
                                _transferParameter.IsTransferSuccess = true;
                                InitCompleteUI();
                            }
                        });

                    });
                });
            }
            else
            {
                // A failed target backup shows the backup failure tip here, while the
                // iPhone-to-Android chain ends through InitCompleteUI instead.
                CreateBackFailTip(OprateType.Backup);
            }
        }

        /// <summary>
        /// Passes step reports from the Android-to-Android merge into the shared step handler.
        /// </summary>
        private void WhatsAppToAndroidTransfer_CurrentStep1(TransferStepEnums obj)
        {
            _IAppDataTransfer_StepEvent(obj);
        }

        /// <summary>
        /// Merge progress for the Android-to-Android chain, also written to the console.
        /// </summary>
        private void WhatsAppToAndroidTransfer_MergeProgress(double progress, string currentItem)
        {
            IsWaittingAnimation = false;
            _currentStep.ProcessValue = progress;
            TransferProgress = progress;
            Console.WriteLine("==============数据插入目标安卓进度" + progress + "%=============");

        }

        /// <summary>
        /// Progress of the target Android backup in the Android-to-Android chain.
        /// </summary>
        private void BackupTargetAndroid_WA_ProcessCountEvent(double progress, int currentCount, int totalCount)
        {
            IsWaittingAnimation = false;
            _currentStep.ProcessValue = progress;
            TransferProgress = progress;
            Console.WriteLine("==============备份目标安卓进度" + progress + "%=============");


        }

        /// <summary>
        /// Progress of the source Android backup. It is the first stage of the Android-to-Android
        /// chain, and no step is announced for it.
        /// </summary>
        private void BackupSourceAndroid_WA_ProcessCountEvent(double progress, int currentCount, int totalCount)
        {
            IsWaittingAnimation = false;
            _currentStep.ProcessValue = progress;
            TransferProgress = progress;
            Console.WriteLine("==============备份源安卓进度" + progress + "%=============");

        }

        /// <summary>
        /// Restore progress for the iPhone restores in the chat chains, also written to the
        /// console.
        /// </summary>
        private void RestoreDevice_Progress(double obj)
        {
            IsWaittingAnimation = false;
            _currentStep.ProcessValue = obj;
            TransferProgress = obj;
            Console.WriteLine("==============还原IOS进度" + obj + "%=============");
        }

        /// <summary>
        /// Shared error handler for the iPhone backups in the chat chains. It keeps the code for
        /// CreateBackFailTip's code-specific text.
        /// </summary>
        private void BackupDevice_Error(OperationErrorCode obj, int Code)
        {
            errorCode = Code;
            Trace.TraceInformation(string.Format("Backup WhatsApp Failed,Error info {0}", obj));
            CreateBackFailTip(OprateType.Backup);
        }
        #endregion
        #region Android To Android || Android To iPhone
        /// <summary>
        /// In OtherApp mode it calls the service with both IDs and APKList, using the same handler
        /// set as the iPhone source branches. In WhatsApp mode it backs up the source Android, and
        /// BackupSourceAndroid_WA_CompleteEvent continues the chain.
        /// </summary>
        private void AndroidToAndroid()
        {
            if (_transferParameter.appMode == AppMode.OtherApp)
            {
                _IAppDataTransfer.StepEvent += _IAppDataTransfer_StepEvent;
                _IAppDataTransfer.ProgressValueEvent += _transferBase_ProgressValueEvent;
                _IAppDataTransfer.ErrorEvent += _IAppDataTransfer_ErrorEvent;
                _IAppDataTransfer.FileMessageEvent += _IAppDataTransfer_FileMessageEvent;
                _IAppDataTransfer.CompleteEvent += _IAppDataTransfer_CompleteEvent;
                _IAppDataTransfer.TransferAndroidToAndroidDevice(_transferParameter.SourceDeviceID, _transferParameter.TargetDeviceID, _transferParameter.APKList);
            }
            else if (_transferParameter.appMode == AppMode.WhatsApp)
            {
                string androidIP = androidDevice.GetPhoneIP(_transferParameter.SourceDeviceID);
                string sourcePath = Path.Combine(ApplicationTool.GetApplicationCachePath(), Guid.NewGuid().ToString());
                BackupAndroid backup = new BackupAndroid(androidIP, sourcePath);
                backup.ProcessCountEvent += BackupSourceAndroid_WA_ProcessCountEvent;
                backup.CompleteEvent += BackupSourceAndroid_WA_CompleteEvent;
                backup.Backup();
            }
        }
     
        #endregion

        /// <summary>
        /// Completion of a service-run transfer. The handlers are detached first, because each run
        /// attaches them again with +=, so a later run in this instance would otherwise get each
        /// callback twice.
        /// </summary>
        private void _IAppDataTransfer_CompleteEvent(bool msg)
        {
            UnloadEvent();

            // On failure the current step entry is flagged as an error, and the FinishedStep entry
            // is never reached.
            _transferParameter.IsTransferSuccess = msg;
            if (msg)
            {
                _IAppDataTransfer_StepEvent(TransferStepEnums.FinishedStep);
            }
            else
            {
                _currentStep.IsError = true;
            }
            // The panel is built on the UI thread, because the service may raise this event on a
            // worker thread.
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
            {
                base.TransmisionCompleted(msg);
                InitCompleteUI();
            });
        }

        private void _IAppDataTransfer_FileMessageEvent(string msg)
        {
        }

        private void _IAppDataTransfer_ErrorEvent(string fileName, string msg)
        {
        }

        /// <summary>
        /// Moves the step marker to msg. A report equal to the current step is ignored, so repeated
        /// reports do not change the title. If msg has no entry in StepCollection, _currentStep
        /// becomes null and all later calls do nothing.
        /// </summary>
        private void _IAppDataTransfer_StepEvent(TransferStepEnums msg)
        {
            // Entries that are skipped over are not marked complete. For example, from MergeData
            // to RestoreAppData in the iPhone-target chat list, StartWriteData and StartRestore
            // are marked only if a merge object reports them.
            if (_currentStep != null && _currentStep.TransferStep != msg)
            {
                _currentStep.Complete = true;
                _currentStep = StepCollection.FirstOrDefault(p => p.TransferStep == msg);
                if (_currentStep != null)
                {
                    _currentStep.Processing = true;
                }
                // Steps not listed below, such as TransferAppData or StartRestore, move the marker
                // but leave the previous title in place.
                switch (msg)
                {
                    case TransferStepEnums.Downloading:
                        TransferTitle = GetResourceValue("Transfer_DownloadApp_Title");
                        break;
                    case TransferStepEnums.Transfer_Step_ExtractData:
                        TransferTitle = GetResourceValue("Transfer_ExtractData_Title");
                        break;
                    case TransferStepEnums.BackupDevice:
                    case TransferStepEnums.BackupTargetDevice:
                        TransferTitle = GetResourceValue("Transfer_BackupData_Title");
                        break;
                    case TransferStepEnums.MergeData:
                        TransferTitle = GetResourceValue("Transfer_ExtractData_Title");
                        IsShowCancel = false;
                        break;
                    case TransferStepEnums.RestoreAppData:
                        TransferTitle = GetResourceValue("Transfer_Step_MigrationData");
                        break;
                    case TransferStepEnums.Installing:
                        TransferTitle = GetResourceValue("Transfer_InstallApp_Title_Tip");
                        break;
                    case TransferStepEnums.StartWriteData:
                        TransferTitle = GetResourceValue("Transfer_Step_MigrationData");
                        IsShowCancel = false;
                        break;
                    case TransferStepEnums.FinishedStep:
                        // FinishedStep has no title of its own. It only marks the FinishedStep
                        // entry done, when that entry exists. If it is missing, _currentStep is null here and this line
                        // throws.
                        _currentStep.Complete = true;
                        break;
                    case TransferStepEnums.ExportApp:
                        TransferTitle = GetResourceValue("Transfer_ExtractData_Title");
                        break;
           
                    case TransferStepEnums.TransfrrStep_Search_FromAppStroe:
                        TransferTitle = GetResourceValue("Transfer_searchApp_Title");
                        break;
                  
                    case TransferStepEnums.DownloadURL:
                        TransferTitle = GetResourceValue("Transfer_matchApp_Title");
                        break;
                     
                    case TransferStepEnums.UploadURL:
                        TransferTitle = GetResourceValue("Transfer_ExportApp_Title");
                        break;
                }
            }
        }

        /// <summary>
        /// Detaches the named handlers attached in the OtherApp branches. It is called on service
        /// completion and on a confirmed stop. In C#, removing a handler that is not attached has
        /// no effect, so calling it twice is harmless.
        /// </summary>
        private void UnloadEvent()
        {
            _IAppDataTransfer.CompleteEvent -= _IAppDataTransfer_CompleteEvent;

            _IAppDataTransfer.StepEvent -= _IAppDataTransfer_StepEvent;
            _IAppDataTransfer.ProgressValueEvent -= _transferBase_ProgressValueEvent;
            _IAppDataTransfer.ErrorEvent -= _IAppDataTransfer_ErrorEvent;
            _IAppDataTransfer.FileMessageEvent -= _IAppDataTransfer_FileMessageEvent;
        }

        /// <summary>
        /// Lists the steps of the chosen direction and mode, as the services report them (calriVio.Service.iTunesBackup.AppDataTransfer for
        /// apps, the backup executors and calriVio.Service.WhatsAppTransfer for chats), and starts on the first one.
        /// </summary>
        private void InitionPanel()
        {
            // Clears the previous run's per-app records, so OtherAppResult counts only this run's
            // failures.
            ResultDataManager.ClearRecord();
            IsShowComplete = false;
            IsShowCancel = true;
            IsWaittingAnimation = true;
            TransferStepEnums[] steps;
            // WhatsApp mode takes its list from the target type alone. The direction only matters
            // in app mode.
            if (_transferParameter.appMode == AppMode.WhatsApp)
            {
                // An iPhone target gets the merged backup restored; an Android target merges on
                // the phone itself.
                steps = _transferParameter.TargetType == TransferDataType.iOS ?
                    new[] { TransferStepEnums.BackupDevice, TransferStepEnums.BackupTargetDevice, TransferStepEnums.MergeData, TransferStepEnums.StartWriteData, TransferStepEnums.StartRestore, TransferStepEnums.RestoreAppData, TransferStepEnums.FinishedStep } :
                    new[] { TransferStepEnums.BackupDevice, TransferStepEnums.BackupTargetDevice, TransferStepEnums.StartWriteData, TransferStepEnums.StartRestore, TransferStepEnums.FinishedStep };
            }
            else
            {
                switch (_transferParameter.STDeiveType)
                {
                    // The list follows DataType. For example, App gives Downloading, Installing,
                    // FinishedStep, and AppData gives BackupDevice, TransferAppData, FinishedStep.
                    // Any other value gets all four stages before FinishedStep.
                    case SourceToTargerType.IOSToIOS:
                        var list = new List<TransferStepEnums>();
                        if (_transferParameter.DataType != AppDataType.AppData)
                            list.AddRange(new[] { TransferStepEnums.Downloading, TransferStepEnums.Installing });
                        if (_transferParameter.DataType != AppDataType.App)
                            list.AddRange(new[] { TransferStepEnums.BackupDevice, TransferStepEnums.TransferAppData });
                        list.Add(TransferStepEnums.FinishedStep);
                        steps = list.ToArray();
                        break;
                    case SourceToTargerType.AndroidToAndroid:
                        steps = new[] { TransferStepEnums.ExportApp, TransferStepEnums.Installing, TransferStepEnums.FinishedStep };
                        break;
                    case SourceToTargerType.AndroidToIOS:
                        steps = new[] { TransferStepEnums.DownloadURL, TransferStepEnums.UploadURL, TransferStepEnums.FinishedStep };
                        break;
                    default:
                        // IOSToAndroid reaches this default, with download, install and finish
                        // steps.
                        steps = new[] { TransferStepEnums.Downloading, TransferStepEnums.Installing, TransferStepEnums.FinishedStep };
                        break;
                }
            }
            InitProgressStep(steps);
            // _currentStep must not be null before the first step report, because the step handler
            // ignores reports when it is null and the progress handlers write to it.
            _currentStep = StepCollection.FirstOrDefault();
        }

        /// <summary>
        /// Sets the analytics screen name and reads the parameter. OnLoaded uses
        /// _transferParameter, so it relies on this having run first.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            calriVio.Analysis.GoogleTracing.CommonInfo.GetInstance().ScreenName = "Transfer to Phone -> Processing";
            base.OnNavigatedTo(navigationContext);
            _transferParameter = navigationContext.Parameters.GetValue<TransferParameter>("TransferParameter");
        }

        /// <summary>
        /// The step list has to exist before StartTransfer, because the first callbacks already use
        /// _currentStep.
        /// </summary>
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            base.OnLoaded(routedEventArgs);
            InitionPanel();
            StartTransfer();
        }

        /// <summary>
        /// Asks the service to stop at the current step and gives it a confirmation callback. The
        /// callback returns true only after the user confirms, and then it detaches handlers and
        /// ends the run as a cancelled failure.
        /// </summary>
        public override void OnStopCommand()
        {
            if (_IAppDataTransfer != null)
            {
                _IAppDataTransfer.StopTransfer(_currentStep.TransferStep, () =>
                {
                    if (this.OpenConfirmationWindow(GetResourceValue("Transfer_StopTransfer_Title"), ConfirmationWindowButtonType.OKCancel, "", ""))
                    {
                        UnloadEvent();

                        // IsCancel makes OtherAppResult choose the Cancel category and is passed
                        // to CompleteResultTool for the tip text.
                        IsCancel = true;
                        TransmisionCompleted(true);
                        _currentStep.IsError = true;
                        _transferParameter.IsTransferSuccess = false;
                        InitCompleteUI();

                        return true;
                    }

                    return false;
                });
            }
        }

        /// <summary>
        /// Calls the base back handling with false, then returns to the transfer home page, not to
        /// the previous page in the journal.
        /// </summary>
        public override void OnBack()
        {
            base.OnBack(false);
            this.ToNextPage(AppTrans.Interactive.Enums.CommonView.RegionName.Main_Transfer_Home);
        }

        public override void OnCheckReasonCommand()
        {
        }

        /// <summary>
        /// Retry goes back one entry in the navigation journal, to the page that started this
        /// transfer.
        /// </summary>
        public override void OnRetryCommand()
        {
            Journal.GoBack();
        }

        /// <summary>
        /// Called with the ID of a disconnected device. It blanks whichever stored ID matches and
        /// sets IsDeviceDisconnected. Both IDs are checked, so an ID used as both source and target
        /// clears both.
        /// </summary>
        protected override void CheckDevice(string devPtr)
        {
            if (devPtr.Equals(_transferParameter.SourceDeviceID))
            {
                _transferParameter.SourceDeviceID = "";
                IsDeviceDisconnected = true;
            }

            if (devPtr.Equals(_transferParameter.TargetDeviceID))
            {
                _transferParameter.TargetDeviceID = "";
                IsDeviceDisconnected = true;
            }
        }

        private void DownloadOffcialWhatsApp()
        {
            var apkfind = ServiceLocator.Current.GetInstance<IFindAPK>();
            var appdownload = ServiceLocator.Current.GetInstance<IAppDownload>();
            var resultstr = apkfind.GetAndroidAPK("WhatsApp Messenger");
            if (appdownload != null && apkfind != null)
            {
                CancellationTokenSource cancellationToken = new CancellationTokenSource();
                if (!string.IsNullOrEmpty(resultstr))
                {
                    var result = JsonConvert.DeserializeObject<ApkInfoModel>(resultstr);
                    var savefolder = ApplicationTool.GetApplicationCachePath();
                    var list = new List<AppDownloadModel>();

                    list.Add(new AppDownloadModel
                    {
                        TaskId = Guid.NewGuid().ToString(),
                        CancelToken = cancellationToken,
                        PackageName = "WhatsApp_Offcial.apk",
                        DownloadUrl = result.url_download,
                        SaveFolder = Path.Combine(savefolder, "OffcialWhatsApp")
                    });

                    appdownload.ProgressValueEvent += AppDownload_ProgressValueEvent;
                    appdownload.DownloadApp(list);
                }
            }
        }

        private void AppDownload_ProgressValueEvent(double msg)
        {
        }

        /// <summary>
        /// Sends the result to analytics, marks the transmission completed and then builds the
        /// mode's result panel on the UI thread. A mode other than OtherApp or WhatsApp gets no
        /// panel content.
        /// </summary>
        private void InitCompleteUI()
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(calriVio.Analysis.GoogleTracing.CategoryEnum.App_Transfer_to_Phone, calriVio.Analysis.GoogleTracing.EventAction.ATTP_Transfer_result, "Result:" + (this._transferParameter.IsTransferSuccess ? "Success" : "Failed"), this._transferParameter.GoogleTraceDic, false);
            TransmisionCompleted(true);
            FunctionInvoke.InvokeByMainThread(() =>
            {
                if (this._transferParameter.appMode == AppMode.OtherApp)
                {
                    OtherAppResult();
                }
                else if (this._transferParameter.appMode == AppMode.WhatsApp)
                {
                    WhatsAppResult();
                }
               
            });
        }

        /// <summary>
        /// Builds the app-transfer result from ResultDataManager's counts, errorCode and the cancel
        /// flag.
        /// </summary>
        private void OtherAppResult()
        {
            IsShowComplete = true;
            IsBackEnable = true;
            // Each entry in ResultList is one failed app, so failures are counted from the list
            // and not from a counter.
            int failedCount = ResultDataManager.Instance.ResultList.Count;
            int successCount = (int)ResultDataManager.SuccessCount;
            int totalCount = (int)ResultDataManager.TotalCount;
            // Caps the success count so successes plus failures never exceed the total. For
            // example, a total of 5, 4 successes and 2 failures gives 6, so the success count
            // becomes 5 minus 2, which is 3.
            if (successCount + failedCount > totalCount)
            {
                successCount = (int)ResultDataManager.TotalCount - failedCount;
            }

            // The target device is recorded only if at least one app succeeded and the limit flag
            // is set. The flag is then cleared either way.
            if (successCount > 0 && _transferParameter.IsLimit)
            {
                EventAggregator.GetEvent<RecordDeviceEvent>().Publish(new RecordModel() { Name = _transferParameter.TargetDeviceName, Number = _transferParameter.TargetNumber });
            }
            _transferParameter.IsLimit = false;

            bool isAllCrackFailed = false;
            // This is only checked for a non-default DataType. It is true when any failed entry
            // failed at the Safari or AppStoreLogin location.
            if (_transferParameter.DataType != default(AppDataType))
            {
                isAllCrackFailed = ResultDataManager.Instance.ResultList.Any(j => j.FailedLocation == TransmissionType.Safari || j.FailedLocation == TransmissionType.AppStoreLogin);
            }

            bool isFailedByYourselfOS;
            // CompleteResultTool builds the tip text and also sets isFailedByYourselfOS, which
            // later picks between a plain text and a text with a link.
            string resultTip = CompleteResultTool.GetResult(ModelEnum.AppTrans, _transferParameter.DataType, failedCount, successCount, errorCode, isAllCrackFailed, out isFailedByYourselfOS, IsCancel);
            ResultCategory category;
            // A cancelled run always takes the Cancel category, whatever the counts are.
            if (IsCancel)
            {
                category = ResultCategory.Cancel;
            }
            else
            {
                category = CompleteResultTool.GetResultCategory(failedCount, successCount);
            }

            switch (category)
            {
                case ResultCategory.AllSuccess:
                    // Retry is shown only in the AllFailed case, and the Cancel case leaves
                    // RetryVisibility unchanged.
                    RetryVisibility = Visibility.Collapsed;
                    if (IsAndroidToIOSOtherApp())
                    {
                        CompletedAnimation = new IPAInstallQRCodeComplete();
                    }
                    else
                    {
                        CompletedAnimation = new ACompletedSuccess();
                    }

                    CompletedTitle = GetResourceValue("Result_Transfer_Success_Title");
                    Brush completedBrush = GetResourceObject("Brush_Foreground_Explian") as Brush;
                    CompletedTip = UITool.CreateTextBlock(resultTip, completedBrush, true);
                    break;
                case ResultCategory.PartSuccess:
                    RetryVisibility = Visibility.Collapsed;
                    CompletedAnimation = new ACompletedSuccess();
                    CompletedTitle = GetResourceValue("Result_Transfer_Complete_Title");
                    Brush completedBrush2 = GetResourceObject("Brush_Foreground_Explian") as Brush;
                    CompletedTip = UITool.CreateClickTextBlock(resultTip + "XXXX", completedBrush2, "XXXX", GetResourceValue("Reson_View_Detail"), new DelegateCommand(() =>
                    {
                        this.DialogService.ShowDialog(PopupWindowType.ErrorDetail);
                    }), "StyleCommonFontButton");
                    break;
                case ResultCategory.AllFailed:
                    RetryVisibility = Visibility.Visible;
                    CompletedAnimation = new ACompletedFailed();
                    CompletedTitle = GetResourceValue("Result_Transfer_Failed_Title");
                    Brush completedFailedBrush2 = GetResourceObject("Brush_Foreground_Explian") as Brush;
                    // When CompleteResultTool sets isFailedByYourselfOS, the failure text is shown
                    // without the link to the error detail dialog.
                    if (isFailedByYourselfOS)
                    {
                        CompletedTip = UITool.CreateTextBlock(resultTip, completedFailedBrush2, true);
                    }
                    else
                    {
                        CompletedTip = UITool.CreateClickTextBlock(resultTip + "XXXX", completedFailedBrush2, "XXXX", GetResourceValue("Contact_Us"), new DelegateCommand(() =>
                        {
                            this.DialogService.ShowDialog(PopupWindowType.ErrorDetail);
                        }), "StyleCommonFontButton");
                    }
                    break;
                case ResultCategory.Cancel:
                    // A cancelled run uses the success animation with the neutral Complete title,
                    // not the failure visuals.
                    CompletedAnimation = new ACompletedSuccess();
                    CompletedTitle = GetResourceValue("Result_Transfer_Complete_Title");
                    Brush completedFailedBrush3 = GetResourceObject("Brush_Foreground_Explian") as Brush;
                    CompletedTip = UITool.CreateTextBlock(resultTip, completedFailedBrush3, true);
                    break;
            }

            ResultRightButton = GetResourceValue("PT_Ok_Button");

        }

        /// <summary>
        /// Builds the result for the WhatsApp chat chains from IsTransferSuccess. A success is
        /// shown as one transferred app, and a failure is shown with the errorCode text and a
        /// contact link. The limit flag is cleared at the end in both cases.
        /// </summary>
        private void WhatsAppResult()
        {
            IsShowComplete = true;
            IsBackEnable = true;

            if (_transferParameter.IsTransferSuccess)
            {
                if (_transferParameter.IsLimit)
                {
                    EventAggregator.GetEvent<RecordDeviceEvent>().Publish(new RecordModel() { Name = _transferParameter.TargetDeviceName, Number = _transferParameter.TargetNumber });
                }
                CompletedAnimation = new ACompletedSuccess();
                CompletedTitle = GetResourceValue("Result_Transfer_Success_Title");
                // Formats the all-success text with a count of 1, because the chat data is
                // reported as a single item.
                var tipStr = string.Format(GetResourceValue("A_AllApp_Success"), 1);
                Brush completedBrush = GetResourceObject("Brush_Foreground_Explian") as Brush;
                CompletedTip = UITool.CreateTextBlock(tipStr, completedBrush, true);

            }
            else
            {
                CompletedAnimation = new ACompletedFailed();
                CompletedTitle = GetResourceValue("Result_Transfer_Failed_Title");
                Brush completedFailedBrush = GetResourceObject("Brush_Foreground_Explian") as Brush;
                bool isFailedByOldOS;
                // isFailedByOldOS is filled in but not used, because the failure text always
                // carries the contact link.
                var tipStr = CompleteResultTool.AllFailed(ModelEnum.AppTrans, errorCode, out isFailedByOldOS);
                CompletedTip = UITool.CreateClickTextBlock(tipStr + "XXXX", completedFailedBrush, "XXXX", GetResourceValue("Reason_RelaveUS"), new DelegateCommand(() =>
                {
                    WebTool.OpenWebPage(GetResourceValue("URL_Contactus"));
                }), "StyleCommonFontButton");
            }
            _transferParameter.IsLimit = false;
        }


        /// <summary>
        /// Ends a chat chain after a backup or restore error. On the UI thread it flags the run as
        /// failed, reports Failed to analytics and shows a reason text. For example, a backup
        /// failure with errorCode -1 shows Reason_UnknowError formatted with the Reason_Backup
        /// text, plus a contact link.
        /// </summary>
        private void CreateBackFailTip(OprateType oprateType)
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                IsShowComplete = true;

                base.TransmisionCompleted(true);
                _transferParameter.IsTransferSuccess = false;
                // This writes to _currentStep on the UI thread, so the step list must already
                // exist, as InitionPanel guarantees before any chain starts.
                _currentStep.IsError = true;
                bool isFailedByOldOS = false;
     
                TracingUserAction.getInstence().CreateActionToAnayticsLibrary(calriVio.Analysis.GoogleTracing.CategoryEnum.App_Transfer_to_Phone, calriVio.Analysis.GoogleTracing.EventAction.ATTP_Transfer_result, "Result:" + (this._transferParameter.IsTransferSuccess ? "Success" : "Failed"), this._transferParameter.GoogleTraceDic, false);
                CompletedTitle = GetResourceValue("Result_Transfer_Failed_Title");
                Brush completedFailedBrush2 = GetResourceObject("Brush_Foreground_Explian") as Brush;
                string reason = oprateType == OprateType.Backup ? GetResourceValue("Reason_Backup") : GetResourceValue("Reason_Restore");
                string CompleteDec = "";
                if (errorCode == -1)
                {
                    CompleteDec = string.Format(GetResourceValue("Reason_UnknowError"), reason);
                    CompletedTip = UITool.CreateClickTextBlock(CompleteDec + "XXXX", completedFailedBrush2, "XXXX", GetResourceValue("Reason_RelaveUS"), new DelegateCommand(() =>
                    {
                        WebTool.OpenWebPage(GetResourceValue("URL_Contactus"));
                    }), "StyleCommonFontButton");
                }
                else
                {
                    // With a known code, the text comes from CompleteResultTool and the reason
                    // chosen above is not used.
                    CompleteDec = CompleteResultTool.AllFailed(ModelEnum.AppTrans, errorCode, out isFailedByOldOS);
                    CompletedTip = UITool.CreateTextBlock(CompleteDec, completedFailedBrush2, true);
                }
                CompletedAnimation = new ACompletedFailed();
            });
        }

        /// <summary>
        /// True only for an Android source, a target that is not Android, and OtherApp mode.
        /// OtherAppResult uses it to pick the QR-code animation on all-success.
        /// </summary>
        private bool IsAndroidToIOSOtherApp()
        {
            return _transferParameter.SourceType == AppTrans.Interactive.Enums.Transfer.TransferDataType.Android &&
                    _transferParameter.TargetType != AppTrans.Interactive.Enums.Transfer.TransferDataType.Android &&
                    _transferParameter.appMode == AppMode.OtherApp;
        }

        /// <summary>
        /// After the base completion handling, it switches the analytics screen name from
        /// Processing to Complete.
        /// </summary>
        public override void ToCompleteEvent()
        {
            base.ToCompleteEvent();
            calriVio.Analysis.GoogleTracing.CommonInfo.GetInstance().ScreenName = "Transfer to Phone -> Complete";
        }
        #endregion
    }
}
