/*
 * Drives the restore confirmation page, where the user picks which backed-up apps and app data to
 * restore to a connected device. OnNavigatedTo reads a RestoreParameter, fills or loads
 * AppDataList, and sets panel and verify-button visibility by device type and source.
 * RestoreCommand runs OnRestore, which checks usage limits, records the selection into the
 * parameter and reads the device's installed apps on a worker thread. Versions that differ go to a
 * compare dialog, and GoToNextPage then trims the install list, may ask for verification and opens
 * the transfer page. _restoreParameter is shared by every step and is mutated along the way, so
 * OnNavigatedTo must run before the others.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using AppTrans.Module.Base.Model;
using AppTrans.Module.Base.Enums;
using AppTrans.Module.Base.ViewModel;
using Prism.Commands;
using Prism.Regions;
using Prism.Services.Dialogs;
using CommonServiceLocator;
using calriVio.Core.iTunesSupport.Application;
using calriVio.Service.AppStore;
using calriVio.Service.AppQuery;
using calriVio.Service.AppQuery.Models;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadInvoke;
using AppTrans.Module.Restore.Parameter;
using AppTrans.Module.Restore.Enums;
using AppTrans.Interactive.Enums.AppMainInfo;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Theme.Default.Enum;
using TextType = AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowTextType;
using PopupWindowParameter = AppTrans.Interactive.Enums.PopupWindow.PopupWindowParameter;
using PopupWindowType = AppTrans.Interactive.Enums.PopupWindow.PopupWindowType;
using DeviceType = AppTrans.Module.Restore.Enums.DeviceType;

namespace AppTrans.Module.Restore.ViewModels
{
    /// <summary>
    /// Builds on AppListBaseViewModel, which supplies AppDataList, the selection flags, dialogs and
    /// navigation; this class adds the restore-specific checks and the hand-off to the transfer
    /// page.
    /// </summary>
    public class ConfirmAppDataListViewModel:
        AppListBaseViewModel
    {
        /// <summary>
        /// Held as object and used only as display text: it is formatted into QuestionTip and
        /// passed as the title of the version-compare dialog.
        /// </summary>
        public object DeviceName { get; set; }

        public override void OnHome()
        {
            base.OnHome();
            // Runs after the base handling and goes to the restore home page with no navigation
            // parameters.
            ToNextPage("Main_Restore_Home", null);
        }

        /// <summary>
        /// Cleared when a usage-count check fails and whenever IsRestore becomes true, so it is
        /// never left set once the page is idle again.
        /// </summary>
        public bool IsChecking
        {
            get => _isChecking;
            set => SetProperty(ref _isChecking, value);
        }

        /// <summary>
        /// Works as an idle flag. OnRestore sets it to false while the restore flow runs, and every
        /// exit path of the flow sets it back to true.
        /// </summary>
        public bool IsRestore
        {
            get => _isRestore;
            set
            {
                if (value)
                {
                    // Clears IsChecking before raising the IsRestore change, so bindings on both
                    // see the idle state together.
                    IsChecking = false;
                }
                SetProperty(ref _isRestore, value);
            }
        }

        private List<string> LoginAppleIDList;
        
        public ConfirmAppDataListViewModel(IAppStore appStore,IQueryApp queryApp)
        {
            _appStore = appStore;
            _queryApp = queryApp;
            // CanExecute is true only when a parameter is set and at least one item is selected.
            // An Android target needs nothing more, while an iPhone target also needs AppChecked
            // or AppDataChecked. For example, an iPhone with one selected item and both boxes
            // unchecked gives false, and any other device type gives false.
            RestoreCommand = new DelegateCommand(OnRestore, () =>
            {
                if (_restoreParameter != null)
                {
                    if (_restoreParameter.DeviceType == DeviceType.Android)
                    {
                        if (AppDataList.Any(J =>J.IsSelect))
                        {
                        return true;
                        }
                    }
                
                    if (AppDataList.Any( J =>J.IsSelect))
                    {
                        if (AppChecked || AppDataChecked)
                        {
                            if (_restoreParameter.DeviceType == DeviceType.iPhone)
                            {
                                return true;
                            }
                        }
                    }
            
                    if (AppDataList.Any(J =>J.IsSelect) && _restoreParameter.DeviceType==DeviceType.Android)
                    {
                        return true;
                    }
                }
                return false;
            });
        }
        
        /// <summary>
        /// Leaves the page when the Android device being restored disconnects. The null-conditional
        /// keeps this quiet before any navigation has set the parameter.
        /// </summary>
        protected override void Android_DisConnectionNotification(string devPtr)
        {
            base.Android_DisConnectionNotification(devPtr);
            if (devPtr == _restoreParameter?.DeviceId)
            {
                OnBack();
            }
        }

        /// <summary>
        /// Leaves the page when the target Apple device enters restore mode, because the transfer
        /// can no longer reach it.
        /// </summary>
        protected override void Apple_RestoreConnectionNotification(string devPtr, UI_RestoreMode restore)
        {
            base.Apple_RestoreConnectionNotification(devPtr, restore);
            if (devPtr == _restoreParameter?.DeviceId)
            {
                OnBack();
            }
        }

        public override void OnItemClickCommand(AppItemModel appmodel)
        {
            base.OnItemClickCommand(appmodel);
            // Selection changes alter the CanExecute result, so the command is re-queried after
            // each click.
            RestoreCommand.RaiseCanExecuteChanged();
        }

        public override void DataTypeChanged()
        {
            base.DataTypeChanged();
            // The app and app-data check boxes feed CanExecute, so it is re-evaluated here.
            RestoreCommand.RaiseCanExecuteChanged();
        }

        public override void DataTypeAppChanged()
        {
            base.DataTypeAppChanged();
            // Re-queries the command for the same reason as DataTypeChanged.
            RestoreCommand.RaiseCanExecuteChanged();
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Reset before the base call so that a new visit does not start with the whole list
            // selected.
            IsTotalSelect = false;
            base.OnNavigatedTo(navigationContext);
            // Sets the idle state, which also clears IsChecking.
            IsRestore = true;
            // Without a RestoreParameter the previous _restoreParameter stays in use, and the
            // lines after this block read it without a null check, so an earlier navigation must
            // already have set it.
            if (NavigationParameters.ContainsKey(nameof(RestoreParameter)))
            {
                AppDataList.Clear();
                // Both transfer kinds start checked on each new parameter, which makes the iPhone
                // branch of CanExecute pass as soon as something is selected.
                AppChecked = true;
                AppDataChecked = true;
                _restoreParameter = NavigationParameters.GetValue<RestoreParameter>(nameof(RestoreParameter));
                DeviceID = _restoreParameter.DeviceId;
                // Hides the choice between app and app data for an iTunes source restored to
                // Android.
                if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.iTunes &&
                    _restoreParameter.DeviceType == DeviceType.Android)
                {
                    AppOrAppDataPanel = Visibility.Collapsed;
                }
                else
                {
                    AppOrAppDataPanel = Visibility.Visible;
                }

                QuestionTip = string.Format(GetResourceValue("T_Transfer_Question"), DeviceName);
                // A null list means the apps must be read from the backup. InitionData loads them,
                // and the list type is appTrans for an iPhone target and Backup otherwise.
                if (_restoreParameter.AppDataList == null)
                {
                    sourceDeviceType = _restoreParameter.DeviceType == DeviceType.iPhone
                        ? TransferDataType.appTrans
                        : TransferDataType.Backup;
                    BackupData = _restoreParameter.BackupData;
                    QueryKey = _restoreParameter.QueryKey;
                    IsVerify = true;
                    InitionData();
                    
                }
                else
                {
                    // A list supplied by the previous page is shown at once, so the loading view
                    // is hidden and the list and select-all controls are shown.
                    BackupData = _restoreParameter.BackupData;
                    QueryKey = _restoreParameter.QueryKey;
                    IsVerify = true;
                    AppDataList.Clear();
                    AppDataList.AddRange(_restoreParameter.AppDataList);
                    AppListVisibility = Visibility.Visible;
                    LoadDataVisibility = Visibility.Collapsed;
                    SelectionAllVisibility = Visibility.Visible;
                    if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.iTunes &&
                        _restoreParameter.DeviceType == DeviceType.Android)
                    {
                        AppOrAppDataPanel = Visibility.Collapsed;
                    }
                    else
                    {
                        // For backups whose app type is not Self, each item gets a verify button,
                        // and its text tells apart items already verified from those still needing
                        // it.
                        if (_restoreParameter.SelectBackupItem.AppType != AppDataType.Self)
                        {
                            foreach (var J in AppDataList)
                            {
                                J.VertifyButtonVisibility = Visibility.Visible;
                                if (!J.IsVertify)
                                {
                                    J.CommandText = GetResourceValue("T_Authorization");
                                }
                                else
                                {
                                    J.CommandText = GetResourceValue("T_Authorized");
                                }
                            }
                        }
                        AppOrAppDataPanel = Visibility.Visible;
                    }

                    // Called with null only to refresh the command state after the list was
                    // replaced.
                    OnItemClickCommand(null);
                }

                // An iTunes source to an iPhone resets every item to the unverified text, even
                // items marked IsVertify earlier.
                if (_restoreParameter.DeviceType == DeviceType.iPhone &&_restoreParameter.RestoreSourcetType==RestoreSourcetTypeEnum.iTunes)
                {
                    foreach (var J in AppDataList)
                    {
                        J.VertifyButtonVisibility = Visibility.Visible;
                        J.CommandText = GetResourceValue("T_Authorization");
                    }
                }

                // An AppTrans source to Android has no per-app verification, so the buttons are
                // hidden.
                if (_restoreParameter.DeviceType == DeviceType.Android &&
                    _restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.AppTrans)
                {
                    foreach (var J in AppDataList)
                    {
                        J.VertifyButtonVisibility = Visibility.Collapsed;
                    }
                }
                
                
            }
            Title = GetResourceValue("Restore_AppList_Title");
            // Counts selected items against checkable ones, for example 3 selected out of 5
            // checkable.
            TotalItems = GetSelectAppCountDescription(AppDataList.Count(I => I.IsSelect),AppDataList.Count(j => j.IsCheckAble));
            // Removing the handler before adding it keeps a single subscription when the page is
            // visited again.
            LoadAppCompleteEvent -= ConfirmAppDataListViewModel_LoadAppCompleteEvent;
            LoadAppCompleteEvent += ConfirmAppDataListViewModel_LoadAppCompleteEvent;

            // Chooses a resource key for the home title: the AppTrans key for that source and the
            // iTunes key for any other.
            HomeTitle = _restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.AppTrans
                ? "R_Main_App_Title"
                : "R_Main_Itunes_Title";
            // This runs after all the branches above, so for items already in AppDataList it sets
            // the final verify-button state. Only an iPhone target with a Third backup keeps
            // visible buttons, and every other case clears them.
            if (_restoreParameter.DeviceType == DeviceType.iPhone&&_restoreParameter.SelectBackupItem.AppType==AppDataType.Third)
            {
                
                CommandText = GetResourceValue("T_Authorization");
                VertifyButtonVisibility = Visibility.Visible;
                foreach (var item in AppDataList)
                {
                    item.VertifyButtonVisibility = Visibility.Visible;
                    item.CommandText = GetResourceValue("T_Authorization");
                }
            }
            else
            {
                CommandText = "";
                VertifyButtonVisibility = Visibility.Collapsed;
                foreach (var item in AppDataList)
                {
                    item.VertifyButtonVisibility = Visibility.Collapsed;
                    item.CommandText = "";
                }
            }
        }
        
        /// <summary>
        /// Runs when the base class finishes loading apps. Items added by that load skip the
        /// per-item setup in OnNavigatedTo, so Android targets hide their verify buttons here.
        /// </summary>
        private void ConfirmAppDataListViewModel_LoadAppCompleteEvent()
        {
            if (_restoreParameter.DeviceType==DeviceType.Android )
            {
                foreach (var item in AppDataList)
                {
                    item.VertifyButtonVisibility = Visibility.Collapsed;
                }
            }
        }

        private bool CheckHasAvailableCount()
        {
            // True when any selected item's lower-cased bundle ID matches one of three fixed IDs.
            // Those apps are the ones counted against the usage limit.
            bool canNeedDown = AppDataList.ToList().Any(j =>
                j.IsSelect && (string.CompareOrdinal("net.whatsapp.whatsapp", j.BundleID.ToLower()) == 0 ||
                               string.CompareOrdinal("com.whatsapp", j.BundleID.ToLower()) == 0 ||
                               string.CompareOrdinal("com.fwhatsapp", j.BundleID.ToLower()) == 0));
            var app_tranVersion = SoftwareInfo.VersionKind;
            // For an AppTrans source the count is checked only when such an app is selected and
            // the edition is not Pro, and it uses the Android count type.
            if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.AppTrans)
            {
                if (canNeedDown && !(app_tranVersion == VersionKinds.Pro))
                {
                    if (!CheckIsHasAvailableCount(_restoreParameter.SerialNumber, true, HarassFreeType.Android))
                    {
                        IsChecking = false;
                        return false;
                    }

                    // Marks the job as limited so later steps can see that it used up a count.
                    _restoreParameter.IsLimit = true;
                }
            }
            else if (_restoreParameter.RestoreSourcetType ==RestoreSourcetTypeEnum.iTunes)
            {
                // For an iTunes source to an iPhone the rule is the same as for AppTrans, but the
                // app-download count type is used.
                if (_restoreParameter.DeviceType == DeviceType.iPhone )
                {
                    if (canNeedDown && !(app_tranVersion == VersionKinds.Pro))
                    {
                        if (!CheckIsHasAvailableCount(_restoreParameter.SerialNumber, true, HarassFreeType.AppdownLoad))
                        {
                            IsChecking = false;
                            return false;
                        }
                        _restoreParameter.IsLimit = true;
                    }
                }
                else
                {
                    // For an iTunes source to any other device the count is checked on every
                    // restore, whatever apps are selected and whatever the edition.
                    if (!CheckIsHasAvailableCount(_restoreParameter.SerialNumber, true, HarassFreeType.Android))
                    {
                        IsChecking = false;
                        return false;
                    }

                    _restoreParameter.IsLimit = true;
                }

            }

            // Other source types pass with no count check and leave IsLimit unchanged.
            return true;
        }
        
        private void OnRestore()
        {
             // A failed count check leaves IsRestore true, so the command stays usable.
             if (!CheckHasAvailableCount()) return;

            IsRestore = false;
            _restoreParameter.IsTransferAppData = AppDataChecked;
            // Always true in this flow, which makes Filter and IsAppTransOnlyContainsAppData
            // return false further on.
            _restoreParameter.IsTransferApp = true;
            _restoreParameter.QueryKey = QueryKey;
            // Snapshot of the selection. GoToNextPage reads this list, not the live check boxes.
            SelectedAppList = AppDataList.Where(i => i.IsSelect).ToList();
            // Starts with every selected bundle ID. The version comparison, the compare dialog and
            // the filter then remove the apps that should not be installed.
            _restoreParameter.SelectInsertAppList =
                SelectedAppList.Select(i => i.BundleID).ToList();

            FunctionInvoke.InvokeByThread(() =>
            {
                // Installed apps read on the worker thread. The Android comparison uses this list,
                // GoToNextPage receives it, and the iPhone comparison reads its own list instead.
                var phoneAppLit = _queryApp.GetDeviceAppList(_restoreParameter.DeviceId, true);
                
                // An AppTrans backup of Third apps skips the version comparison and goes straight
                // on.
                if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.AppTrans &&
                    _restoreParameter.SelectBackupItem.AppType == AppDataType.Third)
                {
                    GoToNextPage(phoneAppLit);
                }
                else
                {
                    var compateApp = new List<CompareApplModel>();

                    if (_restoreParameter.DeviceType == DeviceType.iPhone)
                    {
                        // The iPhone comparison uses app info read straight from the device
                        // through AppManager rather than from phoneAppLit.
                        var res = new AppManager(ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>()
                            .GetPhone(_restoreParameter.DeviceId)).GetAppInfos();
                        SelectedAppList.ForEach(j =>
                        {
                            foreach (var item in res)
                            {
                                string version = "";
                                if (item.AppKey == j.BundleID)
                                {
                                    // Installed apps with an empty short version are skipped, so
                                    // they stay in the insert list with no compare entry.
                                    if (!string.IsNullOrEmpty(item.ShortVersion))
                                    {
                                        Version v = null;
                                        // When the short version parses, for example "2.1.0", the
                                        // full Version is compared instead. Otherwise the short
                                        // version text itself is used, for example "2.1 beta".
                                        if (Version.TryParse(item.ShortVersion, out v))
                                        {
                                            version = item.Version;
                                        }
                                        else
                                        {
                                            version = item.ShortVersion;
                                            if (string.IsNullOrEmpty(item.Version))
                                            {
                                                item.Version = "...";
                                            }

                                        }

                                        // The same version already installed means there is
                                        // nothing to install, so the app leaves the insert list. A
                                        // different version becomes a compare row showing the
                                        // backup version as source and the installed one as
                                        // target.
                                        if (AppDataList.First(i => i.BundleID == j.BundleID).Version == version)
                                        {
                                            _restoreParameter.SelectInsertAppList.Remove(item.AppKey);
                                        }
                                        else
                                        {
                                            var compateAppModel = new CompareApplModel
                                            {
                                                bounldID = item.AppKey,
                                                AppName = item.AppName,
                                                TargetVersion = version,
                                                SourceVersion = AppDataList.First(i => i.BundleID == j.BundleID)
                                                    .Version,
                                                Icon = AppDataList.First(i => i.BundleID == j.BundleID).IcoSource
                                            };

                                            compateApp.Add(compateAppModel);

                                        }
                                    }
                                }
                            }
                        });
                    }
                    else if (_restoreParameter.DeviceType == DeviceType.Android)
                    {
                       // Android follows the same pattern over phoneAppLit: a DisplayVersion that
                       // parses is used as is, and otherwise DisplayShortVersion is used.
                       SelectedAppList.ForEach(j =>
                       {
                           foreach (var item in phoneAppLit)
                           {
                               string version = "";
                               if (item.BundleID == j.BundleID)
                               {
                                   if (!string.IsNullOrEmpty(item.DisplayVersion))
                                   {
                                       Version v = null;
                                       if (Version.TryParse(item.DisplayVersion, out v))
                                       {
                                           version = item.DisplayVersion;
                                       }
                                       else
                                       {
                                           version = item.DisplayShortVersion;
                                           if (string.IsNullOrEmpty(item.DisplayVersion))
                                           {
                                               item.DisplayVersion = "...";
                                           }

                                       }

                                       if (AppDataList.First(i => i.BundleID == j.BundleID).Version == version)
                                       {
                                           _restoreParameter.SelectInsertAppList.Remove(item.BundleID);
                                       }
                                       else
                                       {
                                           var compateAppModel = new CompareApplModel
                                           {
                                               bounldID = item.BundleID,
                                               AppName = item.DisplayName,
                                               TargetVersion = version,
                                               SourceVersion = AppDataList.First(i => i.BundleID == j.BundleID)
                                                   .Version,
                                               Icon = AppDataList.First(i => i.BundleID == j.BundleID).IcoSource
                                           };
                                           compateApp.Add(compateAppModel);
                                       }

                                   }
                               }
                           }
                       });
                    }

                    // The dialog and navigation must run on the UI thread, so control returns to
                    // the main thread here.
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        if (compateApp.Count > 0)
                        {
                            DialogParameters parameters = new DialogParameters
                            {
                                {TextType.Title, DeviceName},
                                {TextType.Descrption, compateApp}
                            };
                            // Only OK continues. Each row the user did not mark IsReplace is
                            // removed from the insert list, so that installed version is kept.
                            DialogService.ShowDialog(PopupWindowType.CompareApp, parameters, result =>
                                {
                                    if (result.Result == ButtonResult.OK)
                                    {
                                        result.Parameters
                                            .GetValue<List<CompareApplModel>>(PopupWindowParameter._popupWindowResult)
                                            .ForEach(s =>
                                            {
                                                if (!s.IsReplace)
                                                {
                                                    _restoreParameter.SelectInsertAppList.Remove(s.bounldID);
                                                }
                                            });
                                        GoToNextPage(phoneAppLit);
                                    }

                                }
                            );
                            // Sets the page idle after ShowDialog returns, whatever button was
                            // pressed.
                            IsRestore = true;
                        }
                        else
                        {
                            // No differing versions, so the flow continues without asking.
                            GoToNextPage(phoneAppLit);
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Verification applies only to iPhone targets. It is needed for an iTunes source, or an
        /// AppTrans Third backup, when any app is still left to install.
        /// </summary>
        bool NeedVerify()
        {
            if (_restoreParameter.DeviceType != DeviceType.iPhone) return false;

            if (_restoreParameter.DeviceType == DeviceType.iPhone &&
                _restoreParameter.RestoreSourcetType==RestoreSourcetTypeEnum.iTunes &&
                _restoreParameter.SelectInsertAppList.Any()) return true;

            if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.AppTrans && 
                _restoreParameter.SelectBackupItem.AppType == AppDataType.Third
                && _restoreParameter.SelectInsertAppList.Any())
                return true;
            return false;
        }

        /// <summary>
        /// Runs on the main thread because it may open dialogs and navigate. Each early return sets
        /// IsRestore back to true.
        /// </summary>
        private void GoToNextPage(List<DeviceAppModel> list)
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                var appList = SelectedAppList;
                if (Filter())
                {
                    foreach (var item in appList)
                    {
                        // An app is dropped from the insert list only when the device already has
                        // it and the job is AppTrans data-only. With IsTransferApp set to true by
                        // OnRestore, neither check holds.
                        if (list.Exists(i => i.BundleID == item.BundleID) && IsAppTransOnlyContainsAppData())
                        {
                            _restoreParameter.SelectInsertAppList.Remove(item.BundleID);
                        }
                    }
                }
                if (NeedVerify())
                {
                    // A failed or cancelled verification stops the flow and leaves the page
                    // usable.
                    if (!VerifySelectExecute())
                    {
                        IsRestore = true;
                        return;
                    }
                }
            
                if (SelectedAppList.Any())
                {
                    if (_restoreParameter.IsTransferAppData && _restoreParameter.DeviceType != DeviceType.Android)
                    {
                        // For data transfer to a non-Android device, the dialog is shown again for
                        // as long as the device still reports Find My iPhone on. Cancelling it
                        // ends the flow.
                        while (IsOpenFindMyiPhone(_restoreParameter.DeviceId))
                        {
                            AddDialogWindowParameter(PopupWindowParameter._deviceIdentity, _restoreParameter.DeviceId);
                            if (!OpenDialogWindow(PopupWindowType.ClosseFindMyiPhone))
                            {
                                IsRestore = true;
                                return;
                            }
                        }
                    }
                    IsRestore = true;
                    // The transfer page receives the same mutated parameter object, now carrying
                    // SelectAppList, SelectInsertAppList, IsLimit and the transfer flags.
                    _restoreParameter.SelectAppList = SelectedAppList;
                    // Uses the same key that OnNavigatedTo looks up with nameof(RestoreParameter).
                    var nav = new NavigationParameters {{"RestoreParameter", _restoreParameter}};
                    ToNextPage("Main_Restore_Transfer", nav,true);
                    return;
                }

                // Reached when nothing is selected; the page just returns to idle.
                IsRestore = true;
            });
        }

        /// <summary>
        /// True for an iTunes backup to an iPhone when apps are not being transferred, or for the
        /// AppTrans data-only case below.
        /// </summary>
        private bool Filter()
        {
            if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.iTunes &&
                _restoreParameter.DeviceType == DeviceType.iPhone && !_restoreParameter.IsTransferApp)
            {
                return true;
            }

            if (IsAppTransOnlyContainsAppData())
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// 判断是否为续传数据且该续传数据不包含app。
        /// </summary>
        /// <returns></returns>
        private bool IsAppTransOnlyContainsAppData()
        {
            // Requires all three at once: an AppTrans source, an iPhone target and IsTransferApp
            // false.
            if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.AppTrans &&
                _restoreParameter.DeviceType == DeviceType.iPhone && !_restoreParameter.IsTransferApp)
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// 恢复数据相关
        /// </summary>
        /// <param name="routedEventArgs"></param>
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            // Closes any popup left open when the view loads.
            IsOpenPopup = false;
            //udid备份 应用不可选
            if (_restoreParameter.BackupType == TransferDataType.Backup)
            {
                // The list type comes from the parameter, so this relies on OnNavigatedTo having
                // set it before the view loads.
                AppOrAppDataPanel = Visibility.Collapsed;
            }
            // The selection may be set before the view is loaded, so the command is re-queried
            // once the view exists.
            RestoreCommand.RaiseCanExecuteChanged();

        }

        private bool _isChecking;
        private bool _isRestore;
        private string homeTitle;

        public override string HomeTitle
        {
            get => homeTitle;
            set => SetProperty(ref homeTitle, value);
        }

        public DelegateCommand RestoreCommand { get; }
        private readonly IAppStore _appStore;
        private readonly IQueryApp _queryApp;

        /// <summary>
        /// Set in OnNavigatedTo and changed by OnRestore, the compare-dialog callback and
        /// GoToNextPage before it is handed to the transfer page.
        /// </summary>
        private RestoreParameter _restoreParameter;
    }
}
