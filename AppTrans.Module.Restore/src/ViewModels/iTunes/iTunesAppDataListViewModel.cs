using System;
using System.Linq;
using System.Windows;
using Prism.Commands;
using Prism.Regions;
using calriVio.Service.AppQuery;
using calriVio.Service.BackupQuery;
using calriVio.Utilities;
using calriVio.Service.AppTransPackage;
using calriVio.Analysis.GoogleTracing;
using calriVio.Utilities.ThreadInvoke;
using AppTrans.Interactive.Enums;
using AppTrans.Module.Restore.Parameter;
using AppTrans.Module.Base.ViewModel;
using AppTrans.Module.Base.Model;
using AppTrans.Interactive.Enums.AppMainInfo;
using AppTrans.Theme.Default.Enum;
using DeviceType = AppTrans.Module.Restore.Enums.DeviceType;
namespace AppTrans.Module.Restore.ViewModels.iTunes
{
    public class iTunesAppDataListViewModel : AppListBaseViewModel
    {
        private readonly calriVio.Service.BackupQuery.IBackupQuery _backupQuery;
        private readonly calriVio.Service.AppQuery.IQueryApp _queryApp;
        RestoreParameter _restoreParameter;


        private void OnRestore()
        {

            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Itunes,
                EventAction.Restore, string.Format("Apps: {0}", AppDataList.Count(j => j.IsSelect)));

            // Selection counts as the messaging app if any selected bundle id matches one of three
            // ids, compared in lower case.
            var app = AppDataList.ToList().Any(j => j.IsSelect && (string.Compare("net.whatsapp.whatsapp", j.BundleID.ToLower()) == 0 || string.Compare(@"com.whatsapp", j.BundleID.ToLower()) == 0 || string.Compare(@"com.fwhatsapp", j.BundleID.ToLower()) == 0));
            if (app == true)
            {
                // On a normal version kind with an Android target, the premium prompt is shown and
                // the restore stops.
                if (calriVio.Utilities.PTApplication.SoftwareInfo.VersionKind == VersionKinds.Free && _restoreParameter.DeviceType == DeviceType.Android)
                {
                    OpenHassWindow(true, HarassFreeType.WhatSAPP);
                    return;
                }
                // MISSING_WHATSAPP_RELOAD is never defined: this branch calls a WhatsApp reload check,
                // a message box and a load step (AppleDeviceQuery, PMessageBox, LocalizationUtil,
                // WhatsAppStep_Load, Regions) that no part holds and that nothing else in the program uses.
#if MISSING_WHATSAPP_RELOAD
                else if (calriVio.Service.AppQuery.AppleDeviceQuery.IsNeedShowWhatsAppCouldNotReadAppDataAlert(ref _backupQuery._DoArg._Device))
                {
                    AppAlertMessageBox msg = PMessageBox.ShowWarning(LocalizationUtil.Lang("Restore_Trans_Alert_WhatsApp_Tx_Load_New"), LocalizationUtil.Lang("Restore_Trans_Alert_WhatsApp_Tx_Verifying_New"), LocalizationUtil.Lang("Restore_Trans_Alert_WhatsApp_Btn_CreateBackup_NewRetry"), LocalizationUtil.Lang("Common_CancelCopy"));
                    // Retry starts the load step; cancel also ends the restore, so neither path
                    // reaches the navigation below.
                    if (msg.DialogResult == true)
                    {
                        WhatsAppStep_Load(Regions.Restore_Load_Step, null, 0, true);
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
#endif
            }
            _restoreParameter.QueryKey = this.QueryKey;
            IsRestore = true;

            // The selection is read three times; each Where pass reflects the current IsSelect
            // flags.
            this.SelectedAppList = AppDataList.Where(i => i.IsSelect).ToList();
            _restoreParameter.IsTransferApp = AppChecked;
            _restoreParameter.IsTransferAppData = AppDataChecked;
            _restoreParameter.AppDataList = this.AppDataList.Where(i => i.IsSelect).ToList();
            // Both properties refer to the same list instance, so changing one changes the other.
            _restoreParameter.SelectAppList = this._restoreParameter.AppDataList;
            NavigationParameters parameter = new NavigationParameters
            {
                 {"RestoreParameter",_restoreParameter},
            };
            this.NavigationParameters = parameter;
            ToNextPage("Main_Restore_DeviceConnection", this.NavigationParameters, true);
        }

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home", null, false);
        }
        string homeTitle;
        public override string HomeTitle
        {
            get { return homeTitle; }
            set { SetProperty(ref homeTitle, value); }
        }
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            LoadAppCompleteEvent -= ConfirmAppDataListViewModel_LoadAppCompleteEvent;
            LoadAppCompleteEvent += ConfirmAppDataListViewModel_LoadAppCompleteEvent;
            AppChecked = true;
            HomeTitle = "R_Main_Itunes_Title";
            CommonInfo.GetInstance().ScreenName = "iTunes Backup Restore -> App List";
            AppDataChecked = true;
            AppOrAppDataPanel = Visibility.Collapsed;
            RefreshVisibility = Visibility.Collapsed;
            VertifyButtonVisibility = Visibility.Collapsed;
            // The count is computed before the parameter is read, from whatever AppDataList holds
            // at this point.
            this.TotalItems = GetSelectAppCountDescription(AppDataList.Count(I => I.IsSelect), AppDataList.Count(j => j.IsCheckAble));
            if (this.NavigationParameters.ContainsKey("RestoreParameter"))
            {
                _restoreParameter = this.NavigationParameters.GetValue<RestoreParameter>("RestoreParameter");

                // QueryKey is assigned on a task, so it may not be set yet when the following
                // lines or the load events run.
                calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByTaskFactory(() =>
                {
                    this.QueryKey = _restoreParameter.QueryKey;
                }); 

                IsRestore = true; this.CommandText = base.GetResourceValue("Restore_AppList_Column_ViewNow");

            }
        }


        public override void OnLoaded(System.Windows.RoutedEventArgs routedEventArgs)
        {
            base.OnLoaded(routedEventArgs);
            // The null-conditional call covers a parameter without an app list; _restoreParameter
            // itself must already be set by OnNavigatedTo, or this throws.
            this._restoreParameter.AppDataList?.ForEach(i =>
            {
                i.VertifyButtonVisibility = Visibility.Visible;
                i.CommandText = GetResourceValue("Restore_AppList_Column_ViewNow");
                i.ClickCommand = new DelegateCommand<AppItemModel>(this.OnItemClickCommand);
                i.VerifyCommand = new DelegateCommand<AppItemModel>(this.OnVerifyCommand);
            });
            IsVerifPage = false;
        }
        void ConfirmAppDataListViewModel_LoadAppCompleteEvent()
        {
            this.IsRestore = true;
            this.IsVerify = false;
        }
        public iTunesAppDataListViewModel(calriVio.Service.BackupQuery.IBackupQuery backupQuery, calriVio.Service.AppQuery.IQueryApp queryApp)
        {
            _backupQuery = backupQuery;
            _queryApp = queryApp;
            base.Title = base.GetResourceValue("Restore_AppList_Title");
            VertifyButtonVisibility = Visibility.Visible;
            AppListVisibility = Visibility.Visible;
            this.RestoreCommand = new DelegateCommand(this.OnRestore, () =>
            {
                // Restore is enabled only when at least one app is selected and either the app or
                // its data is chosen for transfer.
                if (this.AppDataList.Any(J => J.IsSelect))
                {
                    if (this.AppChecked || this.AppDataChecked)
                    {
                        return true;
                    }
                }
                return false;
            });


        }

        public override void DataTypeAppChanged()
        {
            base.DataTypeAppChanged();
            // Each change to selection or data type re-queries CanExecute so the restore button
            // stays in step with it.
            this.RestoreCommand.RaiseCanExecuteChanged();
        }

        public override void DataTypeChanged()
        {
            base.DataTypeChanged();
            this.RestoreCommand.RaiseCanExecuteChanged();
        }

        public override void OnItemClickCommand(AppItemModel appmodel)
        {
            base.OnItemClickCommand(appmodel);
            this.RestoreCommand.RaiseCanExecuteChanged();
        }
        public override void OnViewDetail(AppItemModel appmodel)
        {
            base.OnViewDetail(appmodel);

            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Itunes,
                EventAction.AppDetail, "App: " + appmodel.AppName);

            // The backup list is refreshed before opening the detail page.
            _backupQuery.GetiTunesBackupList();
            _restoreParameter.AppDataBundleID = appmodel.BundleID;
            _restoreParameter.AppName = appmodel.AppName;
            _restoreParameter.QueryKey = this.QueryKey;
            NavigationParameters parameter = new NavigationParameters
            {
                 {"RestoreParameter",_restoreParameter},
            };
            this.NavigationParameters = parameter;
            // Social apps open the social detail page, and all other apps open the file manager.
            ToNextPage(CheckIsSocialApp(appmodel.BundleID) ? "Main_Restore_SocialDetail" : "Main_Restore_AppList_FileManager", this.NavigationParameters, true);
        }

        public DelegateCommand RestoreCommand { get; private set; }
    }
}
