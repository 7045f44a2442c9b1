/*
 * Lists saved app backups so one can be restored, then hands the chosen backup to the restore
 * flow. OnLoaded takes the RestoreParameter from navigation and clears the list. It then loads
 * backup records through InvokeByTaskFactory and maps each record to a BackupItem with a platform
 * label and a localized size. Through InvokeByMainThread it adds the items and wires each one's
 * select, view and delete commands. SeleteBackupItem keeps one item flagged and refreshes
 * RestoreCommand. OnRestore and OnView both fill the shared _restoreParameter with the item, its
 * platform type, key and data, asking for a key when none is stored, before navigating on.
 */
using AppTrans.Interactive.EventMessage.Models;
using AppTrans.Module.Base;
using AppTrans.Module.Restore.Models;
using AppTrans.Module.Restore.Parameter;
using AppTrans.Theme.Default.Controls;
using calriVio.Analysis.GoogleTracing;
using calriVio.Service.AppQuery;
using calriVio.Service.iTunesBackup.DataExtract.BackupRecord;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.UnitConversion;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using calriVio.Interactive.Models.BackupModel;
using calriVio.Utilities.TimeStamp;
using calriVio.Utilities.ThreadInvoke;
using System.IO;
using AppTrans.Interactive.Enums.PopupWindow;

namespace AppTrans.Module.Restore.ViewModels.FromAppTrans
{
    public class AppTransBackupListViewModel : StepModuleBase
    {
        private readonly IQueryApp _queryApp;

        /// <summary>
        /// Comes in through navigation in OnLoaded and goes out again to the next page. OnLoaded
        /// must have set it before OnRestore, OnView or InputBackupPassword run, because they
        /// dereference it.
        /// </summary>
        private RestoreParameter _restoreParameter;

        private bool _isNoBackup;
        /// <summary>
        /// Cleared and refilled by OnLoaded and shrunk by OnDelete. RestoreCommand's can-execute
        /// check reads the IsSelected flags of these items.
        /// </summary>
        public ObservableCollection<BackupItem> AppTransBackupList { get; } = new ObservableCollection<BackupItem>();

        public AppTransBackupListViewModel(IQueryApp queryApp)
        {
            _queryApp = queryApp;
            // The check looks at the items' flags, not at SeleteBackupItem, and is only
            // re-evaluated when RaiseCanExecuteChanged is called after a selection or list change.
            RestoreCommand = new DelegateCommand(OnRestore, () =>
            {
                // Restore is allowed while an item in the list is selected.
                if (AppTransBackupList.Any(i => i.IsSelected))
                    return true;
                return false;
            });
            GoBackupCommand = new DelegateCommand(OnGoBackup);
            HomeTitle = "R_Main_App_Title";
        }

        private void OnGoBackup()
        {
            // The backup home page receives a RedirectInfo naming the AppBackup_DeviceConnection
            // region page.
            NavigationParameters = new NavigationParameters() { { "RedirectInfo", new RedirectInfo() { PageRegionName = "AppBackup_DeviceConnection" } } };
            ToNextPage("Main_Backup_Home", NavigationParameters);
        }

        BackupItem _seleteBackupItem;
        /// <summary>
        /// Keeps a single selection: when a different item is set, the old item's IsSelected is
        /// cleared. Setting null also clears the old flag, but it skips RaiseCanExecuteChanged,
        /// which is why OnSelect raises it again.
        /// </summary>
        public BackupItem SeleteBackupItem
        {
            get => _seleteBackupItem;
            set
            {
                if (_seleteBackupItem != null && _seleteBackupItem != value)
                {
                    _seleteBackupItem.IsSelected = false;
                }
                if (value != null)
                {
                    // Setting a new item marks it selected and clears the previous one.
                    value.IsSelected = true;
                    RestoreCommand.RaiseCanExecuteChanged();
                }
                _seleteBackupItem = value;
            }
        }

        /// <summary>
        /// Disables the restore button while the work runs. Each return path below sets
        /// IsEnabledRestore back to true, directly or on the main thread.
        /// </summary>
        private void OnRestore()
        {
            IsEnabledRestore = false;
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByTaskFactory(() =>
             {
                 _restoreParameter.SelectBackupItem = SeleteBackupItem;
                 // The platform comes from the Version label built in OnLoaded. A label containing
                 // "iOS" maps to iOS and anything else maps to Android; for example, "iOS 15.2"
                 // gives iOS.
                 _restoreParameter.BackupType = SeleteBackupItem.Version.Contains("iOS") ? AppTrans.Interactive.Enums.Transfer.TransferDataType.iOS : AppTrans.Interactive.Enums.Transfer.TransferDataType.Android;
                 // With no stored key, one is requested through InputBackupPassword. A blank
                 // result re-enables the button and abandons the restore without navigating.
                 if (string.IsNullOrWhiteSpace(SeleteBackupItem.QueryKey))
                 {
                     if (string.IsNullOrWhiteSpace(SeleteBackupItem.QueryKey))
                     {
                         var password = InputBackupPassword(SeleteBackupItem);
                         if (string.IsNullOrWhiteSpace(password))
                         {
                             IsEnabledRestore = true;
                             return;
                         }
                         // Caching the key on the item lets a later restore or view of the same
                         // item skip the request.
                         SeleteBackupItem.QueryKey = password;
                         // BackupData is taken from the selected item, as when a key was stored.
                         _restoreParameter.QueryKey = password;
                         _restoreParameter.BackupData = SeleteBackupItem.BackupData;
                     }
                 }
                 else
                 {
                     _restoreParameter.QueryKey = SeleteBackupItem.QueryKey;
                     _restoreParameter.BackupData = SeleteBackupItem.BackupData;
                 }
                 if (string.IsNullOrWhiteSpace(_restoreParameter.QueryKey))
                 {
                     IsEnabledRestore = true;
                     return;
                 }
                 // Navigation and the button reset are wrapped in InvokeByMainThread, while the
                 // key lookup above ran inside the InvokeByTaskFactory call.
                 calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByMainThread(new Action(() =>
                 {
                     IsEnabledRestore = true;
                     NavigationParameters = new NavigationParameters() { { "RestoreParameter", _restoreParameter } };
                     ToNextPage("Main_Restore_DeviceConnection", NavigationParameters);
                 }));
             });
        }

        /// <summary>
        /// Asks for confirmation and deletes the backup folder. Only when the folder is then gone
        /// are the database record and the list entry removed; if the folder survives, both stay in
        /// place.
        /// </summary>
        private void OnDelete(BackupItem item)
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.ITunesBackupRestore, EventAction.ITunesRestore_Delete, "By:Click");
            //删除弹窗
            var confirmState = OpenConfirmationWindow(GetResourceValue("ITunes_Backup_Delete_Tip"), ConfirmationWindowButtonType.OKCancel);
            if (confirmState)
            {
                // Delete errors reach the callback, which traces them. The Directory.Exists check
                // below decides whether the record is removed.
                FolderTool.DeleteFolder(item.BackupPath, obj =>
                {
                    Trace.TraceError($"iTunesBackupListViewModel delete backup -{obj.Message}");
                });
                if (!Directory.Exists(item.BackupPath))
                {
                    var result = BackupRecordService.Instance.DeleteBackupRecord(item.BackupId);
                    // A result of 0 is traced as an error, but the item is still removed from the
                    // list.
                    if (result == 0)
                    {
                        Trace.TraceError($"Delete AppTransBackupRecord result: {result}");
                    }
                    AppTransBackupList.Remove(item);
                    RestoreCommand.RaiseCanExecuteChanged();
                }
            }
            // This runs even when the user cancels, so an empty list switches to the no-backup
            // state either way.
            if (!AppTransBackupList.Any())
            {
                FunctionInvoke.InvokeByMainThread(new Action(() =>
               {
                   IsNoBackup = true;
               }));
            }
        }
        /// <summary>
        /// Looks up the key for the backup path of _restoreParameter.SelectBackupItem, so callers
        /// must set that field first, as OnRestore and OnView do. A null or blank return means no
        /// key was obtained.
        /// </summary>
        private string InputBackupPassword(BackupItem item)
        {
            var queryKey = _queryApp.GetEncryptBackupQueryKey(_restoreParameter.SelectBackupItem.BackupPath, null);
            return queryKey;
        }

        /// <summary>
        /// Sets the item's IsSelected directly instead of going through SeleteBackupItem, so a
        /// previously selected item keeps its flag. It ends on the app list page rather than the
        /// device connection page.
        /// </summary>
        private void OnView(BackupItem item)
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.ITunesBackupRestore, EventAction.ITunesRestore_View, "By:Click");
            item.IsSelected = true;
            _restoreParameter.SelectBackupItem = item;
            _restoreParameter.BackupType = item.Version.Contains("iOS") ? AppTrans.Interactive.Enums.Transfer.TransferDataType.iOS : AppTrans.Interactive.Enums.Transfer.TransferDataType.Android;
            FunctionInvoke.InvokeByTaskFactory(() =>
             {
                 // Resolves the key the same way OnRestore does: a stored key is reused, otherwise
                 // one is requested and cached on the item. A blank key stops here without
                 // navigating.
                 if (string.IsNullOrWhiteSpace(item.QueryKey))
                 {
                     var password = InputBackupPassword(item);
                     if (string.IsNullOrWhiteSpace(password))
                     {
                         IsEnabledRestore = true;
                         return;
                     }
                     item.QueryKey = password;
                     _restoreParameter.QueryKey = password;
                     _restoreParameter.BackupData = item.BackupData;
                 }
                 else
                 {
                     _restoreParameter.QueryKey = item.QueryKey;
                     _restoreParameter.BackupData = item.BackupData;
                 }

                 if (string.IsNullOrWhiteSpace(_restoreParameter.QueryKey))
                 {
                     return;
                 }

                 FunctionInvoke.InvokeByMainThread(new Action(() =>
                 {
                     NavigationParameters = new NavigationParameters() { { "RestoreParameter", _restoreParameter } };
                     // Calls OnNext before moving to the app list page with the filled
                     // RestoreParameter.
                     OnNext();
                     IsEnabledRestore = true;
                     ToNextPage("Main_Restore_AppTrans_AppList", NavigationParameters);
                 }));
             });
        }

        
        public bool IsNoBackup
        {
            get => _isNoBackup;
            set
            {
                SetProperty(ref _isNoBackup, value);
            }
        }

        /// <summary>
        /// Resets the page on each load: it clears the no-backup flag and the list, and shows the
        /// loading state until the records arrive.
        /// </summary>
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            IsNoBackup = false;
            CommonInfo.GetInstance().ScreenName = "AppTrans Backup Restore";
            // If navigation carries no parameter, the previous _restoreParameter is kept. The code
            // below writes BackupList into it, so some load must have supplied one.
            if (NavigationParameters.ContainsKey("RestoreParameter"))
            {
                _restoreParameter = NavigationParameters.GetValue<RestoreParameter>("RestoreParameter");
            }
            AppTransBackupList.Clear();
            IsLoad = true;
            FunctionInvoke.InvokeByTaskFactory(() =>
            {
                var backuplist = BackupRecordService.Instance.GetBackupRecords();
                if (backuplist.Any())
                {
                    // Each record becomes a BackupItem. Version is a platform word followed by the
                    // record's version, Size is a localized string from ConverUint, and CreateDate
                    // is converted from a timestamp counted from 1970.
                    var restoreBack = backuplist.Select(i => new BackupItem()
                    {
                        BackupId=i.ID,
                        SerialNumber = i.SerialNumber,
                        Version = $"{(i.BackupSourceType == AppTrans.Interactive.Enums.DeviceData.DeviceTypeEnum.Android ? "Andorid" : "iOS")} {i.Version}",
                        Size = ConverUint(i.TotalSize),
                        AppCount = i.AppCount,
                        BackupName = i.DeviceName,
                        BackupIcon = GetImageSourceValue(i.BackupSourceType == AppTrans.Interactive.Enums.DeviceData.DeviceTypeEnum.Android ? "list_AndroidIcon" : "list_iOSIcon"),
                        AppType = i.AppDataType,
                        BackupPath = i.LocalPath,
                        CreateDate= TimeStampConverter.GetDateTimeFromTimeStamp1970(i.CreateDate)
                    }).ToList();
                    // The full list is stored on the shared parameter as well, so it travels to
                    // the later pages.
                    _restoreParameter.BackupList = restoreBack;
                    FunctionInvoke.InvokeByMainThread(new Action(() =>
                    {
                        // Commands are attached as the items are added. Each command receives the
                        // clicked item as its parameter, so one handler serves every row.
                        foreach (var item in _restoreParameter.BackupList)
                        {
                            item.SelectCommand = new DelegateCommand<BackupItem>(OnSelect);
                            item.ViewCommand = new DelegateCommand<BackupItem>(OnView);
                            item.DeleteCommand = new DelegateCommand<BackupItem>(OnDelete);
                            AppTransBackupList.Add(item);
                        }
                        IsLoad = false;
                    }));
                }
                else
                {
                    FunctionInvoke.InvokeByMainThread(new Action(() =>
                    {
                        IsNoBackup = true;
                        IsLoad = false;
                    }));
                }
                // Refreshes RestoreCommand after either branch, since the list was cleared at the
                // start of the load.
                FunctionInvoke.InvokeByMainThread(new Action(() =>
                {
                    RestoreCommand.RaiseCanExecuteChanged();
                }));
            });
        }

        /// <summary>
        /// Raising here covers a null selection, which the setter does not refresh.
        /// </summary>
        private void OnSelect(BackupItem obj)
        {
            SeleteBackupItem = obj;
            RestoreCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// UnitTool picks the unit through the ref argument and returns the number. The number is
        /// then placed into the resource format for that unit. A unit other than B, KB, MB or GB
        /// leaves the result as an empty string.
        /// </summary>
        private string ConverUint(long size)
        {
            var unit = UnitType.B;
            var convertSize = UnitTool.GetFileSizeString(size, 2, ref unit);
            var result = string.Empty;
            switch (unit)
            {
                case UnitType.B:
                    result = string.Format(GetResourceValue("SELLEVEX_Size_B"), convertSize);
                    break;
                case UnitType.KB:
                    result = string.Format(GetResourceValue("SELLEVEX_Size_KB"), convertSize);
                    break;
                case UnitType.MB:
                    result = string.Format(GetResourceValue("SELLEVEX_Size_MB"), convertSize);
                    break;
                case UnitType.GB:
                    result = string.Format(GetResourceValue("SELLEVEX_Size_GB"), convertSize);
                    break;
            }
            return result;
        }
        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home", null, false);
        }
        bool _isChecking;
        public bool IsChecking { get => _isChecking; set => SetProperty(ref _isChecking, value); }
        bool _isLoad;
        public bool IsLoad { get => _isLoad; set => SetProperty(ref _isLoad, value);
        }
        //动态绑定点击多次
        private bool _isEnabledRestore = true;
        /// <summary>
        /// Setting true also clears IsChecking, so re-enabling the button ends any busy state shown
        /// with it.
        /// </summary>
        public bool IsEnabledRestore
        {
            get => _isEnabledRestore;
            set
            {
                if (value)
                    IsChecking = false;
                SetProperty(ref _isEnabledRestore, value);
            }
        }
        public DelegateCommand GoBackupCommand { get; }

        private string homeTitle;

        public override string HomeTitle
        {
            get
            {
                return homeTitle;
            }

            set
            {
                SetProperty(ref homeTitle, value);
            }
        }

        public override Step CurrentStep { get; }
        public DelegateCommand RestoreCommand { get; set; }
    }
}
