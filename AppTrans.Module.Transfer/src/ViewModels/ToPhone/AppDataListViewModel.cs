/*
 * Drives the app-selection page of the transfer-to-phone flow. It receives a TransferParameter on
 * navigation, tracks which listed apps are selected, and on Next builds the package or APK lists
 * that go to the transferring page. For iOS-to-Android transfers, once the base class reports the
 * app list loaded, each app is matched to an Android APK on worker tasks, using a timed cache
 * keyed by an MD5 of name plus iOS version before falling back to a network lookup. Next runs
 * free-count checks and restore prerequisites, then compares the chosen apps with those on the
 * target off the UI thread and shows dialogs before navigating. _transferParameter is shared by
 * every step and is assigned only in OnNavigatedTo, so that must run first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Module.Base.Enums;
using AppTrans.Module.Base.Model;
using AppTrans.Module.Base.ViewModel;
using AppTrans.Module.Transfer.Model;
using AppTrans.Theme.Default.Enum;
using calriVio.Analysis.GoogleTracing;
using calriVio.Core.iTunesSupport.Application;
using calriVio.Internet.NetworkToolkit;
using calriVio.Service.AndroidApk;
using calriVio.Service.AndroidApk.Model;
using calriVio.Service.AppDownload;
using calriVio.Service.AppQuery;
using calriVio.Service.AppQuery.Models;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Utilities;
using Newtonsoft.Json;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ProcessLife;
using calriVio.Utilities.WPF.Photo;
using CommonServiceLocator;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.TimingCache;
using calriVio.Utilities.ThreadOperation;
using AppTrans.Module.Base.DeviceInfo;

namespace AppTrans.Module.Transfer.ViewModels.ToPhone
{
    /// <summary>
    /// Page view model built on AppListBaseViewModel. AppDataList, selection state, dialogs and
    /// navigation come from the base class. This class adds the APK matching, the Next validation,
    /// and the building of the transfer lists.
    /// </summary>
    public class AppDataListViewModel : AppListBaseViewModel
    {
        /// <summary>
        /// Supplies the installed-app list of an Android target when Next checks which chosen apps
        /// are already present.
        /// </summary>
        private readonly IQueryApp _queryApp;
        /// <summary>
        /// Looks up an Android APK by app name and returns JSON text, which is parsed as
        /// ApkInfoModel.
        /// </summary>
        private readonly IFindAPK _iFindAPK;
        /// <summary>
        /// Holds the source, target and transfer lists for the whole flow. It stays null until
        /// OnNavigatedTo reads it from the navigation parameters, and it is the object handed on to
        /// the transferring page.
        /// </summary>
        private TransferParameter _transferParameter = null;
        /// <summary>
        /// Set to true while the background comparison with the target device is running. Every
        /// exit path of Next sets it back to false.
        /// </summary>
        public bool IsChecking
        {
            get => _IsChecking;
            set => SetProperty(ref _IsChecking, value);
        }

        /// <summary>
        /// Enables the Next button. The click and select-all overrides recompute it, so it is true
        /// only while at least one app is selected.
        /// </summary>
        public bool NextisEnable
        {
            get => _nextisEnable;
            set => SetProperty(ref _nextisEnable, value);
        }

        private bool _IsChecking = false;
        private bool _nextisEnable = false;
        public DelegateCommand NextCommand { get; set; }

        /// <summary>
        /// IFindAPK is resolved through the service locator rather than injected. The constructor
        /// subscribes to the base class's load-complete event, which drives the APK matching.
        /// </summary>
        public AppDataListViewModel(IQueryApp queryApp)
        {
            HomeTitle = "T_Main_Title";
            NextCommand = new DelegateCommand(Next);
            _queryApp = queryApp;
            _iFindAPK = ServiceLocator.Current.GetInstance<IFindAPK>();
            LoadAppCompleteEvent += AppDataListViewModel_LoadAppCompleteEvent;
        }

        /// <summary>
        /// Runs only for IOSToAndroid transfers, on a background thread. It reads
        /// _transferParameter, so OnNavigatedTo must already have run. Each app is filled from the
        /// cache or from a fresh APK lookup, and apps with no match get an error tip.
        /// </summary>
        private void AppDataListViewModel_LoadAppCompleteEvent()
        {
            //App对App完成全部的Apk匹配工作
            if (_transferParameter.STDeiveType == SourceToTargerType.IOSToAndroid)
            {
                FunctionInvoke.InvokeByThread(() =>
                {
                    // Counted with Interlocked because the lookup tasks run concurrently and may
                    // all increment it.
                    int errorCount = 0; //Cann't find android apk
                    if (AppDataList.Count > 0)
                    {
                        #region 2016-05-31 调优

                        // Results of earlier lookups held by the timing cache. It may be null or
                        // empty, in which case every app goes to the network.
                        var Appbuff = CacheThread<Dictionary<string, AppItemModel>>.instance().DictionaryData;
                        Dictionary<string, AppItemModel> ApplistDic = new Dictionary<string, AppItemModel>();
                        // Coordinates the per-app tasks, and WaitAllFinish below blocks until they
                        // are done. The capacity argument is sized to the number of listed apps.
                        SemaphoreTool semaphore = new SemaphoreTool(AppDataList.Count, 4);

                        foreach (var item in AppDataList)
                        {
                            // A cancel stops any further tasks from being scheduled. Apps not yet
                            // scheduled keep their unmatched state.
                            if (iscancel)
                            {
                                semaphore.SkipThread();
                                break;
                            }
                            semaphore.InvokeByTask((data) =>
                            {
                                // The task receives the current item as its state object, so j and
                                // item refer to the same model.
                                AppItemModel j = (AppItemModel)data;
                                //判断是否有缓存数据
                                if (Appbuff != null && Appbuff.Count > 0)
                                {
                                    string AppKey = FileTool.GetStringMD5(item.AppName + item.IOSVersion);
                                    // On a cache hit, every display and download field is copied
                                    // from the cached model and the network lookup is skipped.
                                    if (Appbuff.ContainsKey(AppKey))
                                    {
                                        j.ErrorTips = "";
                                        j.BundleID = Appbuff[AppKey].BundleID;
                                        j.AppName = Appbuff[AppKey].AppName;
                                        j.AppSize = Appbuff[AppKey].AppSize;
                                        j.AppSizeString = Appbuff[AppKey].AppSizeString;
                                        j.Version = Appbuff[AppKey].Version;
                                        j.IcoUrl = Appbuff[AppKey].IcoUrl;
                                        j.ErrorTips = Appbuff[AppKey].ErrorTips;
                                        j.DownLoadUrl = Appbuff[AppKey].DownLoadUrl;
                                        j.IsApk = Appbuff[AppKey].IsApk;
                                        j.APKLoadColor = Appbuff[AppKey].APKLoadColor;
                                        j.IsCheckAble = Appbuff[AppKey].IsCheckAble;
                                        j.IcoSource = Appbuff[AppKey].IcoSource;
                                        return;
                                    }
                                }

                                //开始网络搜索
                                var appinfo = _iFindAPK.GetAndroidAPK(j.AppName);
                                // An empty lookup result means no APK was found. The else branch
                                // counts it as an error and sets the no-Android-version tip.
                                if (!string.IsNullOrEmpty(appinfo))
                                {
                                    // JSON that deserializes to null is treated the same as a
                                    // missing APK.
                                    var apk = JsonConvert.DeserializeObject<ApkInfoModel>(appinfo);
                                    if (apk == null)
                                    {
                                        System.Threading.Interlocked.Add(ref errorCount, 1);
                                        j.ErrorTips = GetResourceValue("T_AppList_NoAndroidVersion");
                                        return;
                                    }
                                    var client = new HttpReqNetClientExtend();
                                    // The icon bytes are fetched here on the worker thread. Only
                                    // turning them into an image is moved to the UI thread below.
                                    var iconbyte = client.RequestHttpByteData(apk.icon, 3000, "GET", "");
                                    j.ErrorTips = "";
                                    j.IcoUrl = apk.icon;
                                  
                                        // The bitmap is created on the main thread because a WPF
                                        // image source belongs to the thread that creates it
                                        // unless it is frozen, and the UI binds IcoSource.
                                        FunctionInvoke.InvokeByMainThread(() =>
                                        {
                                            j.IcoSource = ImageHelper.GetBitMapSource(iconbyte);
                                        });
                                    // A matched APK makes the row selectable and marks it as an
                                    // APK with a transparent load colour.
                                    j.IsCheckAble = true;
                                    // Quote characters are removed from the version and the
                                    // package name before they are stored.
                                    j.Version = apk.Version.Replace("'", "");
                                    j.BundleID = apk.packagename.Replace("'", "");
                                    j.AppName = item.AppName;
                                    j.DownLoadUrl = apk.url_download;
                                    // Parentheses are removed from the size text. For example,
                                    // "(12.3 MB)" becomes "12.3 MB".
                                    j.AppSizeString = apk.filesize.Replace("(", "").Replace(")", "");
                                    j.IsApk = true;
                                    j.APKLoadColor = Brushes.Transparent;
                                    // Only fresh network hits are added for caching. ApplistDic is
                                    // a plain Dictionary written from the concurrent tasks, so each
                                    // write holds its lock.
                                    lock (ApplistDic)
                                    {
                                        ApplistDic[FileTool.GetStringMD5(j.AppName + j.IOSVersion)] = j;
                                    }
                                }
                                else
                                {
                                    System.Threading.Interlocked.Add(ref errorCount, 1);
                                    j.ErrorTips = GetResourceValue("T_AppList_NoAndroidVersion");
                                }

                            }, item);
                        }

                        // Blocks until every lookup task has ended, so the counts below see the
                        // final IsCheckAble and IsSelect values.
                        semaphore.WaitAllFinish();
                        // The summary shows the number of selected apps against the number of
                        // selectable ones, which is those with a matched APK.
                        TotalItems = GetSelectAppCountDescription(AppDataList.Count(j => j.IsSelect), AppDataList.Count(j => j.IsCheckAble));
                        SelectionAllVisibility = Visibility.Visible;
                        #region timing cache
                        // Hands the new hits to the timing cache for later loads. Cache hits from
                        // this run are not in ApplistDic.
                        CacheThread<Dictionary<string, AppItemModel>>.instance().CreateCacheThread(ApplistDic, true, 150000d);
                        #endregion
                        #endregion Appcache
                    }
                    // Logs how many apps had no Android APK. The count is 0 when the list was
                    // empty.
                    Trace.TraceWarning(string.Format("Cann't Find {0}  Android APK", errorCount));
                });
            }

         

        }
        /// <summary>
        /// After the base class toggles the item, the Next button is enabled only if at least one
        /// app is still selected.
        /// </summary>
        public override void OnItemClickCommand(AppItemModel appmodel)
        {
            base.OnItemClickCommand(appmodel);
            if (AppDataList.Count(j => j.IsSelect) > 0)
                NextisEnable = true;
            else
                NextisEnable = false;

        }

        /// <summary>
        /// Same rule as a single click: select-all or clear-all recomputes whether Next can be
        /// used.
        /// </summary>
        protected override void SelectAllChanged()
        {
            base.SelectAllChanged();
            if (AppDataList.Count(j => j.IsSelect) > 0)
                NextisEnable = true;
            else
                NextisEnable = false;
        }



        /// <summary>
        /// Stops the app extractor process before returning to the transfer home page.
        /// </summary>
        public override void OnHome()
        {
            base.OnHome();
            ProcessUtil.KillAppExtractor();
            ToNextPage("Main_Transfer_Home", null);
        }

        /// <summary>
        /// Reads TransferParameter from the navigation parameters and copies its device IDs, name
        /// and types into base properties. It sets both AppChecked and AppDataChecked to true
        /// before InitionPanel runs.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            CommonInfo.GetInstance().ScreenName = "Transfer to Phone -> App Select";
            base.OnNavigatedTo(navigationContext);
            IsChecking = false;
            // Every later step reads this object, so the handlers, Next and OnLoaded depend on
            // this method having run.
            _transferParameter = NavigationParameters.GetValue<TransferParameter>("TransferParameter");
            AppChecked = true;
            AppDataChecked = true;
            DeviceID = _transferParameter.SourceDeviceID;
            TargetDeviceID = _transferParameter.TargetDeviceID;
            DeviceName = _transferParameter.TargetDeviceName;
            targetDeviceType = _transferParameter.TargetType;
            sourceDeviceType = _transferParameter.SourceType;
            InitionPanel();
        }

        public override void OnBack()
        {
            base.OnBack();
            ProcessUtil.KillAppExtractor();
        }

        /// <summary>
        /// Blanks whichever of the source or target IDs matches the disconnected device. The source
        /// is checked first, and an unmatched ID changes nothing.
        /// </summary>
        protected override void DeviceDisconnect(string devicePtr)
        {
            if (_transferParameter.SourceDeviceID == devicePtr)
                _transferParameter.SourceDeviceID = "";
            else if (_transferParameter.TargetDeviceID == devicePtr)
                _transferParameter.TargetDeviceID = "";
        }

        /// <summary>
        /// Hides the verify button and forces DataType to App for any transfer other than
        /// iOS-to-iOS. For iOS-to-iOS, AppChecked and AppDataChecked are both true after
        /// OnNavigatedTo, so DataType becomes All.
        /// </summary>
        private void InitionPanel()
        {
            if (_transferParameter.STDeiveType != SourceToTargerType.IOSToIOS)
            {
                VertifyButtonVisibility = Visibility.Collapsed; 
            }



            // The title resource is a format string that takes the target device name.
            Title = string.Format(GetResourceValue("AT_Connect_Title"), _transferParameter.TargetDeviceName);
            if (_transferParameter.STDeiveType != SourceToTargerType.IOSToIOS)
            {
                DataType = AppDataType.App;
            }
            else
            {
                if (AppChecked && AppDataChecked)
                    DataType = AppDataType.All;
                else if (AppChecked)
                    DataType = AppDataType.App;
                else
                    DataType = AppDataType.AppData;
            }
        }

        /// <summary>
        /// Validates the selection, fills AppPackageList or APKList according to the transfer
        /// direction, and then compares the chosen apps with those already on the target on a
        /// background thread. Dialogs may remove entries before GoTonextPage navigates.
        /// </summary>
        private void Next()
        {

            //Analytincs
            bool containsWhatsApp = AppDataList.ToList().Any(j => j.IsSelect && (string.Compare("net.whatsapp.whatsapp", j.BundleID.ToLower()) == 0 ||
                                                               string.Compare("com.whatsapp", j.BundleID.ToLower()) == 0 ||
                                                               string.Compare("com.fwhatsapp", j.BundleID.ToLower()) == 0));

            // The free edition counts as community. A transfer is cross-platform when the source
            // and target device types differ.
            bool iscommunity = SoftwareInfo.VersionKind == AppTrans.Interactive.Enums.AppMainInfo.VersionKinds.Free;
            bool iaCross = _transferParameter.SourceDeviceType != _transferParameter.TargetDeviceType;
            if (containsWhatsApp)
            {
                // If one of the three listed bundle IDs is selected, the free-count check runs
                // unless this is the free edition on a same-platform transfer. For example, Free
                // with iOS to iOS skips it, while Free with iOS to Android checks it.
                if (iscommunity == false || iaCross == true)
                {
                    //判断免费次数
                    if (!CheckIsHasAvailableCount(_transferParameter.TargetNumber, true, Theme.Default.Enum.HarassFreeType.WhatSAPP))
                    {
                        IsChecking = false;
                        return;
                    }
                    _transferParameter.IsLimit = true;
                }
            }
            else
            {
                // Without those bundle IDs, only cross-platform transfers consume an AppTransfer
                // count. A failed check leaves the page without changing the lists.
                if (iaCross == true)
                {
                    if (!CheckIsHasAvailableCount(_transferParameter.TargetNumber, true, Theme.Default.Enum.HarassFreeType.AppTransfer))
                    {
                        IsChecking = false;
                        return;
                    }
                    _transferParameter.IsLimit = true;
                }

            }
            // The analytics label is "App_AppData" for All and the enum name otherwise, for
            // example "App".
            string contentstr = (DataType == AppDataType.All) ? "App_AppData" : DataType.ToString();

            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Transfer_to_Phone, EventAction.ATTP_Click_apps_page_transfer_now_button,
                                 string.Format("Type: {0} ,Apps: {1}", contentstr, AppDataList.Count(j => j.IsSelect)));

            Trace.TraceInformation(string.Format("Select {0} App(s) To Transfer", AppDataList.Count(j => j.IsSelect)));





            IsChecking = false;

            // Both lists are rebuilt from scratch on each Next, so a repeated click does not add
            // duplicates.
            _transferParameter.AppPackageList.Clear();
            _transferParameter.APKList.Clear();

            //检查当前恢复是否存在问题
            _transferParameter.DataType = DataType;
            // DataType must be stored on the parameter before this call, because the check reads
            // it there.
            if (!CheckiOSRestoreCanContinue()) return;

            if (_transferParameter.STDeiveType == SourceToTargerType.IOSToIOS && !CheckDataType()) return;


            if (_transferParameter.STDeiveType == SourceToTargerType.IOSToIOS)
            {
                AppDataList.ToList().ForEach(j =>
                {
                    PackageModel move = new PackageModel
                    {
                        IndentifyName = j.BundleID,
                        isTargetExist = false,
                        PackageName = j.AppName,
                        Version = j.Version
                    };
                    // For App and All, only selected apps that have passed verification are
                    // queued. For AppData, every selected app is queued whether or not it is
                    // verified.
                    switch (_transferParameter.DataType)
                    {
                        case AppDataType.App:
                        case AppDataType.All:
                            //只处理存在于苹果商店的数据 
                            if (j.IsVertify && j.IsSelect)
                            {
                                _transferParameter.AppPackageList.Add(move);
                            }
                            break;
                        case AppDataType.AppData:
                            if (j.IsSelect)
                            {
                                _transferParameter.AppPackageList.Add(move);
                            }
                            break;
                    }
                });
            }
            else if (_transferParameter.STDeiveType == SourceToTargerType.AndroidToIOS)
            {
                // Android-to-iOS queues selected apps with their size. No version or target flag
                // is set here.
                AppDataList.ToList().ForEach(j =>
                {
                    if (j.IsSelect)
                    {
                        _transferParameter.AppPackageList.Add(new PackageModel
                        {
                            IndentifyName = j.BundleID,
                            PackageName = j.AppName,
                            PackageSize = j.AppSize
                        });
                    }
                });            
            }
            else if (_transferParameter.STDeiveType == SourceToTargerType.IOSToAndroid)//App
            {
                // iOS-to-Android queues download entries. DownloadUrl comes from the APK match
                // made after loading.
                AppDataList.ToList().ForEach(j =>
                {
                    if (j.IsSelect)
                    {
                        _transferParameter.APKList.Add(new AppDownloadModel
                        {
                            bundleID = j.BundleID,
                            AppDisPlayName = j.AppName,
                            PackageName = j.AppName,
                            DisplayName = j.AppName,
                            PackageSize = j.AppSize,
                            DownloadUrl = j.DownLoadUrl
                        });
                    }
                });
            }

            if (_transferParameter.STDeiveType == SourceToTargerType.IOSToIOS)
            {
                //token
                if (AppDataList.ToList().Count(p => p.IsSelect) != _transferParameter.AppPackageList.Count())
                {
                    SelectedAppList = AppDataList.ToList().FindAll(p => p.IsSelect);
                    if (!VerifySelectExecute())
                        return;
                    // This pass adds the newly verified packages. Packages already added in the
                    // first pass are not added again.
                    AppDataList.ToList().ForEach(j =>
                    {
                        PackageModel move = new PackageModel
                        {
                            IndentifyName = j.BundleID,
                            isTargetExist = false,
                            PackageName = j.AppName,
                            Version = j.Version
                        };
                        // The Any check on the bundle ID keeps apps queued in the first pass from
                        // being added twice.
                        if (j.IsVertify && j.IsSelect && !_transferParameter.AppPackageList.Any(p => p.IndentifyName == j.BundleID))
                            _transferParameter.AppPackageList.Add(move);
                    });

                }
            }
            else if (_transferParameter.STDeiveType == SourceToTargerType.AndroidToAndroid)
            {
                // Android-to-Android queues each selected app with IsTargetExist false. The target
                // comparison below may set it to true.
                AppDataList.ToList().ForEach(j =>
                {
                    AppDownloadModel move = new AppDownloadModel
                    {
                        bundleID = j.BundleID,
                        IsTargetExist = false,
                        DisplayName = j.AppName,
                        Version = j.Version
                    };
                    if (j.IsSelect)
                        _transferParameter.APKList.Add(move);
                });

            }
            // The target query and version comparison run off the UI thread. Dialogs and
            // navigation are marshalled back to the main thread.
            FunctionInvoke.InvokeByThread(() =>
            {
                List<CompareApplModel> compateApp = new List<CompareApplModel>();
                List<AppItemModel> invalidDataList = new List<AppItemModel>();
                //寻找已经存在的App，提示是否需要覆盖
                if (_transferParameter.TargetType == TransferDataType.iOS)
                {
                    // Connects to the target iPhone and reads its installed apps. IsChecking stays
                    // true while this runs.
                    AppManager App = new AppManager(ServiceLocator.Current.GetInstance<calriVio.Service.MobileDeviceMonitor.IAppleDeviceMonitor>()
                       .GetPhone(TargetDeviceID));
                    this.IsChecking = true;
                    var res = App.GetAppInfos();
                    _transferParameter.AppPackageList.ForEach(j =>
                    {
                        //获取已经被卸载的App 
                        if (!res.Select(q => q.AppKey).ToList().Contains(j.IndentifyName))
                        {
                            invalidDataList.Add(AppDataList.First(m => m.BundleID == j.IndentifyName));
                        }
                        foreach (ApplicationEntry i in res)
                        {
                            string version = "";
                            if (i.AppKey == j.IndentifyName)
                            {
                                // The target version is ShortVersion when it parses as a Version,
                                // and Version otherwise. For example, "2.21.5" is used as is,
                                // while "2.21 beta" falls back to Version. An empty ShortVersion
                                // leaves version as "".
                                if (!string.IsNullOrEmpty(i.ShortVersion))
                                {
                                    Version ver = null;
                                    if (!Version.TryParse(i.ShortVersion, out ver))
                                    {
                                        version = i.Version;
                                    }
                                    else
                                    {
                                        version = i.ShortVersion;
                                        if (string.IsNullOrEmpty(i.Version))
                                        {
                                            // Fills an empty Version on the device entry with
                                            // "...". This does not change the version being
                                            // compared.
                                            i.Version = "...";
                                        }
                                    }
                                }

                                // If the source and target versions are equal, the app is flagged
                                // as already on the target. Any difference adds it to the
                                // comparison shown in the replace dialog.
                                if (AppDataList.First(j1 => j1.BundleID == j.IndentifyName).Version == version)
                                {
                                    j.isTargetExist = true;
                                }
                                else
                                {
                                    CompareApplModel model = new CompareApplModel();
                                    model.bounldID = i.AppKey;
                                    model.AppName = i.AppName;
                                    model.TargetVersion = version;
                                    model.SourceVersion = AppDataList.First(j1 => j1.BundleID == j.IndentifyName).Version;
                                    model.Icon = AppDataList.First(j1 => j1.BundleID == j.IndentifyName).IcoSource;
                                    compateApp.Add(model);
                                }
                            }
                        }
                    });
                }
                else if (_transferParameter.TargetType == TransferDataType.Android)
                {
                    this.IsChecking = true;
                    var Androidapplist = _queryApp.GetDeviceAppList(TargetDeviceID, true);
                    _transferParameter.APKList.ForEach(j =>
                    {
                        foreach (var item in Androidapplist)
                        {
                            string version = "";
                            if (item.BundleID == j.bundleID)
                            {
                                // For an Android target, DisplayVersion is used when it parses as
                                // a Version, and DisplayShortVersion otherwise. The
                                // exists-or-compare rule is the same as for iOS.
                                if (!string.IsNullOrEmpty(item.DisplayVersion))
                                {
                                    Version versiontest = new Version();
                                    if (Version.TryParse(item.DisplayVersion, out versiontest))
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
                                }

                                if (AppDataList.First(i => i.BundleID == item.BundleID).Version == version)
                                {
                                    j.IsTargetExist = true;
                                }
                                else
                                {
                                    CompareApplModel model = new CompareApplModel();
                                    model.bounldID = item.BundleID;
                                    model.AppName = item.DisplayName;
                                    model.TargetVersion = version;
                                    model.SourceVersion = AppDataList.First(i => i.BundleID == j.bundleID).Version; ;
                                    model.Icon = AppDataList.First(i => i.BundleID == j.bundleID).IcoSource;
                                    compateApp.Add(model);
                                }
                            }
                        }
                    });
                }

                // For App and All, any version differences are shown in a replace dialog.
                // Navigation happens only when there are no differences or the user confirms with
                // OK. Any other result leaves the user on the page.
                if (_transferParameter.DataType != AppDataType.AppData)
                {
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        IsChecking = false;
                        if (compateApp.Count > 0)
                        {
                            
                            DialogParameters para = new DialogParameters();
                            para.Add(ConfirmationWindowTextType.Title, DeviceName);
                            para.Add(ConfirmationWindowTextType.Descrption, compateApp);

                            DialogService.ShowDialog(PopupWindowType.CompareApp, para, result =>
                            {
                                if (result.Result == ButtonResult.OK)
                                {
                                    result.Parameters.GetValue<List<CompareApplModel>>(
                                      PopupWindowParameter._popupWindowResult).ForEach(s =>
                                      {
                                          // Apps the user chose not to replace are removed from
                                          // whichever list is non-empty before navigating.
                                          if (!s.IsReplace)
                                          {
                                              if (_transferParameter.AppPackageList.Count > 0)
                                              {
                                                  var r = _transferParameter.AppPackageList.First(j => j.IndentifyName == s.bounldID);
                                                  _transferParameter.AppPackageList.Remove(r);
                                              }
                                              if (_transferParameter.APKList.Count > 0)
                                              {
                                                  var t = _transferParameter.APKList.First(j => j.bundleID == s.bounldID);
                                                  _transferParameter.APKList.Remove(t);
                                              }
                                          }
                                      });
                                    GoTonextPage();
                                }
                            });
                        }
                        else
                        {
                            GoTonextPage();
                        }

                    });
                    return;
                }
                else if (_transferParameter.DataType == AppDataType.AppData)
                {
                    // For AppData, apps missing from the target are removed from the lists and
                    // listed in a dialog, and the transfer then continues with the rest.
                    if (invalidDataList.Count > 0)
                    {
                        IsChecking = false;

                        invalidDataList.ForEach(s =>
                        {
                            if (_transferParameter.AppPackageList.Count > 0)
                            {
                                var r = _transferParameter.AppPackageList.First(j => j.IndentifyName == s.BundleID);
                                _transferParameter.AppPackageList.Remove(r);
                            }
                            if (_transferParameter.APKList.Count > 0)
                            {
                                var t = _transferParameter.APKList.First(j => j.PackageName == s.BundleID);
                                _transferParameter.APKList.Remove(t);
                            }
                        });

                        FunctionInvoke.InvokeByMainThread(() =>
                        {
                            DialogParameters para = new DialogParameters();
                            para.Add(ConfirmationWindowTextType.Title, string.Format(GetResourceValue("device_not_install_alert_title"), _transferParameter.TargetDeviceName, _transferParameter.TargetDeviceType.ToString()));
                            para.Add(ConfirmationWindowTextType.Descrption, string.Format(GetResourceValue("device_not_install_alert_subtitle2"), GetResourceValue("Reason_Transfer")));
                            para.Add(ConfirmationWindowTextType.DataList, invalidDataList);
                            DialogService.ShowDialog(PopupWindowType.InvalidData, para, null);
                        });
                    }
                    GoTonextPage();
                }
            });
        }

        private void RemoveNoNeedTransferApp()
        {

        }

        /// <summary>
        /// Navigation is skipped when both lists are empty, for example when every app was
        /// excluded, so the user stays on this page.
        /// </summary>
        private void GoTonextPage()
        {
            if (_transferParameter.AppPackageList.Count == 0 && _transferParameter.APKList.Count == 0)
            {
                return;
            }
            FunctionInvoke.InvokeByMainThread(() =>
            {
                // Carries the page's OtherAppleID into the parameter and stops the extractor, then
                // opens the transferring page with the parameter.
                _transferParameter.otherAppleID = OtherAppleID;
                ProcessUtil.KillAppExtractor();
                ToNextPage("TransferToPhone_TransAppTransfering", new NavigationParameters
                {
                   { "TransferParameter", _transferParameter },
                }, true);
            });
        }

        /// <summary>
        /// Returns true at once for App transfers. For an iOS target, it blocks the transfer and
        /// shows the close dialog when the find-my-iPhone setting is on. Otherwise an encrypted iOS
        /// source must have its backup password entered.
        /// </summary>
        private bool CheckiOSRestoreCanContinue()
        {
            bool res = true;
            if (_transferParameter.DataType == AppDataType.App || _transferParameter.DataType == AppDataType.App)
                return true;
            if (_transferParameter.TargetType == TransferDataType.iOS)
            {
                if (IsOpenFindMyiPhone(TargetDeviceID))
                {
                    AddDialogWindowParameter(PopupWindowParameter._deviceIdentity, TargetDeviceID);
                    OpenDialogWindow(PopupWindowType.ClosseFindMyiPhone);
                    return false;
                }
                return true;
            }

            // A source device missing from the device list gives null here, so no password is
            // asked for.
            if(_transferParameter.SourceType == TransferDataType.iOS)
            {
                // A source device no longer in the device list is not checked for encryption.
                if (GetDeviceInfoAll().Where(j => j.DeviceId == _transferParameter.SourceDeviceID).FirstOrDefault()?.IsDeviceEncrpyted == true)
                {
                    res = EncrytBackupPassWord(_transferParameter.SourceDeviceID, _transferParameter.SourceDeviceName);                   
                }
            }
            else
            {
                res = true;
            }
            if (!res)
                return false;

            // When the target is a device, the method has already returned above, so this branch
            // always sets res to true. It is only reached after the source password result passed.
            if (_transferParameter.TargetType == TransferDataType.iOS)
            {
                if (AppDataList.Count(J => J.BundleID == "net.whatsapp.WhatsApp") > 0 && GetDeviceInfoAll().Where(j => j.DeviceId == TargetDeviceID).FirstOrDefault().IsDeviceEncrpyted)
                {
                    res = EncrytBackupPassWord(TargetDeviceID, _transferParameter.TargetDeviceName);
                }
            }
            else
            {
                res = true;
            }
        
        
            return res;
        }
        
        /// <summary>
        /// Shows the encrypted-backup password dialog for the given device. The result is true only
        /// when the dialog returns a non-empty list.
        /// </summary>
        private bool EncrytBackupPassWord(string DeviceID, string CheckDeviceName)
        {

            bool ret = false;
            List<string> LoginResult = new List<string>();
            DialogParameters para = new DialogParameters();
            para.Add(ConfirmationWindowTextType.Title, CheckDeviceName);
            para.Add(ConfirmationWindowTextType.Descrption, DeviceID);

            para.Add(PopupWindowParameter._backupUnlock, ApplicationTool.GetAppDataTempPath());
            DialogService.ShowDialog(PopupWindowType.EncrytedIOSbackupPassword, para, result =>
            {
                LoginResult = result.Parameters.GetValue<List<string>>(PopupWindowParameter._popupWindowResult);
                if (LoginResult == null || LoginResult?.Count() == 0)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }

            });
            // ret changes only inside the dialog callback, so the value returned is the dialog's
            // result only if that callback has already run when ShowDialog returns, as it does for
            // a modal dialog.
            return ret;
        }

        /// <summary>
        /// Clears both transfer lists when the view loads. OnNavigatedTo must have set
        /// _transferParameter before this runs.
        /// </summary>
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            base.OnLoaded(routedEventArgs);
            _transferParameter.APKList.Clear();
            _transferParameter.AppPackageList.Clear();
        }

    }
}
