/*
 * Shows the app list for a backup and turns the user's choices into the shared BackupParameter
 * before moving to the transfer page. OnNavigatedTo reads that parameter from the incoming
 * navigation, fills in the device fields and title, and picks the data type from the two check
 * flags. OnStartTransfer later writes the selected bundle IDs and the type back into the same
 * object. For an iOS source, an encrypted device must pass a password dialog and app selections
 * must pass VerifySelectExecute before navigation; either refusal keeps the user on this page.
 */
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Module.Backup.Models;
using AppTrans.Module.Base.ViewModel;
using calriVio.Analysis.GoogleTracing;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.WPF;
using calriVio.Utilities.WPF.Dialog;
using Prism.Commands;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Module.Base.Model;

namespace AppTrans.Module.Backup.ViewModels
{
    public class AppDataListViewModel : AppListBaseViewModel
    {
        public ICommand StarTransferCommand { get; set; }

        /// <summary>
        /// Set in OnNavigatedTo and then changed and forwarded by OnStartTransfer, so a start only
        /// works after a navigation to this page.
        /// </summary>
        BackupParameter _backupParameter = null;

        public AppDataListViewModel()
        {
            HomeTitle = "B_Main_Title";

            StarTransferCommand = new DelegateCommand(OnStartTransfer);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            CommonInfo.GetInstance().ScreenName = "App Backup -> App List";

            // Both flags start checked on every arrival; only an iTunes backup source clears
            // AppDataChecked further down.
            AppChecked = true;
            AppDataChecked = true;
            _backupParameter = NavigationParameters.GetValue<BackupParameter>("BackupParameter");
            DeviceName = _backupParameter.DeviceName;
            DeviceID = _backupParameter.DevicePtr;
            sourceDeviceType = _backupParameter.SourceType;
            if (sourceDeviceType == TransferDataType.ITunesBackup)
            {
                VertifyButtonVisibility = Visibility.Collapsed;
            }
            Title = GetResourceValue("B_SelectApp_Title").Format(_backupParameter.PCName);
            // Built from the number of selected items and the number of items that can be checked.
            TotalItems = GetSelectAppCountDescription(AppDataList.Count(I => I.IsSelect), AppDataList.Count(j => j.IsCheckAble));
			if (sourceDeviceType == TransferDataType.ITunesBackup)
			{
				AppDataChecked = false;
			}
            // Worked example: an iOS source keeps both flags and gets All; an iTunes backup source
            // ends with only AppChecked set and gets App.
            if (AppChecked && AppDataChecked)
            {
                DataType = AppDataType.All;
            }
            else if (AppChecked)
            {
                DataType = AppDataType.App;
            }
            else
            {
                DataType = AppDataType.AppData;
            }
        }
        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Backup_Home", null, false);
        }
        void OnStartTransfer()
        {
            string eventLabel = "";
            // Maps the type to the analytics label; an unmatched value is reported as App.
            switch (DataType)
            {
                case AppDataType.App:
                    eventLabel = "App";
                    break;
                case AppDataType.AppData:
                    eventLabel = "AppData";
                    break;
                case AppDataType.All:
                    eventLabel = "App and AppData";
                    break;
                default:
                    eventLabel = "App";
                    break;
            }
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Backup, EventAction.AB_Click_backup_apps_view_backup_button, $"Back Type:{eventLabel} Apps: { AppDataList.Count(j => j.IsSelect)}");
            // A snapshot of the selected rows; only their bundle IDs travel on in the parameter.
            SelectedAppList = AppDataList.ToList().FindAll(p => p.IsSelect == true);

            _backupParameter.SelectAppList = SelectedAppList.Select(p => p.BundleID).ToList();
            _backupParameter.AppDataType = DataType;
            // The parameter is already updated here, so a refusal below still leaves the new
            // selection and type in it. The encryption check runs only when app data is included,
            // and VerifySelectExecute runs only when apps are included.
            if (sourceDeviceType == TransferDataType.iOS)
            {
                if (DataType != AppDataType.App && !CheckiOSCanContinue())
                {
                    return;
                }

                if (DataType != AppDataType.AppData && !VerifySelectExecute())
                {
                    return;
                }
            }
            _backupParameter.OtherAppleID = OtherAppleID;
            NavigationParameters param = new NavigationParameters();
            param.Add("BackupParameter", _backupParameter);
            ToNextPage("AppBackup_Transfer",param);
        }

        /// <summary>
        /// 检查iOS设备的Backup是否有必要继续
        /// </summary>
        bool CheckiOSCanContinue()
        {
            // Stays true unless the password dialog runs and its callback reports no result; the
            // method returns the callback's value once ShowDialog comes back.
            bool ret = true;
            if (_backupParameter.SourceType == TransferDataType.iOS)
            {
                // FirstOrDefault returns null if the device pointer is not in the device list,
                // and the device is then treated as not encrypted.
                if (DataType != AppDataType.App && GetDeviceInfoAll().FirstOrDefault(j => j.DeviceId == _backupParameter.DevicePtr)?.IsDeviceEncrpyted == true)
                {
                    List<string> LoginResult = new List<string>();
                    //1. 弹出window提示输入密码
                    DialogParameters paramater = new DialogParameters();

                    // The dialog gets the device name as its title, the device pointer as its
                    // description, and the application's temp data path.
                    paramater.Add(ConfirmationWindowTextType.Title, DeviceName);
                    paramater.Add(ConfirmationWindowTextType.Descrption, _backupParameter.DevicePtr);
                    paramater.Add(PopupWindowParameter._backupUnlock, ApplicationTool.GetAppDataTempPath());
                    DialogService.ShowDialog(PopupWindowType.EncrytedIOSbackupPassword, paramater,
                        result =>
                        {
                            LoginResult = result.Parameters.GetValue<List<string>>(PopupWindowParameter._popupWindowResult);
                            // A missing or empty result list makes the method return false, which
                            // stops OnStartTransfer before navigation.
                            if (LoginResult == null || LoginResult?.Count == 0)
                            {
                                ret = false;
                            }
                            else
                            {
                                ret = true;
                            }
                        });
                }
            }
            return ret;
        }
    }
}
