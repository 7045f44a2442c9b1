using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Module.Base;
using AppTrans.Module.Restore.Models;
using AppTrans.Module.Restore.Parameter;
using AppTrans.Theme.Default.Controls;
using calriVio.Analysis.GoogleTracing;
using calriVio.Service.AppQuery;
using calriVio.Service.BackupQuery;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.TimeStamp;
using calriVio.Utilities.UnitConversion;
using PhoneTrans.Enums.PopupWindow;
using Prism.Commands;
using Prism.Regions;

namespace AppTrans.Module.Restore.ViewModels.iTunes
{
    /// <summary>
    /// View model for the iTunes backup list: it lists the iTunes backups on this computer, opens
    /// the chosen one for querying, and moves on to its app list (view) or to the device step
    /// (restore).
    /// </summary>
    public class iTunesBackupListViewModel : StepModuleBase
    {
        private readonly IBackupQuery _backupQuery;
        private readonly IQueryApp _queryApp;
        private RestoreParameter _restoreParameter;
        private BackupItem _seleteBackupItem;
        private bool _isNoBackup;
        private bool _isLoad;
        private bool _isEnabledRestore = true;
        private string homeTitle = "R_Main_Itunes_Title";

        public ObservableCollection<BackupItem> iTunesBackupList { get; } = new ObservableCollection<BackupItem>();

        public iTunesBackupListViewModel(IBackupQuery backupQuery, IQueryApp queryApp)
        {
            _backupQuery = backupQuery;
            _queryApp = queryApp;
            RestoreCommand = new DelegateCommand(() => Open(SeleteBackupItem, "Main_Restore_DeviceConnection"), () => SeleteBackupItem != null);
        }

        public BackupItem SeleteBackupItem
        {
            get => _seleteBackupItem;
            set
            {
                if (value != null)
                {
                    value.IsSelected = true;
                }
                _seleteBackupItem = value;
                RestoreCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Opens the backup for querying off the UI thread (this reads its manifest), then moves on
        /// with it; a backup that can't be opened leaves the page as it is.
        /// </summary>
        private void Open(BackupItem item, string region)
        {
            IsEnabledRestore = false;
            IsLoad = true;
            FunctionInvoke.InvokeByTaskFactory(() =>
            {
                if (string.IsNullOrWhiteSpace(item.QueryKey))
                {
                    // An encrypted backup asks its password through the unlock dialog, which checks
                    // each password typed and closes with the one that opens the backup.
                    item.QueryKey = _queryApp.GetEncryptBackupQueryKey(item.BackupPath, check =>
                    {
                        AddDialogWindowParameter(PopupWindowParameter._backupUnlockCallBack, check);
                        return OpenDialogWindow(PopupWindowType.BackupUnlockWindow);
                    });
                }
                FunctionInvoke.InvokeByMainThread(new Action(() =>
                {
                    IsLoad = false;
                    IsEnabledRestore = true;
                    if (string.IsNullOrWhiteSpace(item.QueryKey))
                    {
                        return;
                    }
                    _restoreParameter.SelectBackupItem = item;
                    _restoreParameter.BackupType = TransferDataType.iOS;
                    _restoreParameter.QueryKey = item.QueryKey;
                    NavigationParameters = new NavigationParameters() { { "RestoreParameter", _restoreParameter } };
                    OnNext();
                    ToNextPage(region, NavigationParameters);
                }));
            });
        }

        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            IsNoBackup = false;
            CommonInfo.GetInstance().ScreenName = "iTunes Backup Restore";
            if (NavigationParameters.ContainsKey("RestoreParameter"))
            {
                _restoreParameter = NavigationParameters.GetValue<RestoreParameter>("RestoreParameter");
            }
            iTunesBackupList.Clear();
            SeleteBackupItem = null;
            IsLoad = true;
            FunctionInvoke.InvokeByTaskFactory(() =>
            {
                var backups = _backupQuery.GetiTunesBackupList();
                FunctionInvoke.InvokeByMainThread(new Action(() =>
                {
                    foreach (var i in backups)
                    {
                        iTunesBackupList.Add(new BackupItem()
                        {
                            SerialNumber = i.SerialNumber,
                            Version = $"iOS {i.Version}",
                            Size = UnitTool.GetFileSizeString(i.TotalSize),
                            AppCount = i.AppCount,
                            BackupName = i.DeviceName,
                            BackupIcon = GetImageSourceValue("list_iOSIcon"),
                            BackupPath = i.LocalPath,
                            CreateDate = TimeStampConverter.GetDateTimeFromTimeStamp1970(i.CreateDate),
                            ViewCommand = new DelegateCommand<BackupItem>(item => Open(item, "Main_Restore_iTunes_AppList"))
                        });
                    }
                    IsLoad = false;
                    IsNoBackup = !iTunesBackupList.Any();
                }));
            });
        }

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home", null, false);
        }

        public bool IsNoBackup
        {
            get => _isNoBackup;
            set => SetProperty(ref _isNoBackup, value);
        }

        public bool IsLoad
        {
            get => _isLoad;
            set => SetProperty(ref _isLoad, value);
        }

        public bool IsEnabledRestore
        {
            get => _isEnabledRestore;
            set => SetProperty(ref _isEnabledRestore, value);
        }

        public override string HomeTitle
        {
            get => homeTitle;
            set => SetProperty(ref homeTitle, value);
        }

        public override Step CurrentStep { get; }

        public DelegateCommand RestoreCommand { get; }
    }
}
