/*
 * Lists the media files found in a restored backup and lets the user select and export them.
 * OnNavigatedTo clears earlier results, takes the RestoreParameter and, on a background task,
 * walks the backup's files/Media folder recursively into Paths. Back on the UI thread, each path
 * becomes a DirectoryItemModel with a shell thumbnail and a picture, video or other type chosen by
 * its extension, and the per-type counts are shown. OnItemClick fills the bound MediaFileGroupList
 * from _list by type, and OnSelectionChanged and OnTotalCheckBox keep SelecteDirectoryItemModels,
 * the tri-state select-all flag and the "selected of total" text in step. OnExport turns the
 * selection into transfer entries and navigates to the file transfer page with the same parameter
 * object.
 */
using AppTrans.Module.Base;
using AppTrans.Module.Base.Model;
using AppTrans.Module.Base.Tools;
using AppTrans.Module.Base.ViewModel;
using AppTrans.Module.Restore.Parameter;
using calriVio.Analysis.GoogleTracing;
using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileFolderDialog;
using calriVio.Utilities.UnitConversion;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Shell;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Service.BackupQuery;
using System.Windows.Controls.Primitives;

namespace AppTrans.Module.Restore.ViewModels
{
    public class MediaManagerViewModel : StepModuleBase
    {
        private RestoreParameter _restoreParameter;
        /// <summary>
        /// Full file paths collected by GetFolders; it only appends, so it is cleared before each
        /// scan.
        /// </summary>
        private List<string> Paths = new List<string>();
        /// <summary>
        /// Every item from the last scan; MediaFileGroupList shows a filtered copy of it.
        /// </summary>
        private readonly List<DirectoryItemModel> _list = new List<DirectoryItemModel>();

        public MediaManagerViewModel()
        {
            ItemClickCommand = new DelegateCommand<object>(OnItemClick);
            SelectionChangedCommand = new DelegateCommand<object>(OnSelectionChanged);
            // Export is enabled while at least one item is selected; the enabled state is
            // re-checked only when RaiseCanExecuteChanged is called, as OnSelectionChanged and
            // OnItemClick do.
            ExportCommand = new DelegateCommand(OnExport,
                () => SelecteDirectoryItemModels != null && SelecteDirectoryItemModels.Any());
            PrintCommand = new DelegateCommand(OnPrint, () => SelecteDirectoryItemModels != null && SelecteDirectoryItemModels.Any(i => i.MediaType == MediaType.Picture && i.MediaType != MediaType.Files && i.MediaType == MediaType.Video));
            TotalCheckBoxCommand = new DelegateCommand<ListBox>(OnTotalCheckBox);
            HomeTitle = "WhatsApp";
        }

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home");
        }

        /// <summary>
        /// Loading is done in OnNavigatedTo instead, and the base OnLoaded is not called from here.
        /// </summary>
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Both lists are emptied before the scan so a second visit does not show every file
            // twice.
            Paths.Clear();
            _list.Clear();
            base.OnNavigatedTo(navigationContext);
            if (NavigationParameters.ContainsKey("RestoreParameter"))
            {
                // The loading indicator stays visible until the UI-thread step below collapses it.
                LoadDataVisibility = Visibility.Visible;
                _restoreParameter = NavigationParameters.GetValue<RestoreParameter>("RestoreParameter");
                calriVio.Analysis.GoogleTracing.CommonInfo.GetInstance().ScreenName = "WhatsApp Google Drive Backup Restore -> App Detail -> Media";
                // The directory walk runs off the UI thread; building the items and their
                // thumbnails, and setting the bound properties, is posted back to the UI thread.
                FunctionInvoke.InvokeByTaskFactory(() =>
               {
                   GetFolders(Path.Combine(_restoreParameter.CurrentGoogleBackup.BackupPath, "files", "Media"));
                   FunctionInvoke.InvokeByMainThread(() =>
                   {
                       // These first assignments show whatever the counters held from the previous
                       // load, zero on the first visit; the counters are then reset and counted
                       // afresh in the loop.
                       PictureCount = _picture.ToString();
                       VideoCount = _video.ToString();
                       FileCount = _file.ToString();
                       _file = 0;
                       _video = 0;
                       _picture = 0;
                       foreach (var path in Paths)
                       {
                           DirectoryItemModel directoryItemModel = new DirectoryItemModel() { DirectoryName = Path.GetFileName(path), LocalPath = path, IsFile = true, IcoSource = GetThumbnail(path) };
                           // The extension is lowered before matching: "IMG.JPG" becomes a
                           // picture, "clip.3gp" a video, and ".png", which has no case, falls
                           // into Files.
                           switch (Path.GetExtension(path).ToLower())
                           {
                               case ".jpg":
                               case ".bmp":
                               case ".tif":
                               case ".gif":
                               case ".jpeg":
                                   directoryItemModel.MediaType = MediaType.Picture;
                                   _picture += 1;
                                   break;
                               case ".mp4":
                               case ".avi":
                               case ".mov":
                               case ".rmvb":
                               case ".flv":
                               case ".mpeg":
                               case ".3gp":
                                   directoryItemModel.MediaType = MediaType.Video;
                                   _video += 1;
                                   break;
                               default:
                                   directoryItemModel.MediaType = MediaType.Files;
                                   _file += 1;
                                   break;
                           }
                           _list.Add(directoryItemModel);
                       }
                       PictureCount = _picture.ToString();
                       VideoCount = _video.ToString();
                       FileCount = _file.ToString();
                       LoadDataVisibility = Visibility.Collapsed;
                       // The total is the sum of the three counters, so it equals the number of
                       // paths scanned.
                       AllCount = (_file + _picture + _video).ToString();

                       // The selection can be null after select-all was unchecked, hence the
                       // fallback to 0.
                       TotalItems = GetSelectDescription(SelecteDirectoryItemModels?.Count ?? 0,
                    MediaFileGroupList.Count);
                       // Every visit starts on the All filter, which also unchecks select-all.
                       OnItemClick(MediaType.All);
                   });
               }, calriVio.Interactive.ThreadInvokeType.TaskFactory);
            }
        }

        /// <summary>
        /// 采取回调的方式，获取目录下的所有文件。
        /// </summary>
        /// <param name="path"></param>
        private void GetFolders(string path)
        {
            // Depth-first: the files of a folder are added before those of its subfolders, so
            // Paths keeps that order.
            var folders = Directory.GetDirectories(path);
            var files = Directory.GetFiles(path);
            Paths.AddRange(files);
            foreach (var folder in folders)
            {
                GetFolders(folder);
            }
        }

        private void OnTotalCheckBox(ListBox obj)
        {
            // Because && binds tighter than ||, this block runs when the box is checked, or when
            // isSelect is null after a partial selection, so clicking a partly selected box
            // selects everything shown.
            if (MediaFileGroupList != null && IsTotalSelect == true || isSelect == null)
            {
                foreach (var attachmentModel in MediaFileGroupList)
                {
                    attachmentModel.IsSelected = true;
                }
                // The selection becomes a copy of the currently shown list, not of every scanned
                // item.
                SelecteDirectoryItemModels = MediaFileGroupList.ToList();
                TotalItems = GetSelectDescription(SelecteDirectoryItemModels.Count, SelecteDirectoryItemModels.Count);
            }

            // When unchecked, every shown item is cleared and the selection is set to null rather
            // than emptied.
            if (MediaFileGroupList != null && IsTotalSelect == false)
            {
                foreach (var attachmentModel in MediaFileGroupList)
                {
                    attachmentModel.IsSelected = false;
                }
                SelecteDirectoryItemModels = null;
                TotalItems = GetSelectDescription(0, MediaFileGroupList.Count);
            }
        }

        private void OnPrint()
        {
        }

        private void OnExport()
        {
            if (!CheckIsRegisted(true, true, AppTrans.Theme.Default.Enum.HarassFreeType.Export))
            {
                return;
            }

            // IsLimit is set before the folder dialog, so it stays true even if the dialog is
            // cancelled; FileTransferViewModel reads it to decide whether to publish
            // RecordDeviceEvent and then clears it.
            _restoreParameter.IsLimit = true;
            if (SelecteDirectoryItemModels != null)
            {
                // An empty or whitespace result is treated as a cancelled dialog, and nothing else
                // happens.
                string exportDirectoryPath = ChooseDialogTool.OpenSelectFolderDialog();
                if (!string.IsNullOrWhiteSpace(exportDirectoryPath))
                {
                    // Each target name is the "MM_dd_yyyy_HH_mm_ss" stamp followed directly by the
                    // file name; DateTime.Now is read once per item, so items in one export can
                    // carry different stamps if the second changes mid-list.
                    List<RestoreParameter.TransferInfo> transferDirectoryList = SelecteDirectoryItemModels
                        .Select(i => new RestoreParameter.TransferInfo()
                        {
                            Target = DateTime.Now.ToString("MM_dd_yyyy_HH_mm_ss") + i.DirectoryName,
                            Source = i.LocalPath
                        }).ToList();
                    // The size total is used only for the analytics text; a file that cannot be
                    // read ends the summing there and leaves a partial total plus a trace warning.
                    long Allsize = 0;
                    try
                    {
                        transferDirectoryList.ForEach(i =>
                        {
                            FileInfo _fileInfo = new FileInfo(i.Source);
                            Allsize += _fileInfo.Length;
                        });
                    }
                    catch (Exception)
                    {
                        System.Diagnostics.Trace.TraceWarning("Get File Size Error");
                    }

                    TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.WhatsAppBackupRestore, EventAction.ExportMedias,
                        string.Format("Count:{0}, Size:{1}", transferDirectoryList.Count, UnitTool.GetFileSizeString(Allsize)), null);
                    _restoreParameter.TransferDirectoryList = transferDirectoryList;
                    _restoreParameter.ExportDirectoryPath = exportDirectoryPath;
                    _restoreParameter.AppName = HomeTitle;

                    // The same parameter object is passed on, so the transfer page sees IsLimit,
                    // the entry list and the export folder set here.
                    NavigationParameters = new NavigationParameters { { "RestoreParameter", _restoreParameter } };
                    ToNextPage("Main_Restore_AppList_FileTransfer", NavigationParameters, true);
                }
            }
        }

        /// <summary>
        ///     选择文件事件
        /// </summary>
        private void OnSelectionChanged(object obj)
        {
            if (obj != null)
            {
                // The argument is the control's selected-items list, and each element is cast to
                // DirectoryItemModel.
                IList items = (IList)obj;
                SelecteDirectoryItemModels = items.Cast<DirectoryItemModel>().ToList();
                if (SelecteDirectoryItemModels != null)
                {
                    foreach (var item in SelecteDirectoryItemModels)
                    {
                        item.IsSelected = true;
                    }
                    // Tri-state result: all shown items selected gives true, none gives false,
                    // some gives null, and isSelect mirrors it for OnTotalCheckBox.
                    if (SelecteDirectoryItemModels.Count == MediaFileGroupList.Count)
                    {
                        isSelect = true;
                        IsTotalSelect = true;
                    }
                    else if (SelecteDirectoryItemModels.Count == 0)
                    {
                        isSelect = false;
                        IsTotalSelect = false;
                    }
                    else
                    {
                        isSelect = null;
                        IsTotalSelect = null;
                    }
                }
                else
                {
                    IsTotalSelect = null;
                }

                if (SelecteDirectoryItemModels != null)
                {
                    TotalItems = GetSelectDescription(SelecteDirectoryItemModels.Count,
                        MediaFileGroupList.Count);
                }
                PrintCommand.RaiseCanExecuteChanged();
                ExportCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Per-type counters filled on the UI thread during loading and kept until the next load
        /// resets them.
        /// </summary>
        private int _picture;
        private int _file;
        private int _video;

        //指示加载数据是否完成的进度条
        private Visibility _loadDataVisibility;
        public Visibility LoadDataVisibility
        {
            get { return _loadDataVisibility; }
            set { SetProperty(ref _loadDataVisibility, value); }
        }
        /// <summary>
        /// 点击Item
        /// </summary>
        /// <param name="obj"></param>
        private void OnItemClick(object obj)
        {
            // Changing the filter unchecks select-all but keeps SelecteDirectoryItemModels, so the
            // text counts the existing selection against the newly filtered list.
            IsTotalSelect = false;
            //清理MediaFileGroupList 数据
            MediaFileGroupList.Clear();
            // The argument is unboxed as MediaType; a value with no case leaves the list empty.
            switch ((MediaType)obj)
            {
                case MediaType.All:
                    MediaFileGroupList.AddRange(_list);
                    break;
                case MediaType.Picture:
                    MediaFileGroupList.AddRange(_list.Where(i => i.MediaType == MediaType.Picture));
                    break;
                case MediaType.Video:
                    MediaFileGroupList.AddRange(_list.Where(i => i.MediaType == MediaType.Video));
                    break;
                case MediaType.Files:
                    MediaFileGroupList.AddRange(_list.Where(i => i.MediaType == MediaType.Files));
                    break;
            }
            PrintCommand.RaiseCanExecuteChanged();
            ExportCommand.RaiseCanExecuteChanged();

            TotalItems = GetSelectDescription(SelecteDirectoryItemModels?.Count ?? 0,
                MediaFileGroupList.Count);
        }

        private string _totalItems;

        public string TotalItems
        {
            get { return _totalItems; }
            set { SetProperty(ref _totalItems, value); }
        }

        private string _pictureCount;

        public string PictureCount
        {
            get { return _pictureCount; }
            // The setter stores the formatted resource text, so the getter returns the whole label
            // rather than the number that was assigned.
            set { SetProperty(ref _pictureCount, GetResourceValue("Restore_Google_Picture_Count").Format(value)); }
        }

        private string _videoCount;

        public string VideoCount
        {
            get { return _videoCount; }
            set { SetProperty(ref _videoCount, GetResourceValue("Restore_Google_Video_Count").Format(value)); }
        }

        private string _fileCount;

        public string FileCount
        {
            get { return _fileCount; }
            set { SetProperty(ref _fileCount, GetResourceValue("Restore_Google_Files_Count").Format(value)); }
        }


        private string _allCount;

        public string AllCount
        {
            get { return _allCount; }
            set { SetProperty(ref _allCount, GetResourceValue("Restore_Google_Total_Count").Format(value)); }
        }

        /// <summary>
        /// Mirrors IsTotalSelect for OnTotalCheckBox, where null means a partial selection; it
        /// starts as null.
        /// </summary>
        bool? isSelect = null;

        private bool? _isTotalSelect;

        public bool? IsTotalSelect
        {
            get { return _isTotalSelect; }
            set
            {
                SetProperty(ref _isTotalSelect, value);
            }
        }

        /// <summary>
        /// A public field, so replacing it raises no change notification; it is null after
        /// select-all is unchecked.
        /// </summary>
        public List<DirectoryItemModel> SelecteDirectoryItemModels = new List<DirectoryItemModel>();

        private string _homeTitle;

        public override string HomeTitle
        {
            get { return _homeTitle; }
            set { SetProperty(ref _homeTitle, value); }
        }

        public DelegateCommand<object> SelectionChangedCommand { get; }
        public DelegateCommand<object> ItemClickCommand { get; }
        public DelegateCommand PrintCommand { get; }
        public DelegateCommand ExportCommand { get; }

        public ObservableCollection<DirectoryItemModel> MediaFileGroupList { get; } =
            new ObservableCollection<DirectoryItemModel>();

        public override Theme.Default.Controls.Step CurrentStep { get; }
        public DelegateCommand<ListBox> TotalCheckBoxCommand { get; set; }
        public DelegateCommand<MouseButtonEventArgs> OpenFolderCommand { get; }

        /// <summary>
        /// Does the same classification as the navigation step, but runs the scan on the calling
        /// thread and posts only the list building to the UI thread; because GetFolders appends,
        /// Paths and _list must be cleared before calling it.
        /// </summary>
        private void LoadMediaFiles()
        {
            GetFolders(Path.Combine(_restoreParameter.CurrentGoogleBackup.BackupPath, "files", "Media"));
            FunctionInvoke.InvokeByMainThread(() =>
            {
                PictureCount = _picture.ToString();
                VideoCount = _video.ToString();
                FileCount = _file.ToString();
                _file = 0;
                _video = 0;
                _picture = 0;
                foreach (var path in Paths)
                {
                    DirectoryItemModel directoryItemModel = new DirectoryItemModel() { DirectoryName = Path.GetFileName(path), LocalPath = path, IsFile = true, IcoSource = GetThumbnail(path) };
                    switch (Path.GetExtension(path).ToLower())
                    {
                        case ".jpg":
                        case ".bmp":
                        case ".tif":
                        case ".gif":
                        case ".jpeg":
                            directoryItemModel.MediaType = MediaType.Picture;
                            _picture += 1;
                            break;
                        case ".mp4":
                        case ".avi":
                        case ".mov":
                        case ".rmvb":
                        case ".flv":
                        case ".mpeg":
                        case ".3gp":
                            directoryItemModel.MediaType = MediaType.Video;
                            _video += 1;
                            break;
                        default:
                            directoryItemModel.MediaType = MediaType.Files;
                            _file += 1;
                            break;
                    }
                    _list.Add(directoryItemModel);
                }
                PictureCount = _picture.ToString();
                VideoCount = _video.ToString();
                FileCount = _file.ToString();
                LoadDataVisibility = Visibility.Collapsed;
                AllCount = (_file + _picture + _video).ToString();

                TotalItems = GetSelectDescription(SelecteDirectoryItemModels.Count,
             MediaFileGroupList.Count);
                OnItemClick(MediaType.All);
            });
        }

        /// <summary>
        /// Takes the shell's medium thumbnail for the file and re-encodes it as PNG into a memory
        /// stream, which is then loaded as a BitmapImage, the type this method returns.
        /// </summary>
        private BitmapImage GetThumbnail(string filePath)
        {

            BitmapSource img;
            // The ShellFile is disposed once the bitmap source has been taken from it.
            using (ShellFile shellFile = ShellFile.FromFilePath(filePath))
            {
                img = shellFile.Thumbnail.MediumBitmapSource;
            }

            BitmapImage bi = new BitmapImage();
            PngBitmapEncoder Encoder = new PngBitmapEncoder();
            // This stream is not disposed here; it stays attached as the StreamSource of the
            // returned image.
            MemoryStream ftream = new MemoryStream();
            Encoder.Frames.Add(BitmapFrame.Create(img));
            Encoder.Save(ftream);
            bi.BeginInit();
            bi.StreamSource = ftream;
            bi.EndInit();
            return bi;
        }
    }
}
