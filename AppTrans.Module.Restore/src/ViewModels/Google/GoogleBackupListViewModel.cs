/*
 * Lists WhatsApp Google Drive backups for the restore flow by merging backups recorded on this
 * machine with entries passed in the restore parameter's GoogleBackupList. On load, a background
 * task reads the local records, logs their count and sizes to analytics, appends local items
 * (filtered by the account email when one is set), inserts passed-in entries that match no local
 * record, and then flags the empty state. Items reach GoogleBackups on the main thread, and the
 * collection's change handler keeps NoDataVisibility in step with its count. Selecting an item
 * enables Next only when it has a backup path. Viewing stores the chosen InfoModel in the shared
 * RestoreParameter and opens the detail page. Deleting removes the folder and record, then either
 * drops the item or resets it to a downloadable state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Module.Base;
using AppTrans.Module.Restore.Models;
using AppTrans.Module.Restore.Parameter;
using AppTrans.Theme.Default.Controls;
using calriVio.Analysis.GoogleTracing;
using calriVio.DB.BackupRecord;
using calriVio.Service.BackupQuery;
using calriVio.Service.BackupQuery.Services.Google.Client;
using calriVio.Service.BackupQuery.Services.Google.Model;
using calriVio.Service.iTunesBackup.DataExtract.BackupRecord;
using calriVio.Utilities;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.ThreadInvoke;
using Prism.Regions;
using Prism.Commands;
using Button = System.Windows.Controls.Button;
using ListBox = System.Windows.Controls.ListBox;
using RoutedEventArgs = System.Windows.RoutedEventArgs;
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;
using TimeZone = System.TimeZone;
using MessageBoxButton = AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType;

namespace AppTrans.Module.Restore.ViewModels.Google
{
    public class GoogleBackupListViewModel : StepModuleBase
    {
        private readonly IBackupQuery _backupQuery;
        private RestoreParameter _restoreParameter;
        /// <summary>
        /// Item last chosen by selection or by an item's select command; OnView reads its
        /// InfoModel, and a selection change that adds nothing sets it back to null.
        /// </summary>
        private GoogleBackupItem _currentBackItem;
        private bool _isChecking;
        private bool _isNoBackup;
        private bool _nextEnabled;
        private Visibility _noDataVisibility;
        public ObservableCollection<GoogleBackupItem> GoogleBackups { get; } = new ObservableCollection<GoogleBackupItem>();

        public GoogleBackupListViewModel(IBackupQuery backupQuery)
        {
            _backupQuery = backupQuery;
            ViewCommand = new DelegateCommand(OnView);
            SelectionChangeCommand = new DelegateCommand<SelectionChangedEventArgs>(OnSelectionChange);
            // Subscribed once here, so every add, insert, remove or clear recomputes
            // NoDataVisibility.
            GoogleBackups.CollectionChanged += GoogleBackups_CollectionChanged;

            HomeTitle = "R_Main_Google_Title";
        }

        /// <summary>
        /// Reads the collection's count after the change instead of the event args, so a Clear also
        /// brings back the empty placeholder.
        /// </summary>
        private void GoogleBackups_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            if (GoogleBackups.Count > 0)
            {
                NoDataVisibility = Visibility.Collapsed;
            }
            else
            {
                NoDataVisibility = Visibility.Visible;
            }
        }

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home");
        }

        private void OnSelectionChange(SelectionChangedEventArgs backupItem)
        {
            if (backupItem.AddedItems.Count > 0)
            {

                var model = backupItem.AddedItems[0] as GoogleBackupItem;
                // An item that is showing progress is ignored: NextEnabled and the current item
                // keep their previous values.
                if (model.IsShowProgress)
                {
                    return;
                }

                // A null or empty BackupPath, or a missing InfoModel, turns Next off; any
                // non-empty path turns it on.
                NextEnabled = string.IsNullOrEmpty(model?.InfoModel?.BackupPath) ? false : true;
                model.IsSelected = true;
                _currentBackItem = model;
            }
            else
            {
                // Deselection clears the current item but leaves NextEnabled as it was.
                _currentBackItem = null;
            }

        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            // The parameter is replaced only when one was passed; otherwise the RestoreParameter
            // from an earlier visit stays in use.
            if (NavigationParameters.ContainsKey("RestoreParameter"))
            {
                _restoreParameter = NavigationParameters.GetValue<RestoreParameter>("RestoreParameter");
            }

            CommonInfo.GetInstance().ScreenName = "WhatsApp Google Drive Backup Restore";
        }

        /// <summary>
        /// Parses with Convert.ToDateTime under the current culture and converts the result from
        /// UTC to local time; a string that doesn't parse throws.
        /// </summary>
        private DateTime FormatUTCToLocalDateTime(string utc)
        {
            return TimeZone.CurrentTimeZone.ToLocalTime(Convert.ToDateTime(utc));
        }

        public bool IsChecking
        {
            get { return _isChecking; }
            set
            {
                SetProperty(ref _isChecking, value);
            }
        }

        /// <summary>
        /// A passed-in entry counts as already present only if time, name, size, Messages and
        /// Media_files all equal those of one local record; a single difference makes it a separate
        /// item.
        /// </summary>
        private bool IsExistBackup(List<GoogleBackupInfo> backupList, InfoModel infoModel)
        {
            return backupList
                .FirstOrDefault(p =>
                p.time.Equals(infoModel.time) &&
                p.name.Equals(infoModel.name) &&
                p.size.Equals(infoModel.size) &&
                p.Messages.Equals(infoModel.Messages) &&
                p.Media_files.Equals(infoModel.Media_files)) != null;
        }

        /// <summary>
        /// When the journal can go forward, the existing list is kept and only the flags are reset;
        /// otherwise the list is cleared and rebuilt in the background.
        /// </summary>
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            IsChecking = false;
            IsNoBackup = false;
            if (Journal.CanGoForward)
            {
                return;
            }
            NextEnabled = false;
            IsChecking = false;
            GoogleBackups.Clear();

            // Local records are appended and the passed-in entries are inserted at index 0, so the
            // passed-in entries appear above the local ones.
            FunctionInvoke.InvokeByTaskFactory(() =>
            {
                var backupList = BackupRecordService.Instance.GetGoogleBackups();
                GoogleBackupCountTracing(backupList);
                ReadLocalRecord(backupList);
                AddBackupInGoogleCloud(backupList);
                ShowNoData();
            });
        }

        /// <summary>
        /// Only ever sets IsNoBackup to true; OnLoaded resets it to false before each rebuild.
        /// </summary>
        private void ShowNoData()
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                if (!GoogleBackups.Any())
                {
                    IsNoBackup = true;
                }
            });
        }

        /// <summary>
        /// Each unmatched entry becomes an item whose account combines the entry's name as phone
        /// number with the restore parameter's email and password. The list is cleared at the end,
        /// so a later load does not add the same entries again.
        /// </summary>
        private void AddBackupInGoogleCloud(List<GoogleBackupInfo> backupList)
        {
            if (_restoreParameter.GoogleBackupList == null)
                return;

            foreach (var infoModel in _restoreParameter.GoogleBackupList)
            {
                if (IsExistBackup(backupList, infoModel))
                    continue;

                var md = new WhatsAppAccount()
                {
                    PhoneNumber = infoModel.name,
                    Email = _restoreParameter.WhatsAppAccount.Email,
                    Password = _restoreParameter.WhatsAppAccount.Password,
                };
                var _item =
                    new GoogleBackupItem(_backupQuery.InitGoogleBackupClient(), md, info =>
                    {
                        _restoreParameter.CurrentGoogleBackup = info;
                        NavigationParameters pairs = new NavigationParameters();
                        pairs.Add("RestoreParameter", _restoreParameter);
                        NavigationParameters = pairs;
                        ToNextPage("Main_Restore_Google_BackupDetail", NavigationParameters, true);
                    }, item =>
                    {
                        DeleteItem(item);
                    })
                    {
                        Name = "+" + infoModel.name,
                        Size = infoModel.size,
                        Version = infoModel.version,
                        Date = Convert.ToDateTime(infoModel.time),
                        InfoModel = infoModel
                    };

                _item.SelectCommand = new DelegateCommand<GoogleBackupItem>(OnSelect);
                FunctionInvoke.InvokeByMainThread(() =>
                {
                    GoogleBackups.Insert(0, _item);
                });
            }
            _restoreParameter.GoogleBackupList.Clear();
        }

        private void ReadLocalRecord(List<GoogleBackupInfo> backupList)
        {
            if (backupList.Any())
            {
                backupList.ForEach(p =>
                {
                    // With an account set, records from other Google accounts are skipped by a
                    // case-insensitive email comparison; with no account, every record is listed.
                    if (_restoreParameter.WhatsAppAccount != null && p.GoogleAccount.ToLower() != _restoreParameter.WhatsAppAccount.Email.ToLower()) return;
                    WhatsAppAccount md = new WhatsAppAccount();
                    md.PhoneNumber = p.name;
                    md.Email = p.GoogleAccount;
                    var _item =
                        new GoogleBackupItem(_backupQuery.InitGoogleBackupClient(), md, ViewDetail, DeleteItem)
                        {
                            Name = "+" + p.name,
                            Size = p.size.Replace("i", ""),
                            Version = p.version,
                            Date = FormatUTCToLocalDateTime(p.time),
                            IsDownloaded = true,
                            IsShowDownload = false
                        };

                    _item.SelectCommand = new DelegateCommand<GoogleBackupItem>(OnSelect);

                    // HasKey checks for a file named "key" in the directory that contains
                    // BackupPath, e.g. a path of D\B gives D\key.
                    string keyFilePath = Path.Combine(Path.GetDirectoryName(p.BackupPath), "key");
                    _item.InfoModel = new InfoModel()
                    {

                        ID = p.ID,
                        BackupPath = p.BackupPath,
                        GoogleAccount = p.GoogleAccount,
                        Videos = p.Videos,
                        version = p.version,
                        time = FormatUTCToLocalDateTime(p.time).ToString(),
                        size = p.size.Replace("i", ""),
                        Photos = p.Photos,
                        Password_protected = p.Password_protected,
                        name = p.name,
                        Messages = p.Messages,
                        key = p.key,
                        Media_files = p.Media_files,
                        HasKey = File.Exists(keyFilePath),
                        ChatCount = p.ChatCount,
                        CallCount = p.CallCount,
                        Decrypted=p.Decrypted
                    };

                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        GoogleBackups.Add(_item);
                    });

                });
            }
        }

        /// <summary>
        /// Builds the label from each size followed by a space, e.g. sizes "2GiB" and "5MiB" give
        /// "Count:2, Size:2GiB 5MiB ".
        /// </summary>
        private static void GoogleBackupCountTracing(List<GoogleBackupInfo> backupList)
        {
            string lable = "";
            backupList.ForEach(j => lable += j.size + " ");
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.ScanFinish, EventAction.GoogleBackupList, string.Format("Count:{0}, Size:{1}", backupList.Count, lable));
        }

        public bool IsNoBackup
        {
            get { return _isNoBackup; }
            set { SetProperty(ref _isNoBackup, value); }
        }

        /// <summary>
        /// Same effect as a selection change, but with no check on IsShowProgress.
        /// </summary>
        private void OnSelect(GoogleBackupItem obj)
        {
            NextEnabled = string.IsNullOrEmpty(obj.InfoModel?.BackupPath) ? false : true;
            obj.IsSelected = true;
            _currentBackItem = obj;
        }

        private void DeleteItem(GoogleBackupItem info)
        {

            // Nothing happens unless the user confirms; the folder deletion then runs on a
            // background task.
            if (OpenConfirmationWindow(GetResourceValue("Dialog_Confirm_DeleteGoogle"), MessageBoxButton.YesNo))
            {
                FunctionInvoke.InvokeByTaskFactory(() =>
                {

                    // The record and the item change only when DeleteFolder returns true.
                    if (FolderTool.DeleteFolder(info.InfoModel.BackupPath) == true)
                    {
                        BackupRecordService.Instance.DeleteGoogleBackupRecord(info.InfoModel.ID);

                        FunctionInvoke.InvokeByMainThread(delegate
                         {
                             // Found by reference equality of InfoModel, the same instance the
                             // item was built with.
                             var record = GoogleBackups.FirstOrDefault(p => p.InfoModel == info.InfoModel);
                             if (record.IsSelected)
                             {
                                 NextEnabled = false;
                             }

                             // Items not marked FromCloud leave the list; FromCloud items stay and
                             // are reset to not downloaded with zero progress so they can be
                             // fetched again.
                             if (!info.InfoModel.FromCloud)
                             {
                                 GoogleBackups.Remove(record);
                             }
                             else
                             {
                                 info.IsShowDownload = true;
                                 info.IsDownloaded = false;
                                 info.IsShowProgress = false;
                                 info.Progress = 0;
                             }

                             if (!GoogleBackups.Any())
                             {
                                 IsNoBackup = true;
                             }
                         });
                    }
                });
            }

            // Runs on the caller's thread right after the dialog; the background branch repeats
            // this check after its removal.
            if (!GoogleBackups.Any())
            {
                IsNoBackup = true;
            }

        }


        private void ViewDetail(InfoModel info)
        {
            _restoreParameter.CurrentGoogleBackup = info;
            NavigationParameters pairs = new NavigationParameters();
            pairs.Add("RestoreParameter", _restoreParameter);
            NavigationParameters = pairs;
            ToNextPage("Main_Restore_Google_BackupDetail", NavigationParameters, true);
        }

        private void OnView()
        {
            // With nothing selected, CurrentGoogleBackup becomes null and the detail page still
            // opens.
            _restoreParameter.CurrentGoogleBackup = _currentBackItem?.InfoModel;
            NavigationParameters pairs = new NavigationParameters();
            pairs.Add("RestoreParameter", _restoreParameter);
            NavigationParameters = pairs;
            ToNextPage("Main_Restore_Google_BackupDetail", NavigationParameters, true);
        }

        public DelegateCommand ViewCommand { get; }
        public DelegateCommand DeleteCommand { get; }
        public DelegateCommand<SelectionChangedEventArgs> SelectionChangeCommand { get; }

        public bool NextEnabled
        {
            get { return _nextEnabled; }
            set
            {
                // Turning Next on also clears IsChecking; turning it off leaves IsChecking
                // unchanged.
                if (value == true)
                {
                    IsChecking = false;
                }
                SetProperty(ref _nextEnabled, value);
            }
        }

        public Visibility NoDataVisibility
        {
            get { return _noDataVisibility; }
            set { SetProperty(ref _noDataVisibility, value); }
        }

        /// <summary>
        /// Field-backed override that raises change notification; the constructor assigns its
        /// value.
        /// </summary>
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
        private string homeTitle;
    }
}
