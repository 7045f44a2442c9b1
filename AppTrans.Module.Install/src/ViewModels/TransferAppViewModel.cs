/*
 * Drives the install-progress screen: on navigation it reads an InstallParameter and starts the
 * install on a worker thread, subscribing to the transfer service's progress, file and error
 * events before calling the Android or iOS install. For Android, ".apptrans" packages are first
 * extracted to a fresh temporary folder and their paths replaced in PacksPath. Error events and a
 * confirmed stop fill ErrorFileList and may clear isTransferSuccess on the shared
 * InstallParameter, which the completion step reads to choose the animation, text and buttons.
 * Completion detaches the three handlers and builds the result view on the main thread; retry
 * clears failures and reruns the sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Module.Base.ViewModel;
using AppTrans.Module.Install.Models;
using calriVio.Service.AppTransPackage;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using Prism.Commands;
using Prism.Regions;
using AppTrans.Interactive.Enums;
using calriVio.Analysis.GoogleTracing;
using calriVio.Utilities.WPF.UI;
using System.Windows;
using System.Windows.Controls;
using calriVio.Utilities;
using PTApplication = calriVio.Utilities.PTApplication;
using AppTrans.Module.Base.Tools;
using System.IO;
using AppTrans.Module.Base.View.Animation;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.DeviceData;
using System.Windows.Media;
using calriVio.Utilities.PTApplication;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Theme.Default.Controls;

namespace AppTrans.Module.Install.ViewModels
{
    internal class TransferAppViewModel : TransferingBaseViewMode
    {
        /// <summary>
        /// Shared by reference with the navigation caller and written to during the run, so package
        /// paths, failures and outcome recorded here stay on the object the caller passed.
        /// </summary>
        private InstallParameter _installParameter;
        private IAppDataTransfer _appDataTransfer;
        #region Property

        /// <summary>
        /// Set to -1 on each navigation; only the iOS path's backup-or-restore callback overwrites
        /// it, and the value is passed to CompleteResultTool.GetResult when the result text is
        /// built.
        /// </summary>
        private int errorCode;
        private string _textRightRetButton;
        private string _textLeftRetButton;
        private string Installresult;
        private string ErrorReason;

        #endregion
        #region Constructors

        public TransferAppViewModel(IAppDataTransfer appDataTransfer)
        {
            HomeTitle = "I_Main_Title";
            _appDataTransfer = appDataTransfer;
        }

        #endregion consturcts

        #region override methods

        /// <summary>
        /// StopTransfer is handed a confirmation callback whose return value reports whether the
        /// user agreed to stop.
        /// </summary>
        public override void OnStopCommand()
        {
            _appDataTransfer.StopTransfer(TransferStepEnums.Installing, () =>
            {
                if (OpenConfirmationWindow(GetResourceValue("Transfer_StopTransfer_Title"), ConfirmationWindowButtonType.Yes_No))
                {
                    // Marks every package listed after the one whose file name without extension
                    // equals TransferTitle, but not the matched one itself. Example: packs a.ipa,
                    // b.ipa, c.ipa with TransferTitle "b" adds only c.ipa; with no match nothing
                    // is added.
                    bool isStartRecord = false;
                    foreach (string path in _installParameter.PacksPath)
                    {
                        if (isStartRecord)
                        {
                            _installParameter.ErrorFileList.Add(path);
                        }

                        if (System.IO.Path.GetFileNameWithoutExtension(path) == TransferTitle)
                        {
                            isStartRecord = true;
                        }
                    }
                    // The run counts as unsuccessful after a confirmed stop, however many packages
                    // had already finished.
                    _installParameter.isTransferSuccess = false;
                    TransmisionCompleted(true);
                    calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
                    {
                        InitCompleteUI();
                        IsShowComplete = true;
                    });
                    IsShowComplete = true;
                    return true;
                }
                else
                {
                    return false;
                }
            });
        }

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Install_Home");
        }

        /// <summary>
        /// Records a failing package only once, since List.Find returns null when the name is
        /// absent. The run is unsuccessful only when failures reach the package count: 3 packages
        /// with 3 distinct failures clears isTransferSuccess, while 2 of 3 leaves it true.
        /// </summary>
        void ErrorEvent(string fileName, string msg)
        {
            if (_installParameter.ErrorFileList.Find(e => e == fileName) == null)
            {
                _installParameter.ErrorFileList.Add(fileName);
            }
            if (_installParameter.ErrorFileList.Count >= _installParameter.PacksPath.Count)
            {
                _installParameter.isTransferSuccess = false;
            }
        }

        private void InstallFileMessageEvent(string TransAppName)
        {
        }

        #region CurrentStep

        public override Step CurrentStep => Step.Transferring;

        #endregion CurrentString

        #region Button 内容

        /// <summary>
        /// 界面上按钮的文案
        /// </summary>
        public string TextRightRetButton
        {
            get => _textRightRetButton;
            set => SetProperty(ref _textRightRetButton, value);
        }

        public string TextLeftRetButton
        {
            get => _textLeftRetButton;
            set => SetProperty(ref _textLeftRetButton, value);
        }

        #endregion 
        #endregion override methods

        #region Method

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            errorCode = -1;
            // The caller must supply an InstallParameter under this key; every later step
            // dereferences it.
            _installParameter = navigationContext.Parameters.GetValue<InstallParameter>(
                "InstallParameter");
            CommonInfo.GetInstance().ScreenName = "App Install -> Processing";
            IsShowComplete = false;
            // Runs the install off the UI thread; the animation object is created on the main
            // thread inside StartTrasfer because it is a UI element.
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
            {
                StartTrasfer();
            }, "App_Install_Thread");
        }

        /// <summary>
        /// 开始传输
        /// </summary>
        private void StartTrasfer()
        {
            #region 界面设置

            // Progress starts indeterminate at 0, shown as "0.00%" through the two-decimal format.
            IsWaittingAnimation = true;
            EnIsIndeterminate = true;
            TransferProgress = 0;
            TransferProgressMsg = TransferProgress.ToString("f2") + "%";
            TransferTitle = GetResourceValue("I_Transfer_Title");
            WarningTip = GetResourceValue("Install_Warning_TransferTip");

            #endregion 界面设置

            // Attached before either install call so early progress and errors reach this view;
            // TransmisionCompleted detaches these same three handlers.
            _appDataTransfer.ProgressValueEvent +=
                new AppTrans.Interactive.EventMessage.TransferProgressEvent.TransferProgressValueHandle(
                _transferBase_ProgressValueEvent);
            _appDataTransfer.FileMessageEvent +=
                new AppTrans.Interactive.EventMessage.TransferProgressEvent.TransferFileMessageHandle(
                    InstallFileMessageEvent);
            _appDataTransfer.ErrorEvent +=
                new AppTrans.Interactive.EventMessage.TransferProgressEvent.TransferErrorHandle(ErrorEvent);

            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
            {
                TransferAnimation = new AAppToPhone();
            });
            // Reset at the start of every run, including retries, so each run begins successful
            // with an empty failure list.
            _installParameter.isTransferSuccess = true;
            _installParameter.ErrorFileList = new List<string>();

            // Android path: extract packages first, then install the rewritten path list. Datatype
            // is fixed to IPAData here because no app-type event is subscribed on this path.
            if (_installParameter.DeviceType == DeviceTypeEnum.Android)
            {
                AnalysePack analyse = new AnalysePack();
                string saveDir = GetTempDir();
                _installParameter.Datatype = AppDataType.IPAData;
                ExtractFileFromAppTransPack(analyse, saveDir);
                _appDataTransfer.InstallAppToAndroid(_installParameter.devPtr, _installParameter.PacksPath);
            }
            else
            {
                // iOS path: the captured code feeds the result text later. App kind 1, 2 and 3 map
                // to plain, re-buy and update data types; any other value leaves Datatype
                // unchanged.
                _appDataTransfer.TransferBackupOrRestoreHandle += new AppTrans.Interactive.EventMessage.TransferProgressEvent.TransferBackupOrRestoreHandle((code, s) =>
                {
                    errorCode = code;
                });

                _appDataTransfer.CheckAppTypeEvent += new AppTrans.Interactive.EventMessage.TransferProgressEvent.CheckAppTypeValueHandle((s) =>
                  {
                      if (s == 1)
                      {
                          _installParameter.Datatype = AppDataType.IPAData;
                      }
                      if (s == 2)
                      {
                          _installParameter.Datatype = AppDataType.IPAData_ReBuy;
                      }
                      if (s == 3)
                      {
                          _installParameter.Datatype = AppDataType.IPAData_Update;
                      }

                  });
                _appDataTransfer.InstallAppToiOS(_installParameter.devPtr, _installParameter.PacksPath);
            }
            // Runs once the install call returns, on either platform and whatever the outcome.
            TransmisionCompleted();
        }

        /// <summary>解压出文件
        /// 
        /// </summary>
        /// <param name="analyse"></param>
        /// <param name="saveDir"></param>
        private void ExtractFileFromAppTransPack(AnalysePack analyse, string saveDir)
        {
            // Rewrites entries in place, so afterwards PacksPath holds extracted file paths for
            // ".apptrans" entries and original paths for the rest.
            for (int i = 0; i < _installParameter.PacksPath.Count; i++)
            {
                if (_installParameter.PacksPath[i].EndsWith(".apptrans"))
                {
                    _installParameter.PacksPath[i] =
                        analyse.ExtrationSignleFile(_installParameter.PacksPath[i], saveDir);
                }
            }
        }
        private String GetTempDir()
        {
            // A new GUID subfolder per call keeps each run's extracted files apart from earlier
            // runs.
            string subPath = Path.Combine(PTApplication.ApplicationTool.GetAttachmentTempPath(), Guid.NewGuid().ToString());
            if (!Directory.Exists(subPath))
            {
                Directory.CreateDirectory(subPath);
            }
            return subPath;
        }

        private void TransmisionCompleted()
        {
            // Removing with a fresh delegate instance works because delegates to the same method
            // on the same object compare equal.
            _appDataTransfer.ProgressValueEvent -=
                new AppTrans.Interactive.EventMessage.TransferProgressEvent.TransferProgressValueHandle(
                _transferBase_ProgressValueEvent);
            _appDataTransfer.FileMessageEvent -=
                new AppTrans.Interactive.EventMessage.TransferProgressEvent.TransferFileMessageHandle(
                    InstallFileMessageEvent);
            _appDataTransfer.ErrorEvent -=
                new AppTrans.Interactive.EventMessage.TransferProgressEvent.TransferErrorHandle(ErrorEvent);
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
            {
                InitCompleteUI();
                IsShowComplete = true;
            });
        }

        private void InitCompleteUI()
        {
            // The analytics result depends only on isTransferSuccess, which ErrorEvent clears only
            // when every package failed, so a partly failed run is reported as Success.
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Main, EventAction.AppInstall,
                "Result:" + ((_installParameter.isTransferSuccess == true)?"Success":"Failure"),
                _installParameter.GoogleTraceDic,false);
            CommonInfo.GetInstance().ScreenName = "App Install -> Complete";

            #region 初始化界面

            TransmisionCompleted(true);
            IsShowComplete = true;
            IsBackEnable = true;
            // totalCount counts packages that did not fail, not all packages: 5 packages with 2
            // failures gives faildCount 2 and totalCount 3, and this pair chooses the result
            // category.
            int faildCount = _installParameter.ErrorFileList.Count;
            int totalCount = _installParameter.PacksPath.Count - faildCount;
            // True when any recorded result failed at a USaveData or UBackupData location;
            // GetResult uses it and also decides isShowEmailUs.
            bool isUTransferFile = ResultDataManager.Instance.ResultList.Any(j => j.FailedLocation == TransmissionType.USaveData
            || j.FailedLocation == TransmissionType.UBackupData);
            bool isShowEmailUs = false;
            string completeString = CompleteResultTool.GetResult(ModelEnum.Install, _installParameter.Datatype, faildCount,
                totalCount, errorCode, isUTransferFile,out isShowEmailUs);
            ResultCategory currentResultCategory = CompleteResultTool.GetResultCategory(faildCount, totalCount);
            // All success hides retry and shows plain text; all failed shows retry and a link
            // opening the contact URL; partial success links to the failure-detail popup through
            // CheckReasonCommand. In the link cases the "XXXX" marker appended to the text is
            // passed again with the link caption.
            switch (currentResultCategory)
            {
                case ResultCategory.AllSuccess:
                    #region 成功
                    RetryVisibility = Visibility.Collapsed;
                    CompletedAnimation = new ACompletedSuccess();
                    CompletedTitle = GetResourceValue("Result_InstallApp_Finish_Title");
                    var textForeground_Explian = GetResourceObject("Brush_Foreground_Explian") as System.Windows.Media.Brush;
                    CompletedTip =
                        UITool.CreateTextBlock(completeString,
                            textForeground_Explian, true);
                    #endregion
                    break;
                case ResultCategory.AllFailed:
                    #region 失败
                    RetryVisibility = Visibility.Visible;
                    CompletedAnimation = new ACompletedFailed();
                    CompletedTitle = GetResourceValue("Result_InstallApp_Finish_Title");
                    var textForeground_Explian_Failed = GetResourceObject("Brush_Foreground_Explian") as System.Windows.Media.Brush;
                    if (isShowEmailUs)
                    {
                        CompletedTip = UITool.CreateClickTextBlock(
                                               completeString + "XXXX",
                                               textForeground_Explian_Failed,
                                               "XXXX",
                                               GetResourceValue("Reason_RelaveUS"),
                                               new DelegateCommand(() => calriVio.Utilities.TWeb.WebTool.OpenWebPage(GetResourceValue("URL_Contactus"))),
                                               "StyleCommonFontButton");
                    }
                    else
                    {
                        CompletedTip =
                        UITool.CreateClickTextBlock(
                            completeString + "XXXX",
                            textForeground_Explian_Failed,
                            "XXXX",
                            GetResourceValue("Reason_RelaveUS"),
                            new DelegateCommand(() => calriVio.Utilities.TWeb.WebTool.OpenWebPage(GetResourceValue("URL_Contactus"))),
                            "StyleCommonFontButton");
                    }
                    #endregion
                    break;
                case ResultCategory.SomeSucceed:
                    RetryVisibility = Visibility.Collapsed;
                    CompletedAnimation = new ACompletedSuccess();
                    CompletedTitle = GetResourceValue("Result_InstallApp_Finish_Title");
                    var textForeground_Explian_SomeSucceed = GetResourceObject("Brush_Foreground_Explian") as System.Windows.Media.Brush;
                    CompletedTip =
                       UITool.CreateClickTextBlock(
                           completeString + "XXXX",
                           textForeground_Explian_SomeSucceed,
                           "XXXX",
                           GetResourceValue("Reson_View_Detail"),
                           CheckReasonCommand,
                           "StyleCommonFontButton");
                    break;
            }
            ResultRightButton = GetResourceValue("PT_Ok_Button");

            #endregion
        }

        /// <summary>
        /// Passes the failure list itself to the popup under the unsuccessful-install detail key.
        /// </summary>
        public override void OnCheckReasonCommand()
        {
            Prism.Services.Dialogs.DialogParameters dialog = new Prism.Services.Dialogs.DialogParameters();
            dialog.Add(AppTrans.Interactive.Enums.PopupWindow.PopupWindowParameter.UnsuccessfulInstallDetail, this._installParameter.ErrorFileList);
            DialogService.Show(PopupWindowType.UnsuccessfulInstallDetail, dialog);
        }
        /// <summary>
        /// Clears failures and reruns StartTrasfer on a new worker thread with the same
        /// InstallParameter, so already extracted Android paths and the previous errorCode carry
        /// over.
        /// </summary>
        public override void OnRetryCommand()
         {
            _installParameter.ErrorFileList = new List<string>();
           NavigationParameters param = new NavigationParameters();
            param.Add("InstallParameter", _installParameter);
            IsShowComplete = false;
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
            {
                StartTrasfer();
            }, "App_Install_Thread");
        }

        public override void OnBack(bool isDefault = true)
        {
            base.OnBack(isDefault);
            // Hides the result view when navigating back.
            IsShowComplete = false;
        }

        #endregion
    }
}
