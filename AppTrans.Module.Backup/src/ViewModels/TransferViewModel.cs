/*
 * Drives the processing page of an app backup and turns transfer-service events into step, title
 * and progress state. On navigation it reads the BackupParameter, builds the step list, resets the
 * result records and starts the backup on a worker thread. Step events advance one current step
 * through the list. A completion or error detaches every handler and then builds the result screen
 * on the main thread. The stop command asks the service to stop and lets the user confirm through
 * a callback. The result screen uses counts from ResultDataManager and the last code the service
 * reported.
 */
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.DeviceData;
using AppTrans.Interactive.Enums.ErrorCode;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Interactive.EventMessage;
using AppTrans.Module.Backup.Models;
using AppTrans.Module.Base;
using AppTrans.Module.Base.Model;
using AppTrans.Module.Base.Tools;
using AppTrans.Module.Base.View.Animation;
using AppTrans.Module.Base.ViewModel;
using AppTrans.Theme.Default.Controls;
using calriVio.Analysis.GoogleTracing;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.UI;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;

namespace AppTrans.Module.Backup.ViewModels
{
    /// <summary>
    /// StepCollection, _currentStep and the progress and result properties come from the base view
    /// model. This class only decides how the service's events change them.
    /// </summary>
    public class TransferViewModel : TransferingBaseViewMode
    {
        private BackupParameter _backupParameter;
        private IAppDataTransfer _appDataTransfer;
        /// <summary>
        /// Holds the last code raised by the service's backup-or-restore callback. It is -1 when no
        /// code has arrived, and it goes into the result text.
        /// </summary>
        private int errorCode;

        public TransferViewModel(IAppDataTransfer appDataTransfer)
        {
            _appDataTransfer = appDataTransfer;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            // This must be read before InitStepCollection, which branches on DeviceType and
            // AppDataType.
            _backupParameter = navigationContext.Parameters.GetValue<BackupParameter>("BackupParameter");
            InitStepCollection();
            ResultDataManager.ClearRecord();
            IsShowComplete = false;
            TransferProgress = 0;
            errorCode = -1;
            // This is called last, so the step list, records and progress are already reset before
            // any service event can arrive.
            StartTrasfer();
        }

        /// <summary>
        /// The steps that the transfer service reports for this backup, in its order: the apps are
        /// downloaded (iOS) or exported (Android) unless only app data is backed up, an iOS device
        /// is backed up unless only apps are, then the apps are packed and the run finishes.
        /// </summary>
        private void InitStepCollection()
        {
            // For example, an iOS run whose AppDataType is neither App nor AppData gives
            // Downloading, DecryptData, BackupDevice and FinishedStep. An Android run with AppData
            // gives only BackupDevice and FinishedStep.
            var steps = new List<TransferStepEnums>();
            bool isAndroid = _backupParameter.DeviceType == DeviceTypeEnum.Android;
            if (_backupParameter.AppDataType != AppDataType.AppData)
            {
                steps.Add(isAndroid ? TransferStepEnums.ExportApp : TransferStepEnums.Downloading);
            }
            if (!isAndroid && _backupParameter.AppDataType != AppDataType.App)
            {
                steps.Add(TransferStepEnums.DecryptData);
            }
            steps.Add(TransferStepEnums.BackupDevice);
            steps.Add(TransferStepEnums.FinishedStep);
            InitProgressStep(steps.ToArray());
            // With no current step, the first StepEvent is always treated as a change, so the
            // first step it names gets marked as processing.
            _currentStep = null;
        }

        public void StartTrasfer()
        {
            CommonInfo.GetInstance().ScreenName = "App Backup -> Processing";
            IsWaittingAnimation = true;
            EnIsIndeterminate = true;
            IsSkip = false;
            // The handlers are attached on the worker thread just before the backup call, so every
            // event from this run reaches them.
            FunctionInvoke.InvokeByThread(() =>
            {
                TransferTitle = GetResourceValue(LanguageKeys.Transfer_BackupData_Title);
                WarningTip = GetResourceValue(LanguageKeys.Transfer_Warning_BackupTip);
                _appDataTransfer.SetBackupOrToPC(true);
                _appDataTransfer.ErrorEvent += _appDataRestore_ErrorEvent;
                _appDataTransfer.FileMessageEvent += _appDataTransfer_FileMessageEvent;
                _appDataTransfer.TransferBackupOrRestoreHandle += _appDataTransfer_TransferBackupOrRestoreHandle;
                _appDataTransfer.ProgressValueEvent += _transferBase_ProgressValueEvent;
                _appDataTransfer.StepEvent += _appDataTransfer_StepEvent;
                _appDataTransfer.CompleteEvent += _appDataRestore_CompleteEvent;
                if (_backupParameter.DeviceType == DeviceTypeEnum.Android)
                {
                    _appDataTransfer.BackupFromAndroidDevice(_backupParameter.BackupPath, _backupParameter.DevicePtr,
                        _backupParameter.SelectAppList, _backupParameter.AppDataType);
                }
                else
                {
                    _appDataTransfer.BackupFromiOSDevice(_backupParameter.BackupPath, _backupParameter.DevicePtr,
                        _backupParameter.SelectAppList, _backupParameter.AppDataType, _backupParameter.OtherAppleID);
                }
            }, "AppTrans Backup Thread", true, message =>
            {
                // A message from the thread helper's failure callback is handled like a service
                // error with no file name, so the run still ends as a failure.
                _appDataRestore_ErrorEvent("", message);
            });
        }

        void _appDataTransfer_TransferBackupOrRestoreHandle(int Code, string msg)
        {
            // Later codes overwrite earlier ones, so only the last one reaches
            // CompleteResultTool.GetResult.
            errorCode = Code;
        }

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Backup_Home", null);
        }

        void _appDataTransfer_StepEvent(TransferStepEnums msg)
        {
            // A repeat of the current step is ignored. Only a change marks the previous step
            // complete and looks up the new one.
            if ((_currentStep == null) || _currentStep.TransferStep != msg)
            {
                if (_currentStep != null)
                {
                    _currentStep.Complete = true;
                }
                // This matches the first entry with that step value. A step missing from the list
                // leaves no current step, although the previous one has already been marked
                // complete.
                _currentStep = StepCollection.FirstOrDefault(p => p.TransferStep == msg);
                if (_currentStep != null)
                {
                    _currentStep.Processing = true;
                }
                // Each step change switches the bar back to indeterminate until progress values
                // arrive again.
                EnIsIndeterminate = true;
                // If msg matches no entry in StepCollection, _currentStep is null here and no
                // case matches.
                switch (_currentStep?.TransferStep)
                {
                    case TransferStepEnums.Transfer_Step_DownloadApp:
                    case TransferStepEnums.DecryptData:
                        {
                            break;
                        }
                    case TransferStepEnums.Downloading:
                       TransferTitle = GetResourceValue(LanguageKeys.Transfer_DownloadApp_Title);
                       break;
                    case TransferStepEnums.ExportApp:
                       TransferTitle = GetResourceValue(LanguageKeys.Transfer_BackupApp_Title);
                       break;
                    case TransferStepEnums.Transfer_Step_ExtractData:
                        TransferTitle = GetResourceValue(LanguageKeys.Transfer_ExtractData_Title);
                        break;
                    case TransferStepEnums.TransferStep_Restore:
                        TransferTitle = GetResourceValue(LanguageKeys.Transfer_ExtractData_Title);
                        break;
                    // FinishedStep is marked complete as soon as it starts, so it never shows as
                    // in progress.
                    case TransferStepEnums.FinishedStep:
                        if (_currentStep != null)
                        {
                            _currentStep.Complete = true;
                        }
                        break;
                    case TransferStepEnums.BackupDevice:
                        TransferTitle = GetResourceValue(LanguageKeys.Transfer_BackupApp_Title);
                        break;
                    default:
                       break;
                }
            }
        }

        void _appDataTransfer_FileMessageEvent(string msg)
        {
            // Only the Downloading step shows file messages to the user. For example, the
            // downloading subtitle is formatted with the app name or text in msg. Every other step
            // only writes the message to the console.
            Console.WriteLine(msg);
            if (_currentStep != null)
            {
                switch (_currentStep.TransferStep)
                {
                    case TransferStepEnums.Transfer_Step_DownloadApp:
                        break;
                    case TransferStepEnums.Downloading:
                        TransferMsg = GetResourceValue(LanguageKeys.Transfer_DownloadingApp_SubTitle).Format(msg);
                        break;
                    case TransferStepEnums.ExportApp:
                        break;
                    case TransferStepEnums.Transfer_Step_ExtractData:
                        break;
                    case TransferStepEnums.TransferStep_Restore:
                        break;
                    case TransferStepEnums.DecryptData:
                        break;
                    case TransferStepEnums.FinishedStep:
                        break;
                    case TransferStepEnums.BackupDevice:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Any error ends the whole run as a failure. The event handlers are detached, so a later
        /// run on the same service does not call this instance again.
        /// </summary>
        void _appDataRestore_ErrorEvent(string fileName, string msg)
        {
            DetachHandlers();
            if (_currentStep != null)
            {
                _currentStep.IsError = true;
            }
            // This always passes false, even if the service reported success counts earlier. The
            // result screen then comes from ResultDataManager and errorCode.
            TransmisionCompleted(false);
        }

        void _appDataRestore_CompleteEvent(bool msg)
        {
            // The bool from the service becomes the success flag directly. It controls only
            // whether the bar is forced to 100.
            DetachHandlers();
            TransmisionCompleted(msg);
        }

        /// <summary>
        /// This is called on both the error and the completion paths. The unsubscribe calls must
        /// name the same methods that StartTrasfer subscribed.
        /// </summary>
        private void DetachHandlers()
        {
            _appDataTransfer.ErrorEvent -= _appDataRestore_ErrorEvent;
            _appDataTransfer.FileMessageEvent -= _appDataTransfer_FileMessageEvent;
            _appDataTransfer.TransferBackupOrRestoreHandle -= _appDataTransfer_TransferBackupOrRestoreHandle;
            _appDataTransfer.ProgressValueEvent -= _transferBase_ProgressValueEvent;
            _appDataTransfer.StepEvent -= _appDataTransfer_StepEvent;
            _appDataTransfer.CompleteEvent -= _appDataRestore_CompleteEvent;
        }

        public override void TransmisionCompleted(bool isSuccess)
        {
            // Service events can arrive on a worker thread, so the bound properties are changed on
            // the main thread.
            FunctionInvoke.InvokeByMainThread(() =>
            {
                IsWaittingAnimation = false;
                if (isSuccess)
                {
                    TransferProgress = 100;
                }
                // The result screen is built before the step models are reset. After the reset,
                // every step shows as unprocessed with zero progress beneath the result.
                InitCompleteUI();
                if (StepCollection != null)
                {
                    foreach (var model in StepCollection)
                    {
                        model.ProgressState = ProcessState.UnProceeded;
                        model.IsIndeterminateProgress = false;
                        model.Progress = 0;
                    }
                }
                IsShowComplete = true;
            });
        }

        #region Override ViewModel Property
        public override string HomeTitle
        {
            get { return LanguageKeys.B_Main_Title; }
        }
        public override Step CurrentStep { get; }
        #endregion

        public String TransferTip { get; private set; }

        public override void OnBack()
        {
            // Back does nothing while a run is active. Once the result shows, it leaves through
            // the base back logic and then goes to the backup home page.
            if (IsShowComplete)
            {
                OnBack(false);
                ToNextPage("Main_Backup_Home", null);
            }
        }
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
        }


        /// <summary>
        /// The service calls the callback to ask for confirmation. Returning true accepts the stop;
        /// returning false lets the transfer go on. Before any step has been reported, the stop goes
        /// to the first listed step.
        /// </summary>
        public override void OnStopCommand()
        {
            // The callback runs only if the service asks for confirmation. With an empty
            // StepCollection and no current step, First() throws.
            _appDataTransfer.StopTransfer((_currentStep ?? StepCollection.First()).TransferStep, () =>
            {
                if (OpenConfirmationWindow(GetResourceValue(LanguageKeys.Transfer_StopTransfer_Title),
                    ConfirmationWindowButtonType.YesNo))
                {
                    IsSkip = true;
                    _backupParameter.IsTransferSkiped = true;
                    // This calls the base TransmisionCompleted, not this class's override. As a
                    // result, the main-thread progress and step reset above does not run on a
                    // confirmed stop.
                    base.TransmisionCompleted(true);
                    InitCompleteUI();
                    IsShowComplete = true;
                    return true;
                }
                return false;
            });
        }

        private void InitCompleteUI()
        {
            CommonInfo.GetInstance().ScreenName = "App Backup -> Complete";
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Backup,
                        EventAction.AB_Apps_backup_result, "Result:" + (_backupParameter.IsTransferSuccess ? "Success" : "Failure"),
                        _backupParameter.GoogleTraceDic, false);

            ResultRightButton = _backupParameter.IsTransferSuccess ? GetResourceValue(LanguageKeys.PT_Ok_Button) :
                GetResourceValue(LanguageKeys.CommonButton_Cancel);
            // actionCount is the number of unsuccessful records. For example, a total of 5 with 3
            // successes gives actionCount 2, and the category then compares 2 failed against 3
            // succeeded.
            int successCount = (int)ResultDataManager.SuccessCount;
            int actionCount = (int)ResultDataManager.TotalCount - successCount;
            // This is true if any recorded failure happened on the local side of the app or data
            // backup. It changes the text that GetResult produces.
            bool isLocal =
                ResultDataManager.Instance.ResultList.Any(
                    j =>
                        (j.FailedLocation == TransmissionType.Transfer_BackupApp_Local ||
                         j.FailedLocation == TransmissionType.Transfer_BackupData_Local));
            bool isInfoEmpty;
            string resutlString = CompleteResultTool.GetResult(
                            ModelEnum.Backup, _backupParameter.AppDataType, actionCount,
                            successCount, errorCode, isLocal, out isInfoEmpty);
            // The success animation is the default, and only the AllFailed case replaces it.
            CompletedAnimation = new ACompletedSuccess();
            switch (CompleteResultTool.GetResultCategory(actionCount, successCount))
            {
                case ResultCategory.AllSuccess:
                    CompletedTitle = GetResourceValue(LanguageKeys.Result_Backup_Success_Title);
                    CompletedTip = UITool.CreateTextBlock(resutlString, GetResourceObject("Brush_Foreground_Explian") as Brush, true);
                    RetryVisibility = Visibility.Collapsed;
                    break;
                case ResultCategory.PartSuccess:
                    CompletedTitle = GetResourceValue(LanguageKeys.Result_Backup_Complete_Title);                   
                    RetryVisibility = Visibility.Visible;
                    CompletedTip = UITool.CreateTextBlock(resutlString, GetResourceObject("Brush_Foreground_Explian") as Brush, true);
                    break;
                case ResultCategory.AllFailed:
                    CompletedTitle = GetResourceValue(LanguageKeys.Result_Backup_Failed_Title);
                    RetryVisibility = Visibility.Visible;
                    if (isLocal)
                        CompletedTip = UITool.CreateTextBlock(resutlString, GetResourceObject("Brush_Foreground_Explian") as Brush, true);
                    else
                        CompletedTip = UITool.CreateTextBlock(resutlString, GetResourceObject("Brush_Foreground_Explian") as Brush, true);
                    CompletedAnimation = new ACompletedFailed();
                    break;
                // The Cancel case sets no CompletedTip, so the tip from an earlier result stays in
                // place.
                case ResultCategory.Cancel:
                    CompletedTitle = GetResourceValue(LanguageKeys.Reason_Cancelled).Format(GetResourceValue(LanguageKeys.Transfer_Step_BackupApp));
                    RetryVisibility = Visibility.Visible;
                    break;
                default:
                    break;
            }
        }
        public override void OnCheckReasonCommand()
        {
            
        }

        public override void OnRetryCommand()
        {
            // This calls the base OnBack directly, so the IsShowComplete check in this class's
            // OnBack is skipped.
            base.OnBack();
        }

        protected override void CheckDevice(string devPtr)
        {
            // devPtr must not be null, because Equals is called on it. Notices for other devices
            // are ignored.
            if (devPtr.Equals(_backupParameter.DevicePtr))
            {
                // Clearing the stored handle stops a repeat notice for the same device from
                // matching again.
                _backupParameter.DevicePtr = "";
                IsDeviceDisconnected = true;
            }
        }
    }
}
