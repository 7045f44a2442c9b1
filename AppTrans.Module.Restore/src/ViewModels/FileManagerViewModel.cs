/*
 * Backs a restore page that browses one app's backed-up data folder tree, lets the user select
 * files and folders, and passes the selection to a file-transfer page for export. OnLoaded takes
 * the RestoreParameter from navigation, clears all browsing state and calls Load. Load queries the
 * tree on a worker thread, then on the main thread records every folder in DirectoryList, keyed by
 * its path. Opening a folder, going back and going forward each replace CurrentDirectoryList with
 * the Child list of a DirectoryList entry, while GoBack and GoAhead hold the path strings of
 * visited folders. OnExport walks the selection recursively into TransferInfo entries, stores them
 * with the chosen folder on the RestoreParameter and navigates on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppTrans.Interactive.Enums;
using AppTrans.Module.Base;
using AppTrans.Module.Base.Model;
using AppTrans.Module.Restore.Enums;
using AppTrans.Module.Restore.Parameter;
using AppTrans.Theme.Default.Controls;
using calriVio.Analysis.GoogleTracing;
using calriVio.Service.AppQuery;
using calriVio.Service.AppQuery.Models;
using calriVio.Utilities.FileFolderDialog;
using calriVio.Utilities.ThreadInvoke;
using Prism.Commands;
using Prism.Regions;

namespace AppTrans.Module.Restore.ViewModels
{
    public class FileManagerViewModel : StepModuleBase
    {
        private readonly IQueryApp _queryApp;
        private string _totalItems;
        /// <summary>
        /// Private tri-state written only by OnSelectionChanged: true for all, false for none, null
        /// for a partial selection. It starts null, so OnTotalCheckBox selects everything until a
        /// selection change sets it.
        /// </summary>
        private bool? isSelectAll = null;
        /// <summary>
        /// Holds every folder path, root included. Indexing by a path that was never registered
        /// throws KeyNotFoundException, and Add throws on a duplicate path, so OnLoaded clears this
        /// before each reload.
        /// </summary>
        public Dictionary<string, DirectoryItemModel> DirectoryList { get; } = new Dictionary<string, DirectoryItemModel>();
        /// <summary>
        /// Null and empty both mean nothing is selected, and OnExport treats the two alike.
        /// </summary>
        public List<DirectoryItemModel> SelecteDirectoryItemModels;
        public ObservableCollection<DirectoryItemModel> CurrentDirectoryList { get; } = new ObservableCollection<DirectoryItemModel>();
        private string _currentDirectory;
        private string _uiCurrentDirectory;
        private Visibility _loadDataVisibility;
        private bool _isOpenPopup;
        /// <summary>
        /// Folder paths left by going back, which can be revisited by going forward. Opening a
        /// folder directly clears this list.
        /// </summary>
        public List<string> GoAhead { get; } = new List<string>();
        /// <summary>
        /// Folder paths left by opening a folder or going forward. Each change is followed by
        /// RaiseCanExecuteChanged, because the back and forward commands test these lists.
        /// </summary>
        public List<string> GoBack { get; } = new List<string>();
        public RestoreParameter _restoreParameter { get; set; }
        private string _homeTitle;

        private bool _isNullData;
        private bool? _isTotalSelect = null;
        private AppDataFileItem _appDataFileItem { get; set; } 
        public FileManagerViewModel(IQueryApp queryApp)
        {
            _queryApp = queryApp;
            ExportCommand = new DelegateCommand(OnExport);
            OpenFolderCommand = new DelegateCommand<MouseButtonEventArgs>(OnOpenFolder);
            // Back and forward are enabled only while their history list is non-empty, and this
            // predicate is re-evaluated only when RaiseCanExecuteChanged is called.
            GoBackCommand = new DelegateCommand<DirectoryItemModel>(OnGoBack, s1 => GoBack.Any());
            GoAheadCommand = new DelegateCommand<DirectoryItemModel>(OnGoAhead, s1 => GoAhead.Any());
            SelectionChangedCommand = new DelegateCommand<object>(OnSelectionChanged);
            TotalCheckBoxCommand = new DelegateCommand(OnTotalCheckBox);
        }

        /// <summary>
        /// Returns to the restore home page after the base handling.
        /// </summary>
        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home", null, false);
        }

        private void OnTotalCheckBox()
        {
            // && binds tighter than ||, so this branch runs when the list exists and IsTotalSelect
            // is true, and also whenever isSelectAll is null, whatever IsTotalSelect holds.
            if (CurrentDirectoryList != null && IsTotalSelect == true || isSelectAll == null)
            {
                foreach (var x in CurrentDirectoryList)
                {
                    x.IsSelected = true;
                }
                // This is a copy, so later changes to CurrentDirectoryList don't alter the
                // selection.
                SelecteDirectoryItemModels = CurrentDirectoryList.ToList();
                TotalItems = GetSelectDescription(SelecteDirectoryItemModels.Count, SelecteDirectoryItemModels.Count);

                return;
            }
            if (CurrentDirectoryList != null && IsTotalSelect == false)
            {
                foreach (var x in CurrentDirectoryList)
                {
                    x.IsSelected = false;
                }
                SelecteDirectoryItemModels = null;
                TotalItems = GetSelectDescription(0, CurrentDirectoryList.Count);
            }
                   

        }

        /// <summary>
        /// Receives the list control's selected items as an untyped IList, and a null argument
        /// changes nothing. Example: with 2 of 5 items selected, isSelectAll and IsTotalSelect
        /// become null and the description is built from 2 and 5.
        /// </summary>
        private void OnSelectionChanged(object obj)
        {

            if (obj != null) {
                var selected = (IList)obj;
                SelecteDirectoryItemModels = selected.Cast<DirectoryItemModel>().ToList();
                if (SelecteDirectoryItemModels != null)
                {
                    foreach (var x in SelecteDirectoryItemModels)
                    {
                        x.IsSelected = true;
                    }

                    // Count > 0 stops an empty folder with nothing selected from counting as all
                    // selected; that case falls to the false branch instead.
                    if (CurrentDirectoryList.Count > 0 && SelecteDirectoryItemModels.Count == CurrentDirectoryList.Count)
                    {
                        isSelectAll = true;
                        IsTotalSelect = true;
                    }
                    else if (SelecteDirectoryItemModels.Count == 0)
                    {
                        isSelectAll = false;
                        IsTotalSelect = false;

                    }
                    else
                    {
                        isSelectAll = null;
                        IsTotalSelect = null;
                    }
                }
                else
                {
                    IsTotalSelect = null;
                }

                if (SelecteDirectoryItemModels != null)
                {
                    TotalItems = GetSelectDescription(SelecteDirectoryItemModels.Count, CurrentDirectoryList.Count);
                }
            }
        }

        /// <summary>
        /// Takes the smallest path in GoAhead under the default string comparer, not the last one
        /// added. Example: with "Root\\A" and "Root\\A\\B" stored it opens "Root\\A", because a
        /// prefix sorts first. The current folder is pushed onto GoBack before the switch.
        /// </summary>
        private void OnGoAhead(DirectoryItemModel obj)
        {
            var directoryItemModel = GoAhead.Min();
            var directory = DirectoryList[directoryItemModel];
            GoBack.Add(CurrentDirectory);
            CurrentDirectory = directory.CurrentDirectory;
            GoAhead.Remove(directoryItemModel);
            CurrentDirectoryList.Clear();
            CurrentDirectoryList.AddRange(directory.Child);
            GoBackCommand.RaiseCanExecuteChanged();
            GoAheadCommand.RaiseCanExecuteChanged();
        }

       
        /// <summary>
        /// Mirrors OnGoAhead but takes the greatest path in GoBack. Example: with "Root" and
        /// "Root\\A" stored, "Root\\A" is chosen. The chosen string must be a DirectoryList key or
        /// the lookup throws.
        /// </summary>
        private void OnGoBack(DirectoryItemModel obj)
        {
            var directoryItemModel = GoBack.Max();
            var directory = DirectoryList[directoryItemModel];
            GoAhead.Add(CurrentDirectory);
            CurrentDirectory = directory.CurrentDirectory;
            GoBack.Remove(directoryItemModel);
            CurrentDirectoryList.Clear();
            CurrentDirectoryList.AddRange(directory.Child);
            GoBackCommand.RaiseCanExecuteChanged();
            GoAheadCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Acts only when the event source is a ListBox with a selected item. Opening a folder
        /// starts a new branch of history, so forward history is discarded. A file is not opened,
        /// but in both cases the selection is reset and the label shows zero selected.
        /// </summary>
        private void OnOpenFolder(MouseButtonEventArgs obj)
        {
            if (obj.Source is ListBox)
            {
                var listbox = (ListBox)obj.Source;
                if (listbox.SelectedItem != null)
                {
                    var directoryItemModel = (DirectoryItemModel)listbox.SelectedItem;
                    if (!directoryItemModel.IsFile)
                    {
                        GoAhead.Clear();
                        GoBack.Add(CurrentDirectory);
                        CurrentDirectory = directoryItemModel.CurrentDirectory;
                        var directory = DirectoryList[directoryItemModel.CurrentDirectory];
                        CurrentDirectoryList.Clear();
                        CurrentDirectoryList.AddRange(directory.Child);
                        GoBackCommand.RaiseCanExecuteChanged();
                        GoAheadCommand.RaiseCanExecuteChanged();
                    }
                    SelecteDirectoryItemModels = null;
                    IsTotalSelect = false;
                    TotalItems = GetSelectDescription(0, CurrentDirectoryList.Count);
                }
            }
        }

        private void OnExport()
        {
            // This is read before any check, so OnLoaded must already have set _restoreParameter.
            var appName = _restoreParameter.AppName;
            if (SelecteDirectoryItemModels == null)
            {
                NoItemTip();
                return;
            }
            if (!SelecteDirectoryItemModels.Any())
            {
                NoItemTip();
                return;
            }

            // An empty or whitespace result means the dialog returned no folder, and the method
            // returns with no state changed.
            var exportPath = ChooseDialogTool.OpenSelectFolderDialog("");
            if (string.IsNullOrWhiteSpace(exportPath))
            {
                return;
            }

            IsOpenPopup = false;
            var transferList = new List<RestoreParameter.TransferInfo>();
            // Fills transferList depth first from the selection.
            ReadFileList(SelecteDirectoryItemModels, transferList);
            // Makes targets relative to the open folder by cutting its path out. For example, with
            // CurrentDirectory "Root\\Docs", "Root\\Docs\\a.txt" becomes "\\a.txt". Only the
            // leading match is removed.
            transferList.ForEach(info =>
            {
                info.Target = info.Target.StartsWith(CurrentDirectory, StringComparison.Ordinal) ? info.Target.Substring(CurrentDirectory.Length) : info.Target;
            });
            _restoreParameter.TransferDirectoryList = transferList;
            _restoreParameter.ExportDirectoryPath = exportPath;
            // A Google source records no analytics event, and the size field is always sent as 0.
            switch (_restoreParameter.RestoreSourcetType)
            {
                case RestoreSourcetTypeEnum.iTunes:
                    TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.iTunesBackupRestore, EventAction.iTunesRestoreAppDetailExport,
                        string.Format("App:{0},Count:{1},Size:0", appName, transferList.Count), null, false);
                    break;
                case RestoreSourcetTypeEnum.AppTrans:
                    TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.AppTransBackupRestore, EventAction.AppTransRestoreAppDetailExport,
                        string.Format("App:{0},Count:{1},Size:0", appName, transferList.Count), null, false);
                    break;
                case RestoreSourcetTypeEnum.Google:
                    break;
            }

            var parameters = new NavigationParameters();
            parameters.Add("RestoreParameter", _restoreParameter);
            // The same RestoreParameter object is passed on, now carrying the transfer list and
            // the export path.
            NavigationParameters = parameters;
            ToNextPage("Main_Restore_AppList_FileTransfer", NavigationParameters, true);
        }

        /// <summary>
        /// Shows a confirmation window with a single Ok button and the localized no-item message.
        /// </summary>
        private void NoItemTip()
        {
            OpenConfirmationWindow(GetResourceValue("Restore_NoItem_Tip"), AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.Ok, "", "");
        }

        /// <summary>
        /// Each folder adds an entry with an empty Source, followed by its subtree from
        /// DirectoryList, so a folder's entry always comes before its contents. A file's Source is
        /// the path that DecryptFile returns for the backup file's name, or its LocalPath when that
        /// result is null or whitespace. Its Target joins the containing folder with its name:
        /// "Root\\Docs" and "a.txt" give "Root\\Docs\\a.txt".
        /// </summary>
        private void ReadFileList(List<DirectoryItemModel> list, List<RestoreParameter.TransferInfo> addList)
        {
            foreach (var item in list)
            {
                if (!item.IsFile)
                {
                    addList.Add(new RestoreParameter.TransferInfo
                    {
                        Target = item.CurrentDirectory,
                        Source = ""
                    });
                    var directory = DirectoryList[item.CurrentDirectory];
                    ReadFileList(directory.Child.ToList(), addList);
                }
                else
                {
                    var source = _queryApp.DecryptFile(_restoreParameter.QueryKey, Path.GetFileName(item.LocalPath));
                    if (string.IsNullOrWhiteSpace(source))
                    {
                        source = item.LocalPath;
                    }
                    addList.Add(new RestoreParameter.TransferInfo
                    {
                        Target = Path.Combine(item.CurrentDirectory, item.DirectoryName),
                        Source = source
                    });
                }
            }
        }

        public string TotalItems
        {
            get => _totalItems;
            set => SetProperty(ref _totalItems, value);
        }


        public DelegateCommand ExportCommand { get; }
        
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            // These flags are reset on every load, even without a RestoreParameter. The tree and
            // history are cleared only when one is present, just before Load fills them again.
            IsNullData = false;
            IsTotalSelect = false;
            if (NavigationParameters.ContainsKey("RestoreParameter"))
            {
                _restoreParameter = NavigationParameters.GetValue<RestoreParameter>("RestoreParameter");
                HomeTitle = _restoreParameter.AppName;
                switch (_restoreParameter.RestoreSourcetType)
                {
                    case RestoreSourcetTypeEnum.iTunes:
                        // ScreenName is set for each source type, and a Google source leaves it
                        // unchanged.
                        CommonInfo.GetInstance().ScreenName = "iTunes Backup Restore -> App Detail";
                        break;
                    case RestoreSourcetTypeEnum.AppTrans:
                        CommonInfo.GetInstance().ScreenName = "AppTrans Backup Restore -> App Detail";
                        break;
                    case RestoreSourcetTypeEnum.Google:
                        break;
                }
                CurrentDirectoryList.Clear();
                CurrentDirectory = string.Empty;
                DirectoryList.Clear();
                GoAhead.Clear();
                GoBack.Clear();
                Load();
            }
        }


        private void Load()
        {
            LoadDataVisibility = Visibility.Visible;
            // The query runs on a worker thread under a named task. Model and collection updates
            // are marshalled to the main thread inside it.
            FunctionInvoke.InvokeByThread(() => {
                
                _appDataFileItem = _queryApp.GetAppDataDirectory(_restoreParameter.QueryKey, _restoreParameter.AppDataBundleID);

                FunctionInvoke.InvokeByMainThread(() =>
                {
                    LoadDataVisibility = Visibility.Collapsed;
                    // An app with no top-level entries sets IsNullData instead of building a tree.
                    if (_appDataFileItem.Child.Any())
                    {
                        var directory = new DirectoryItemModel
                        {
                            CurrentDirectory = _appDataFileItem.CurrentDirectory,
                        };
                        // A folder's CurrentDirectory is its own path (parent path, backslash,
                        // name). A file keeps its containing folder's path, which ReadFileList
                        // later joins with the name.
                        foreach (var x in _appDataFileItem.Child.Select(file => new DirectoryItemModel
                        {
                            CurrentDirectory = file.IsFile ? file.CurrentDirectory : file.CurrentDirectory + "\\" + file.Name,
                            DirectoryName = file.Name,
                            IsFile = file.IsFile,
                            LocalPath = file.LocalBackupPath
                        }))
                        {
                            directory.Child.Add(x);
                        }

                        DirectoryList.Add(_appDataFileItem.CurrentDirectory, directory);
                        CurrentDirectory = _appDataFileItem.CurrentDirectory;
                        // Replaces the value the CurrentDirectory setter has just copied in, with
                        // "Root" removed from the displayed path.
                        UiCurrentDirectory = _appDataFileItem.CurrentDirectory.Replace("Root", "");
                        CurrentDirectoryList.AddRange(DirectoryList[CurrentDirectory].Child);

                        // Passing null means top-level folders are only registered in
                        // DirectoryList, because their models were already added to the root's
                        // children above.
                        ReadDirector(_appDataFileItem.Child, null);
                    }
                    else
                    {
                        IsNullData = true;
                    }

                   
                });

                TotalItems = GetSelectDescription(0, CurrentDirectoryList.Count);
              
            }, "Restore_Load_Data");
        }
        /// <summary>
        /// Builds models for a subtree recursively. Each folder is registered in DirectoryList
        /// after its own children are built, and each item is appended to itemModels when one is
        /// given. A folder path already present in DirectoryList makes Add throw.
        /// </summary>
        private void ReadDirector(List<AppDataFileItem> appDataFileItems, ObservableCollection<DirectoryItemModel> itemModels)
        {
            foreach (var item in appDataFileItems)
            {
                var childDirectory = new DirectoryItemModel
                {
                    IsFile = item.IsFile,
                    DirectoryName = item.Name,
                    LocalPath = item.LocalBackupPath,
                    CurrentDirectory = item.CurrentDirectory
                };
                if (!childDirectory.IsFile)
                {
                    childDirectory.CurrentDirectory = item.CurrentDirectory + "\\" + item.Name;
                    if (item.Child.Any())
                    {
                        ReadDirector(item.Child, childDirectory.Child);
                    }
                    itemModels?.Add(childDirectory);
                    DirectoryList.Add(childDirectory.CurrentDirectory, childDirectory);
                }
                else
                {
                    if (itemModels != null) itemModels.Add(childDirectory);
                    else childDirectory.Child.Add(childDirectory);
                }
            }
        }

        /// <summary>
        /// Removes length characters starting at index and inserts replace there. StringBuilder
        /// throws ArgumentOutOfRangeException if that range runs past the end of data.
        /// </summary>
        public static string ReplaceAt(string data, int index, int length, string replace)
        {
            var builder = new System.Text.StringBuilder(data);
            builder.Remove(index, length);
            builder.Insert(index, replace);
            return builder.ToString();
        }
        public string CurrentDirectory
        {
            set
            {
                // UiCurrentDirectory is updated before the backing field, so every navigation also
                // resets the displayed path.
                UiCurrentDirectory = value;
                SetProperty(ref _currentDirectory , value);
            }
            get => _currentDirectory;
        }

        public string UiCurrentDirectory
        {
            get
            {
                if (_uiCurrentDirectory == null)
                {
                    return "";
                }

                // Backslashes become slashes, and then each segment is checked for length.
                var urlStrings = _uiCurrentDirectory.Replace("\\", "/").Split('/');
                var str = new System.Text.StringBuilder();

                foreach (var x in urlStrings)
                {
                    // A segment of 14 or more characters keeps its first 7 and last 5 around
                    // "...". Example: "ApplicationSupport" (18) has del 6 and becomes
                    // "Applica...pport". A 13-character segment gives del 1 and stays whole, and
                    // index 7 plus del always stays inside the segment.
                    var del = x.Length - 12;
                    str.Append(del > 1 ? "/" + ReplaceAt(x,7, del, "...") : "/" + x);
                }
                // Removes every "/Root", so "Root\\Docs" is shown as "/Docs".
                return str.ToString().Replace("/Root","");
            }
            set => SetProperty(ref _uiCurrentDirectory, value);
        }

        public Visibility LoadDataVisibility
        {
            get => _loadDataVisibility;
            set => SetProperty(ref _loadDataVisibility, value);
        }
        public bool IsOpenPopup
        {
            get => _isOpenPopup;
            set => SetProperty(ref _isOpenPopup, value);
        }
        public override string HomeTitle
        {
            get => _homeTitle;
            set => SetProperty(ref _homeTitle, value);
        }

        public override Step CurrentStep { get; }


        /// <summary>
        /// Set true by Load when the queried tree has no top-level entries.
        /// </summary>
        public bool IsNullData
        {
            get => _isNullData;
            set => SetProperty(ref _isNullData, value);
        }
        

            /// <summary>
            /// Select-all state: true for all items, false for none, null for a partial selection.
            /// </summary>
            public bool? IsTotalSelect
        {
            get => _isTotalSelect;
            set => SetProperty(ref _isTotalSelect, value);
        }


        public DelegateCommand TotalCheckBoxCommand { get; }
        public DelegateCommand<object> SelectionChangedCommand { get; }

        public DelegateCommand<DirectoryItemModel> GoBackCommand { get; }
        public DelegateCommand<DirectoryItemModel> GoAheadCommand { get; }
       
        public DelegateCommand<MouseButtonEventArgs> OpenFolderCommand { get; }
    }
}
