using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Module.Base.Tools;
using AppTrans.Module.Base.View.Animation;
using AppTrans.Module.Base.ViewModel;
using AppTrans.Module.Transfer.Model;
using calriVio.Analysis.GoogleTracing;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.UI;
using Prism.Regions;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace AppTrans.Module.Transfer.ViewModels.ToPC
{
    /// <summary>
    /// The phone-to-computer transfer in progress: the app data service (calriVio.Service.iTunesBackup.AppDataTransfer), switched out of
    /// backup mode, writes the chosen apps and their data of the source phone into the folder
    /// chosen on the connect page; the result is shown from the service's counts.
    /// </summary>
    public class TransferViewModel : TransferingBaseViewMode
    {
        private TransferParameter _transferParameter;
        private readonly IAppDataTransfer _appDataTransfer;
        private int errorCode;

        public TransferViewModel(IAppDataTransfer appDataTransfer)
        {
            HomeTitle = "T_Main_Title";
            _appDataTransfer = appDataTransfer;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            CommonInfo.GetInstance().ScreenName = "Transfer to PC -> Processing";
            base.OnNavigatedTo(navigationContext);
            _transferParameter = navigationContext.Parameters.GetValue<TransferParameter>("TransferParameter");
            ResultDataManager.ClearRecord();
            IsShowComplete = false;
            errorCode = -1;
            var steps = new List<TransferStepEnums>();
            if (_transferParameter.SourceType == TransferDataType.iOS)
            {
                if (_transferParameter.DataType != AppDataType.AppData)
                    steps.Add(TransferStepEnums.Downloading);
                if (_transferParameter.DataType != AppDataType.App)
                    steps.Add(TransferStepEnums.DecryptData);
            }
            steps.Add(TransferStepEnums.BackupDevice);
            steps.Add(TransferStepEnums.FinishedStep);
            InitProgressStep(steps.ToArray());
            _currentStep = StepCollection.FirstOrDefault();
            StartTransfer();
        }

        private void StartTransfer()
        {
            IsWaittingAnimation = true;
            TransferTitle = GetResourceValue("Transfer_BackupData_Title");
            FunctionInvoke.InvokeByThread(() =>
            {
                // false: the files go to the user's folder as they are, not into a backup record.
                _appDataTransfer.SetBackupOrToPC(false);
                _appDataTransfer.StepEvent += _appDataTransfer_StepEvent;
                _appDataTransfer.ProgressValueEvent += _transferBase_ProgressValueEvent;
                _appDataTransfer.ErrorEvent += _appDataTransfer_ErrorEvent;
                _appDataTransfer.TransferBackupOrRestoreHandle += _appDataTransfer_TransferBackupOrRestoreHandle;
                _appDataTransfer.CompleteEvent += _appDataTransfer_CompleteEvent;
                var apps = _transferParameter.AppPackageList.Select(p => p.IndentifyName).ToList();
                if (_transferParameter.SourceType == TransferDataType.iOS)
                {
                    _appDataTransfer.BackupFromiOSDevice(_transferParameter.ToPCPath, _transferParameter.SourceDeviceID,
                        apps, _transferParameter.DataType, _transferParameter.otherAppleID);
                }
                else
                {
                    _appDataTransfer.BackupFromAndroidDevice(_transferParameter.ToPCPath, _transferParameter.SourceDeviceID,
                        apps, _transferParameter.DataType);
                }
            });
        }

        private void _appDataTransfer_TransferBackupOrRestoreHandle(int code, string msg)
        {
            errorCode = code;
        }

        private void _appDataTransfer_StepEvent(TransferStepEnums msg)
        {
            if (_currentStep != null && _currentStep.TransferStep != msg)
            {
                _currentStep.Complete = true;
                _currentStep = StepCollection.FirstOrDefault(p => p.TransferStep == msg);
                if (_currentStep != null)
                {
                    _currentStep.Processing = true;
                }
                if (msg == TransferStepEnums.Downloading)
                {
                    TransferTitle = GetResourceValue("Transfer_DownloadApp_Title");
                }
                else if (msg == TransferStepEnums.DecryptData || msg == TransferStepEnums.BackupDevice)
                {
                    TransferTitle = GetResourceValue("Transfer_ExtractData_Title");
                }
            }
        }

        /// <summary>
        /// An error ends the run as a failure, as the complete event's false does.
        /// </summary>
        private void _appDataTransfer_ErrorEvent(string fileName, string msg)
        {
            _appDataTransfer_CompleteEvent(false);
        }

        private void _appDataTransfer_CompleteEvent(bool msg)
        {
            UnloadEvent();
            _transferParameter.IsTransferSuccess = msg;
            if (msg)
            {
                _appDataTransfer_StepEvent(TransferStepEnums.FinishedStep);
            }
            else if (_currentStep != null)
            {
                _currentStep.IsError = true;
            }
            FunctionInvoke.InvokeByMainThread(() =>
            {
                base.TransmisionCompleted(msg);
                InitCompleteUI();
            });
        }

        private void UnloadEvent()
        {
            _appDataTransfer.StepEvent -= _appDataTransfer_StepEvent;
            _appDataTransfer.ProgressValueEvent -= _transferBase_ProgressValueEvent;
            _appDataTransfer.ErrorEvent -= _appDataTransfer_ErrorEvent;
            _appDataTransfer.TransferBackupOrRestoreHandle -= _appDataTransfer_TransferBackupOrRestoreHandle;
            _appDataTransfer.CompleteEvent -= _appDataTransfer_CompleteEvent;
        }

        private void InitCompleteUI()
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Transfer_to_PC, EventAction.ATTC_Transfer_result,
                "Result:" + (_transferParameter.IsTransferSuccess ? "Success" : "Failed"), _transferParameter.GoogleTraceDic, false);
            IsShowComplete = true;
            IsBackEnable = true;
            IsHomeEnable = true;
            int failedCount = ResultDataManager.Instance.ResultList.Count;
            int successCount = (int)ResultDataManager.SuccessCount;
            bool isFailedByYourselfOS;
            string resultTip = CompleteResultTool.GetResult(ModelEnum.AppTrans, _transferParameter.DataType, failedCount, successCount,
                errorCode, false, out isFailedByYourselfOS, IsCancel);
            Brush brush = GetResourceObject("Brush_Foreground_Explian") as Brush;
            ResultCategory category = IsCancel ? ResultCategory.Cancel : CompleteResultTool.GetResultCategory(failedCount, successCount);
            RetryVisibility = category == ResultCategory.AllFailed ? Visibility.Visible : Visibility.Collapsed;
            CompletedAnimation = category == ResultCategory.AllFailed ? (object)new ACompletedFailed() : new ACompletedSuccess();
            CompletedTitle = GetResourceValue(category == ResultCategory.AllSuccess ? "Result_Transfer_Success_Title" :
                category == ResultCategory.AllFailed ? "Result_Transfer_Failed_Title" : "Result_Transfer_Complete_Title");
            CompletedTip = UITool.CreateTextBlock(resultTip, brush, true);
            ResultRightButton = GetResourceValue("PT_Ok_Button");
        }

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage(AppTrans.Interactive.Enums.CommonView.RegionName.Main_Transfer_Home);
        }

        public override void OnBack()
        {
            base.OnBack(false);
            ToNextPage(AppTrans.Interactive.Enums.CommonView.RegionName.Main_Transfer_Home);
        }

        /// <summary>
        /// The service asks for the user's confirmation before it stops the current step.
        /// </summary>
        public override void OnStopCommand()
        {
            _appDataTransfer.StopTransfer(_currentStep.TransferStep, () =>
            {
                if (OpenConfirmationWindow(GetResourceValue("Transfer_StopTransfer_Title"), ConfirmationWindowButtonType.OKCancel))
                {
                    UnloadEvent();
                    IsCancel = true;
                    _transferParameter.IsTransferSuccess = false;
                    base.TransmisionCompleted(true);
                    InitCompleteUI();
                    return true;
                }
                return false;
            });
        }

        public override void OnCheckReasonCommand()
        {
        }

        public override void OnRetryCommand()
        {
            Journal.GoBack();
        }
    }
}
