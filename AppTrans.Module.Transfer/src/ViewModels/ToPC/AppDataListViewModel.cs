/*
 * Lists the apps of a source phone for copying to the computer, and starts that copy.
 * OnNavigatedTo takes the shared TransferParameter and fills in the device name, the device id,
 * the title and a count of selected against checkable apps. It keeps the parameter object for
 * later. When StarTransferCommand fires, OnStartTransfer logs the click and gathers the selected
 * apps. It then runs the selection check and the encrypted-backup check, rewrites the package
 * list, and hands the same object on to the transfer page.
 */
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Module.Base;
using AppTrans.Module.Base.ViewModel;
using AppTrans.Module.Transfer.Model;
using calriVio.Analysis.GoogleTracing;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Utilities;
using PTApplication = calriVio.Utilities.PTApplication;
using calriVio.Utilities.Extensions;
using Prism.Commands;
using Prism.Regions;
using Prism.Services.Dialogs;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace AppTrans.Module.Transfer.ViewModels.ToPC
{
    public class AppDataListViewModel : AppListBaseViewModel
    {
        /// <summary>
        /// Read on arrival; the same instance, with its package list and data type overwritten, is
        /// passed to the transfer page.
        /// </summary>
        private TransferParameter _transferParameter;

        public AppDataListViewModel()
        {
            StarTransferCommand = new DelegateCommand(OnStartTransfer);
            HomeTitle = "T_Main_Title";

        }

        public override void OnHome()
        {
            base.OnHome();
            base.ToNextPage("Main_Transfer_Home", null, false);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Both flags are set before base.OnNavigatedTo runs, and AppDataChecked is set back to
            // false at the end. It is true only during the base call and the setup.
            AppDataChecked = true;
            AppChecked = true;

            CommonInfo.GetInstance().ScreenName = "Transfer to Computer -> App List";
            base.OnNavigatedTo(navigationContext);

            _transferParameter = NavigationParameters.GetValue<TransferParameter>("TransferParameter");
            DeviceName = _transferParameter.DeviceName;
            DeviceID = _transferParameter.SourceDeviceID;
            Title = GetResourceValue(ResourceSetting.AT_Connect_Title).Format(_transferParameter.DeviceName);
            // Counts selected apps against checkable ones. For example, 3 selected out of 10
            // checkable gives GetSelectAppCountDescription(3, 10).
            TotalItems = GetSelectAppCountDescription(AppDataList.Count(I => I.IsSelect), AppDataList.Count(j => j.IsCheckAble));

            AppDataChecked = false;
            sourceDeviceType = _transferParameter.SourceType;
        }

        private void OnStartTransfer()
        {
            // The analytics label reads "App and App Data" for All and the enum name for any other
            // type.
            string _f = DataType == AppDataType.All ? "App and App Data" : DataType.ToString();
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Transfer_to_PC, EventAction.ATTC_Click_apps_page_transfer_now_button,
                string.Format("Type: {0} ,Apps: {1}", _f, AppDataList.Count(j => j.IsSelect)), null, false);

            SelectedAppList = AppDataList.ToList().FindAll(p => p.IsSelect);

            // The selection check runs only for an iOS source with a data type other than AppData.
            if (sourceDeviceType == TransferDataType.iOS && DataType != AppDataType.AppData)
            {
                if (!VerifySelectExecute()) return;
            }

            if (!CheckiOSCanContinue()) return;

            // Cleared first so that a repeated start does not add the same bundle IDs twice. Each
            // entry carries only the bundle ID, with isTargetExist set to false.
            _transferParameter.AppPackageList.Clear();
            SelectedAppList.ForEach(i =>
            {
                PackageModel _i = new PackageModel
                {
                    IndentifyName = i.BundleID,
                    isTargetExist = false,
                };
                _transferParameter.AppPackageList.Add(_i);
            });
            _transferParameter.DataType = DataType;
            var p = new NavigationParameters
            {
                { "TransferParameter", _transferParameter }
            };
            base.ToNextPage("TransferToPC_Transfering", p, true);
        }

        /// <summary>
        /// Returns true for a non-iOS source or for an iOS device not reported as encrypted. For an
        /// encrypted device it opens the backup password dialog. It returns false if the dialog
        /// hands back a null or empty list, and true otherwise.
        /// </summary>
        private bool CheckiOSCanContinue()
        {
            bool ret = true;
            if (_transferParameter.SourceType == TransferDataType.iOS)
            {
                // FirstOrDefault gives null when the id is not listed, and the device is then
                // treated as not encrypted.
                if (GetDeviceInfoAll().FirstOrDefault(j => j.DeviceId ==_transferParameter.SourceDeviceID)?.IsDeviceEncrpyted == true)
                {
                    List<string> LoginResult = new List<string>();
                    DialogParameters window = new DialogParameters();
                    window.Add(ConfirmationWindowTextType.Title, DeviceName);
                    window.Add(ConfirmationWindowTextType.Descrption, _transferParameter.SourceDeviceID);
                    window.Add(PopupWindowParameter._backupUnlock, PTApplication.ApplicationTool.GetAppDataTempPath());

                    DialogService.ShowDialog( PopupWindowType.EncrytedIOSbackupPassword, window, result =>
                    {
                        LoginResult = result.Parameters.GetValue<List<string>>(PopupWindowParameter._popupWindowResult);
                        if (LoginResult == null || LoginResult?.Count == 0)
                        {
                            ret = false; return;
                        }
                        ret = true;
                    });
                }
            }
            return ret;
        }

        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            base.OnLoaded(routedEventArgs);
        }

        public ICommand StarTransferCommand { get; set; }
    }
}
