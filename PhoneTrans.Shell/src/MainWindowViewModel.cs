/*
 * Runs the main window: it builds the list of tool modules from the module catalog, switches the
 * main region between them, and reacts to device connection events raised by DeviceManager. Module
 * selection arrives either from a module's own select command or from
 * ModularSelectChangePubSubEvent; both paths end in a RequestNavigate on "Main", the region the
 * modules' pages navigate in too. Device
 * events are turned into dialogs or into DeviceConnectMsg publications for the modules. Menu
 * actions, the account button, update and activation checks open dialogs through the base class's
 * AddDialogWindowParameter / OpenDialogWindow pair, where parameters must be added before the
 * window they belong to is opened. A window message hook receives status strings from an external
 * download tool and restarts device monitoring when that tool closes.
 */
using calriVio.Account.UserCenter.Account;
using GoogleTracing = calriVio.Analysis.GoogleTracing;
using calriVio.DeviceConnectionManage;
using calriVio.DeviceConnectionManage.Enum;
using calriVio.DeviceInfrastructure.Enums;
using calriVio.MsgModel;
using calriVio.MsgModel.Models;
using calriVio.Service.MobileDeviceMonitor;
using TransficationPubEvent = AppTrans.Interactive.EventMessage.TransficationPubEvent;
using TransficationProgressInfo = AppTrans.Interactive.EventMessage.Models.TransficationProgressInfo;
using calriVio.Utilities.Config;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.Photo;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base;
using PhoneTrans.Module.Base.Enums;
using PhoneTrans.Module.Base.Utilities;
using PhoneTrans.Shell.Models.Update;
using PhoneTrans.Shell.Utilities;
using PhoneTrans.Shell.Utilities.Update;
using PhoneTrans.Shell.Utilities.UpdateConfig;
using PhoneTrans.Shell.ViewModels.Window;
using Prism.Commands;
using Prism.Events;
using Prism.Modularity;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace PhoneTrans.Shell
{
    public class MainWindowViewModel : ViewModelBase
    {
        #region 变量集

        #region param
        /// <summary>
        /// Read by the closing handler: when true, closing the window first opens the feedback
        /// window with NeedLog 0. OnAnimationTick sets it to false.
        /// </summary>
        private bool _needAutoFeedBack = false;
        #endregion


        /// <summary>
        /// One entry per catalog module whose name contains '&amp;'. The view binds to it, and
        /// IsChecked marks the module currently shown. Several handlers call First(i =&gt;
        /// i.IsChecked), so they rely on one entry being checked once OnLoaded has run.
        /// </summary>
        public ObservableCollection<ModularViewModel> ModularList { get; } = new ObservableCollection<ModularViewModel>();
        #endregion

        #region 变量
        /// <summary>
        /// Passed to the account window as AccountInfo_CanSignOut, so sign-out is offered only
        /// while language switching is enabled. It is driven by EnabledChangeLanguagePubSubEvent.
        /// </summary>
        private bool _isEnabledChangeLanguage = true;
        /// <summary>
        /// Starts true and is kept as the inverse of the registration state by CheckActivate, the
        /// activation-finished event and cancelling activation.
        /// </summary>
        private bool _isShowActivate = true;
        #endregion

        /// <summary>
        /// Event subscriptions come first, so handlers exist before any module is created. All of
        /// them except the feedback event are delivered on the UI thread; the feedback event runs
        /// on the publisher's thread.
        /// </summary>
        public MainWindowViewModel(IModuleCatalog moduleCatalog, IRegionManager regionManager)
        {
            EventAggregator.GetEvent<ModularSelectChangePubSubEvent>().Subscribe(OnModularSelectChangeRegister, ThreadOption.UIThread);
            EventAggregator.GetEvent<ModuleNotOptionalStatePubSubEvent>().Subscribe(OnModuleNotOptionalState, ThreadOption.UIThread);
            EventAggregator.GetEvent<DownloadHeaderCompletedEvent>().Subscribe(OnDownloadHeaderCompleted, ThreadOption.UIThread);
            EventAggregator.GetEvent<TransficationPubEvent>().Subscribe(OnTransficationChangeEvent, ThreadOption.UIThread);
            EventAggregator.GetEvent<EnabledChangeLanguagePubSubEvent>().Subscribe(OnEnabledChangeLanguage, ThreadOption.UIThread);
            EventAggregator.GetEvent<OpenFeedBackPubSubEvent>().Subscribe(OnFeedBackCommand);
            // The tool modules ask whether this copy is registered before a job that needs the
            // licence; the answer is the program's licence (RegisterTool), given on their thread.
            EventAggregator.GetEvent<AppTrans.Interactive.EventMessage.CheckRegistedPubSubEvent>().Subscribe(ask => ask(() => RegisterTool.Instance.IsRegisted), ThreadOption.PublisherThread);

            // The catalog must be initialized before Modules is read, otherwise the list below
            // would be built from an empty or incomplete catalog.
            moduleCatalog.Initialize();

            // Module names are '&'-separated, read as name&iconPath&regionName&...; the sort key
            // is the last segment, compared as a string. For example,
            // "Copy&Images/copy.png&PhoneToPhone_Main&1" sorts by "1" and yields name "Copy",
            // region "PhoneToPhone_Main" and an icon under the theme assembly's component path.
            var moduleList = moduleCatalog.Modules.OrderBy(i => i.ModuleName.Split('&').Last());
            foreach (var moduleInfo in moduleList)
            {
                // A module name without '&' is loaded but never shown in the module list.
                if (moduleInfo.ModuleName.Split('&').Length == 1)
                    continue;

                ModularList.Add(new ModularViewModel()
                {
                    ModularRegionName = moduleInfo.ModuleName.Split('&')[2],
                    ModularName = moduleInfo.ModuleName.Split('&').FirstOrDefault(),
                    ModularSelectCommand = new DelegateCommand<ModularViewModel>(OnModularSelectRegister),
                    Icon = new BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component" + moduleInfo.ModuleName.Split('&')[1] + ".png"))
                });
            }
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);
            PopupItemsCommand = new DelegateCommand<object>(ExecuteFunc);
            ItemsClickCommand = new DelegateCommand<object>(ItemsClick);
            FeedBackCommand = new DelegateCommand(OnFeedBackCommand);
            ActiveButtonCommand = new DelegateCommand(OnActiveButtonCommand);
            BuyButtonCommand = new DelegateCommand(OnBuyButtonCommand);
            UserCenterCommand = new DelegateCommand<object>(OnUserCenterCommand);
            WindowsClosingCommand = new DelegateCommand<CancelEventArgs>(OnWindowsClosingCommand);

            // Passing null fills the account avatar from the current account state at startup,
            // before any downloaded head image has arrived.
            OnDownloadHeaderCompleted(null);

            // The activation-finished handler is attached from a task, so the constructor does not
            // wait for the RegisterTool instance to be reached. Any activation result raised
            // before the handler is attached is not seen here.
            FunctionInvoke.InvokeByTaskFactory(() =>
            {
                RegisterTool.Instance.ActivateFinishedEvent += Instance_ActivateFinishedEvent;
            }, 0, TaskCreationOptions.None, null, null);
        }

        /// <summary>
        /// Mirrors transfer progress on the taskbar button. Waiting shows an indeterminate bar,
        /// completion clears it, and otherwise the value is shown against the maximum (for example,
        /// 30 of 120 shows a quarter-full bar).
        /// </summary>
        private void OnTransficationChangeEvent(TransficationProgressInfo obj)
        {
            if (obj.IsWaiting)
            {
                TaskbarManager.SetProgressState(TaskbarProgressBarState.Indeterminate);
            }
            else
            {
                if (obj.Completed)
                {
                    TaskbarManager.SetProgressState(TaskbarProgressBarState.NoProgress);
                }
                else
                {
                    TaskbarManager.SetProgressValue(obj.ProgressValue, obj.MaximumValue);
                }
            }
        }

        public bool IsEnabledChangeLanguage
        {
            get { return _isEnabledChangeLanguage; }
            set { SetProperty(ref _isEnabledChangeLanguage, value); }
        }

        public bool IsShowActivate
        {
            get { return _isShowActivate; }
            set { SetProperty(ref _isShowActivate, value); }
        }

        private ImageSource userHead;
        public ImageSource UserHead
        {
            get { return userHead; }
            set { SetProperty(ref userHead, value); }
        }

        private bool isHasAccountHead;
        public bool IsHasAccountHead
        {
            get { return isHasAccountHead; }
            set { SetProperty(ref isHasAccountHead, value); }
        }

        private string headText;
        public string HeadText
        {
            get { return headText; }
            set { SetProperty(ref headText, value); }
        }

        /// <summary>
        /// With image bytes, those bytes become the avatar. With null, a signed-out user gets the
        /// activate image, and a signed-in user gets a text avatar instead: IsHasAccountHead
        /// becomes false and HeadText is the first nickname letter in upper case (nickname "alex"
        /// gives "A").
        /// </summary>
        private void OnDownloadHeaderCompleted(byte[] obj)
        {
            IsHasAccountHead = true;
            if (obj == null)
            {
                if (AccountManage.Instance.AccountInfo?.user == null)
                {
                    UserHead = GetImageSourceValue("IMG_Activate");
                }
                else
                {
                    IsHasAccountHead = false;
                    var nickname = AccountManage.Instance.AccountInfo.user.nickname;
                    HeadText = string.IsNullOrEmpty(nickname) ? "" : nickname.Substring(0, 1).ToUpper();
                }
            }
            else
            {
                UserHead = ImageHelper.GetBitMapSource(obj);
            }
        }

        private void OnEnabledChangeLanguage(bool obj)
        {
            IsEnabledChangeLanguage = obj;
        }

        /// <summary>
        /// A successful activation (true) hides the activate button; false shows it again.
        /// </summary>
        private void Instance_ActivateFinishedEvent(bool obj)
        {
            IsShowActivate = !obj;
        }

        /// <summary>
        /// Ignored while a login is in progress. The button's top-left screen point is passed along
        /// so the popup can be positioned next to it.
        /// </summary>
        private void OnUserCenterCommand(object btn)
        {
            if (AccountManage.Instance.IsLogining)
            {
                return;
            }
            var point = (btn as Button).PointToScreen(new Point(0, 0));
            AddDialogWindowParameter(PopupWindowParameter.AccountInfo_Point, point);
            // Without a signed-in user, the activation window opens; otherwise the account info
            // window opens. The analytics label records the login and registration state.
            if (AccountManage.Instance.AccountInfo?.user == null)
            {
                GoogleTracing.TracingUserAction.getInstence().CreateActionToAnayticsLibrary(GoogleTracing.CategoryEnum.User_Center, GoogleTracing.EventAction.User_Center_Not_Loggin, "By: Click; Status: Not Logged+" + (RegisterTool.Instance.IsRegisted ? "Activated" : "Inactivated"));
                this.OpenDialogWindow(PopupWindowType.ActiviteWindow);
            }
            else
            {
                GoogleTracing.TracingUserAction.getInstence().CreateActionToAnayticsLibrary(GoogleTracing.CategoryEnum.User_Center, GoogleTracing.EventAction.User_Center_Not_Loggin, "By: Click; Status: Logged+" + (RegisterTool.Instance.IsRegisted ? "Activated" : "Inactivated"));
                AddDialogWindowParameter(PopupWindowParameter.AccountInfo_CanSignOut, IsEnabledChangeLanguage);
                OpenDialogWindow(PopupWindowType.AccountInfo);
            }
        }

        #region 事件处理

        /// <summary>
        /// The close is not cancelled here. The optional feedback window opens first, then every
        /// device is disconnected and the cache path is cleared while the window closes.
        /// </summary>
        private void OnWindowsClosingCommand(CancelEventArgs obj)
        {

            if (_needAutoFeedBack)
            {
                OpenFeedBackWindow(0);
            }

            DeviceManager.Instance.DisConnectAllDevices();
            ApplicationTool.ClearCachePath();
        }

        /// <summary>
        /// Selects a module on request from other code, for example a redirect from another module.
        /// A null request is logged and ignored.
        /// </summary>
        private void OnModularSelectChangeRegister(RedirectInfo obj)
        {
            if (obj == null)
            {
                WriteWarning("parameter is null while selection modular changed");
                return;
            }
            var modularViewModel = ModularList.FirstOrDefault(i => i.ModularName == obj.SelectModularName);
            // RedirectInfo is set before the entry is checked and cleared right after, so it is
            // present only during this selection change. OnModularSelectRegister forwards whatever
            // RedirectInfo holds as a navigation parameter.
            modularViewModel.RedirectInfo = obj;
            modularViewModel.IsChecked = true;
            modularViewModel.IsEnable = true;
            // The newly checked module is always enabled. Every unchecked module follows
            // IsMenuModuleEnable, which lets a redirect lock the menu to the target module.
            foreach (var item in ModularList)
            {
                if (!item.IsChecked)
                {
                    item.IsEnable = obj.IsMenuModuleEnable;
                }
            }
            modularViewModel.RedirectInfo = null;
        }

        /// <summary>
        /// Opens the purchase limit window, tagged as coming from the menu through a click on buy.
        /// </summary>
        private void OnBuyButtonCommand()
        {
            AddDialogWindowParameter(PopupWindowParameter.Advertrise_Way, "Menu");
            AddDialogWindowParameter(PopupWindowParameter.Advertrise_Status, "");
            AddDialogWindowParameter(PopupWindowParameter.Advertrise_FromClickBuy, true);
            OpenDialogWindow(PopupWindowType.LimitWindow);
        }

        /// <summary>
        /// Pre-fills the activation window with the stored email and code, so an existing
        /// registration is shown for editing.
        /// </summary>
        private void OnActiveButtonCommand()
        {
            AddDialogWindowParameter(PopupWindowParameter.ActivateWindow_Email, RegisterTool.Instance.Email);
            AddDialogWindowParameter(PopupWindowParameter.ActivateWindow_Code, RegisterTool.Instance.Code);
            this.OpenDialogWindow(PopupWindowType.ActiviteWindow);
        }

        /// <summary>
        /// Opens the beta feedback window with language, version and the log folder names. needLog
        /// is forwarded unchanged: the closing path passes 0 and OnAnimationTick passes 1.
        /// </summary>
        private void OpenFeedBackWindow(int needLog)
        {
            AddDialogWindowParameter(PopupWindowParameter.currentLanguage, LanguageSwitchTool.Instance.GetCurrentCultureName());
            AddDialogWindowParameter(PopupWindowParameter.VersionGA, this.GetResourceValue("Product_Version_GA"));
            List<string> folderList = new List<string>();
            folderList.Add("ErrorLog");
            folderList.Add("InstallComponentLog");
            AddDialogWindowParameter(PopupWindowParameter.LogFolderList, folderList);
            AddDialogWindowParameter(PopupWindowParameter.NeedLog, needLog);
            OpenDialogWindow(PopupWindowType.FeedBackBeta);
        }

        /// <summary>
        /// Receives true while a module is busy, which disables every unchecked module so the user
        /// cannot switch away. False re-enables them; the checked module is never touched.
        /// </summary>
        private void OnModuleNotOptionalState(bool obj)
        {
            foreach (var item in ModularList)
            {
                if (!item.IsChecked)
                {
                    item.IsEnable = !obj;
                }
            }
        }

        /// <summary>
        /// Opens the full feedback window with the current module's region name as its catalog, the
        /// registration state as "Yes"/"No", language, version and log folders, and always asks for
        /// logs (NeedLog 1). First throws if no module is checked, so this relies on OnLoaded
        /// having checked one.
        /// </summary>
        private void OnFeedBackCommand()
        {
            string catalogName = "";
            catalogName = ModularList.First(i => i.IsChecked).ModularRegionName;
            System.Diagnostics.StackTrace frame = new System.Diagnostics.StackTrace();
            frame.GetFrames();
            AddDialogWindowParameter(PopupWindowParameter.Catelog, catalogName);
            var isReg = RegisterTool.Instance.IsRegisted ? "Yes" : "No";
            AddDialogWindowParameter(PopupWindowParameter.IsRegister, isReg);
            AddDialogWindowParameter(PopupWindowParameter.currentLanguage, LanguageSwitchTool.Instance.GetCurrentCultureName());
            AddDialogWindowParameter(PopupWindowParameter.VersionGA, this.GetResourceValue("Product_Version_GA"));

            List<string> folderList = new List<string>();
            folderList.Add("ErrorLog");
            folderList.Add("InstallComponentLog");
            AddDialogWindowParameter(PopupWindowParameter.LogFolderList, folderList);

            AddDialogWindowParameter(PopupWindowParameter.NeedLog, 1);

            OpenDialogWindow(PopupWindowType.FeedBack);
        }

        /// <summary>
        /// Dispatches menu items by their string key; a key not listed here does nothing. The
        /// current module's region name is read first and is used only by "ChoseUpgrade".
        /// </summary>
        private void ItemsClick(object obj)
        {
            string catalogName = "";
            catalogName = ModularList.First(i => i.IsChecked).ModularRegionName;
            switch ((string)obj)
            {
                case "Language":
                    DialogService.Show(PopupWindowType.SelectLanguage);
                    break;
                case "ChoseUpgrade":
                    IDialogParameters param = new DialogParameters();
                    param.Add(PopupWindowParameter.Catelog, catalogName);
                    param.Add(PopupWindowParameter.Advertrise_Way, "Menu");
                    param.Add(PopupWindowParameter.Advertrise_Status, "");
                    DialogService.Show(PopupWindowType.ChoosePlanBeta, param, null);
                    break;
                case "AboutWindow":
                    DialogService.Show(PopupWindowType.AboutWindow);
                    break;
                case "CheckUpdate":
                    DialogService.Show(PopupWindowType.CheckUpdate);
                    break;
                // Asks for confirmation with the current Windows user name placed into the prompt.
                // Only on OK is the registration cleared and the activate button shown again.
                case "CancelActivate":
                    {
                        var confirm = this.GetResourceValue("Menu_CancelActive_AlertTip").Format(Environment.UserName);
                        if (OpenConfirmationWindow(confirm, ConfirmationWindowButtonType.OKCancel))
                        {
                            RegisterTool.Instance.CleanRegist();
                            IsShowActivate = true;
                        }
                    }
                    break;
                // Closing the main window goes through the normal close path, so
                // WindowsClosingCommand still disconnects devices and clears the cache.
                case "Exist":
                    Application.Current.MainWindow.Close();
                    break;
                case "FAQ":
                    WebTool.OpenWebPage(GetResourceValue("URL_FAQ"));
                    break;
                case "Forum":
                    WebTool.OpenWebPage(GetResourceValue("URL_Forum"));
                    break;
                case "Online_Guide":
                    WebTool.OpenWebPage(GetResourceValue("URL_Guide"));
                    break;
                case "facebook":
                    WebTool.OpenWebPage(GetResourceValue("URL_SocialPlatform_FaceBook"));
                    break;
                case "twitter":
                    WebTool.OpenWebPage(GetResourceValue("URL_SocialPlatform_Twitter"));
                    break;
                case "youtube":
                    WebTool.OpenWebPage(GetResourceValue("URL_SocialPlatform_YouTube"));
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Toggles the context menu passed as the command parameter: a visible menu is closed, a
        /// hidden one is opened.
        /// </summary>
        private void ExecuteFunc(object obj)
        {
            if ((obj as ContextMenu).IsVisible)
            {
                (obj as ContextMenu).IsOpen = false;
            }
            else
            {
                (obj as ContextMenu).IsOpen = true;
            }
        }

        /// <summary>
        /// Runs once the window is loaded, which is required because StartMonitor and RegisterHook
        /// need the main window's native handle.
        /// </summary>
        private void OnLoaded(RoutedEventArgs obj)
        {
            URLManager.Instance.URL_Source = GoogleSubmitManager.urlArgument;
            StartMonitor(new WindowInteropHelper(Application.Current.MainWindow).Handle);
            // The tool modules find phones through the device monitors they resolve (calriVio.Service.MobileDeviceMonitor); those
            // start with the window too, off the UI thread.
            FunctionInvoke.InvokeByThread(() =>
            {
                CommonServiceLocator.ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().Init();
                CommonServiceLocator.ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>().Init();
            }, "DeviceMoniterThread");
            // The first listed module is marked checked and shown: its home page is the third part
            // of its name.
            var modular = ModularList.FirstOrDefault();
            if (modular != null)
                modular.IsChecked = true;
            RegionManager.RequestNavigate("Main", modular?.ModularRegionName);
            Trace.TraceInformation("---------------- StartupHomePage - " + modular?.ModularRegionName + " ----------------");

            // The update and activation checks both run on worker threads, so the window shows
            // before their results arrive.
            CheckUpdate();
            CheckActivate();
            //添加动态获取URL
            URLManager.Instance.RequestBuyUrlFromService();
            AutoUpdate.Instance.UpdateCommonSoftConfig();
        }

        private void CheckBetaTester()
        {
            var serial = ConfigTool.Instance.GetValueOfSecondNode<string>(CRootKey.Beta, CSecondNodeKey.SerialNumber);
            if (string.IsNullOrEmpty(ConfigTool.Instance.GetValueOfSecondNode<string>(CRootKey.Beta, CSecondNodeKey.Apply)) || !string.IsNullOrEmpty(serial))
            {
                DispatcherTimer countdown = new DispatcherTimer();
                countdown.Tag = string.IsNullOrEmpty(serial) ? 0 : 1;
                countdown.Tick += new EventHandler(OnAnimationTick);
                countdown.Interval = TimeSpan.FromMilliseconds(1000);
                countdown.Start();
            }
        }

        private void OnAnimationTick(object sender, EventArgs e)
        {
            var countdown = (sender as DispatcherTimer);
            countdown.Stop();
            if (countdown.Tag is int )
            {
                var value = (int)countdown.Tag;
                if (value == 1)
                {
                    _needAutoFeedBack = false;
                    OpenFeedBackWindow(1);
                    ConfigTool.Instance.SetValueOfSecondNode(calriVio.Utilities.Config.CRootKey.Beta, calriVio.Utilities.Config.CSecondNodeKey.SerialNumber, "");
                }
                else
                {
                    OpenDialogWindow(PopupWindowType.ApplyFeedBack);
                }
            }
        }

        /// <summary>
        /// Queries for a newer version on a worker thread. Only when an update exists are the
        /// result and the update dialog posted back to the main thread.
        /// </summary>
        private void CheckUpdate()
        {
            FunctionInvoke.InvokeByThread(() =>
            {
                var result = AutoUpdate.Instance.QuerySoftwareUpate(true);
                if (result.IsHasUpdate)
                {
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        this.AddDialogWindowParameter(PopupWindowParameter.CheckUpdate_Info, result);
                        this.OpenDialogWindow(PopupWindowType.CheckUpdate);
                    });
                }
            }, "CheckUpdate");
        }

        /// <summary>
        /// Verifies the stored registration code off the UI thread and updates the activate button.
        /// When unregistered and the account message is "expire", the user is offered an upgrade;
        /// accepting opens the limit window tagged "Expired".
        /// </summary>
        private void CheckActivate()
        {
            FunctionInvoke.InvokeByThread(() =>
            {
                RegisterTool.Instance.VerifyCode();
                this.IsShowActivate = !RegisterTool.Instance.IsRegisted;
                if (!RegisterTool.Instance.IsRegisted)
                {
                    if (AccountManage.Instance.AccountInfo?.message == "expire" && this.OpenConfirmationWindow(this.GetResourceValue("AccountLoginError_Expired"), ConfirmationWindowButtonType.Ok, "Button_Upgrade", "Button_Cancel"))
                    {
                        this.AddDialogWindowParameter(PopupWindowParameter.Advertrise_Way, "Expired");
                        this.AddDialogWindowParameter(PopupWindowParameter.Advertrise_Status, "");
                        this.OpenDialogWindow(PopupWindowType.LimitWindow);
                    }
                }
            }, "VerifyCode");
        }

        /// <summary>
        /// Target of every module entry's select command. A null model or a blank module name is
        /// ignored.
        /// </summary>
        private void OnModularSelectRegister(ModularViewModel model)
        {
            if (model == null)
            {
                return;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(model.ModularName))
                    return;

                // Only the four known region names send a tool-opened tracking event; any other
                // region navigates without one.
                switch (model.ModularRegionName)
                {
                    // Restore
                    case "RestoreToPhone_Main":
                        SetURLTracking(Module.Base.Enums.URLTrackingEnum.Tool_Restore_Open);
                        break;
                    // Copy to 
                    case "PhoneToPhone_Main":
                        SetURLTracking(Module.Base.Enums.URLTrackingEnum.Tool_CopyContent_Open);
                        break;
                    // Backup
                    case "PhoneBackup_Main":
                        SetURLTracking(Module.Base.Enums.URLTrackingEnum.Tool_Backup_Open);
                        break;
                    // App Transfer
                    case "AppToiPhone_Main":
                        SetURLTracking(Module.Base.Enums.URLTrackingEnum.Tool_Transfer_Open);
                        break;
                    default:
                        break;
                }
                // Each module switch re-enables language switching, since a newly opened module
                // starts idle.
                EventAggregator.GetEvent<EnabledChangeLanguagePubSubEvent>().Publish(true);

                // RedirectInfo is normally null and is non-null only while
                // OnModularSelectChangeRegister is selecting the module.
                NavigationParameters nps = new NavigationParameters();
                nps.Add("RedirectInfo", model.RedirectInfo);
                RegionManager.RequestNavigate("Main", model.ModularRegionName, nps);
                Trace.TraceInformation("---------------- Go to Module - " + model.ModularName + " ----------------");
            }
        }

        #region Hook  FeedBack
        /// <summary>
        /// Holds the exact delegate instance that was added, because RemoveHook must be given the
        /// same instance to detach it.
        /// </summary>
        private HwndSourceHook _hwndSourcehook;

        /// <summary>
        /// Hooks the main window's message loop and returns its handle as a decimal string.
        /// InstalliTunes passes that string to the download tool through its profile so the tool
        /// can send messages back to this window.
        /// </summary>
        public string RegisterHook()
        {
            IntPtr hwnd = new WindowInteropHelper(Application.Current.MainWindow).Handle;
            if (_hwndSourcehook != null)
                HwndSource.FromHwnd(hwnd).RemoveHook(_hwndSourcehook);
            _hwndSourcehook = new HwndSourceHook(WndProc);
            HwndSource.FromHwnd(hwnd).AddHook(_hwndSourcehook);
            Trace.TraceInformation("RegisterHook");
            return hwnd.ToString();
        }

        /// <summary>
        /// Reacts only to message 74, whose lParam is read as a CopyDataStruct. Its string is split
        /// on '-', with the first part as the action and the second as detail; for example,
        /// "DownloadTool_Install_Failed-reason" logs an install failure with "reason".
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == 74)
            {
                try
                {
                    CopyDataStruct cds = (CopyDataStruct)Marshal.PtrToStructure(lParam, typeof(CopyDataStruct));

                    if (_hwndSourcehook != null)
                    {
                        var typ = cds.lpData;
                        var parameter = typ.Split('-');
                        switch (parameter[0])
                        {
                            // When the download tool closes, the hook is removed and device
                            // monitoring is restarted, so connection setup runs again after a
                            // possible driver install.
                            case "DownloadTool_Close":
                                Trace.TraceInformation("Get send data to DownloadTool:" + typ);
                                UnRegisterHook();
                                StartMonitor(new WindowInteropHelper(Application.Current.MainWindow).Handle);
                                break;
                            case "DownloadTool_Start_Install":
                                Trace.TraceInformation("Get send data to DownloadTool:" + typ);
                                GoogleTracing.TracingUserAction.getInstence().CreateActionToAnayticsLibrary(GoogleTracing.CategoryEnum.App_Install, "Start Install", "");
                                break;
                            case "DownloadTool_Install_Successful":
                                Trace.TraceInformation("Get send data to DownloadTool:" + typ);
                                GoogleTracing.TracingUserAction.getInstence().CreateActionToAnayticsLibrary(GoogleTracing.CategoryEnum.App_Install, "Install Successful", "");
                                break;
                            case "DownloadTool_Install_Failed":
                                Trace.TraceInformation("Get send data to DownloadTool:" + typ);
                                GoogleTracing.TracingUserAction.getInstence().CreateActionToAnayticsLibrary(GoogleTracing.CategoryEnum.App_Install, "Install Failed", parameter[1]);
                                break;
                            case "DownloadTool_Install_Try_Again":
                                Trace.TraceInformation("Get send data to DownloadTool:" + typ);
                                GoogleTracing.TracingUserAction.getInstence().CreateActionToAnayticsLibrary(GoogleTracing.CategoryEnum.App_Install, "Install Try Again", "");
                                break;
                            default:
                                Trace.TraceInformation("Get send data to unknown window:" + typ);
                                break;
                        }
                    }
                    // The message is marked handled whether or not parsing succeeded, so it never
                    // reaches default processing.
                    handled = true;
                }
                catch (Exception ex)
                {
                    handled = true;
                    Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                }
            }
            return hwnd;
        }

        /// <summary>
        /// Builds the brand-specific connection help page address by appending the given brand text
        /// as a query value.
        /// </summary>
        private string SwitchBrandType(string match)
        {
            return "https://www.vendor.example/faq/android-connection-various-brands.htm?brand=" + match;
        }

        /// <summary>
        /// Detaches the hook added by RegisterHook from the same main window.
        /// </summary>
        private void UnRegisterHook()
        {
            IntPtr hwnd = new WindowInteropHelper(Application.Current.MainWindow).Handle;
            HwndSource source = HwndSource.FromHwnd(hwnd);
            source.RemoveHook(_hwndSourcehook);
            Trace.TraceInformation("RemoveHook");

        }

        /// <summary>
        /// Sequential ANSI layout matching the native copy-data block: a user value, a byte count
        /// and a pointer to an ANSI string that is marshalled into lpData.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct CopyDataStruct
        {
            public IntPtr dwData;

            public int cbData;

            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        #endregion

        #region DeviceManager
        /// <summary>
        /// Each handler is removed before it is added, so calling this again (from OnLoaded and
        /// after the download tool closes) never leaves duplicate subscriptions.
        /// </summary>
        public void StartMonitor(IntPtr handle)
        {
            var dcm = DeviceManager.Instance;
            //移除事件监听
            dcm.ConnectFailedEvent -= DeviceManager_ConnectFailedEvent;
            dcm.ConnectedEvent -= DeviceManage_ConnectedEvent;
            dcm.DisconnectEvent -= DeviceManage_DisconnectEvent;
            dcm.TrustDevice -= DeviceManager_TrustDevice;
            dcm.InstalliTunesEvent -= DeviceManager_InstalliTunesEvent;
            dcm.LowiTunesEvent -= DeviceManager_LowiTunesEvent;

            dcm.ConnectFailedEvent += DeviceManager_ConnectFailedEvent;
            dcm.ConnectedEvent += DeviceManage_ConnectedEvent;
            dcm.DisconnectEvent += DeviceManage_DisconnectEvent;
            dcm.TrustDevice += DeviceManager_TrustDevice;
            dcm.InstalliTunesEvent += DeviceManager_InstalliTunesEvent;
            dcm.LowiTunesEvent += DeviceManager_LowiTunesEvent;
            // Device connection is initialized on a worker thread only after ApplicationTool
            // reports the DLL copy as finished, polling every 500 ms. A failure is logged as a
            // warning instead of being thrown.
            FunctionInvoke.InvokeByThread(() =>
            {
                while (!ApplicationTool.IsCopyDllFinished)
                {
                    Thread.Sleep(500);
                }
                dcm.InitializeDevceiConnection(handle);
            },
            (error) =>
            {
                WriteWarning("Init component failed : " + error);
            });
        }

        /// <summary>
        /// Only Android connection failures are handled, and the dialogs are opened on the main
        /// thread. When arg2 is not ErrorEventArgs, result is null, the switch takes the default
        /// branch and nothing is shown.
        /// </summary>
        private void DeviceManager_ConnectFailedEvent(ConnectedDeviceType arg1, object arg2)
        {
            if (arg1 == ConnectedDeviceType.Android)
            {
                FunctionInvoke.InvokeByMainThread(() =>
                {
                    var result = arg2 as calriVio.DeviceInfrastructure.Events.ErrorEventArgs;
                    switch (result?.DeviceConnectFailedEnum)
                    {
                        // Failures that only report how many devices are attached need no dialog.
                        case DeviceConnectFailedEnum.TOOL_CONNECT_TWO_DEVICE:
                        case DeviceConnectFailedEnum.TOOL_CONNECT_THREE_DEVICE:
                        case DeviceConnectFailedEnum.TOOL_CONNECT_FOUR_DEVICE:
                        case DeviceConnectFailedEnum.TOOL_CONNECT_FIVE_DEVICE:
                        case DeviceConnectFailedEnum.TOOL_CONNECT_SIX_DEVICE:
                        case DeviceConnectFailedEnum.TOOL_CONNECT_SEVEN_DEVICE:
                        case DeviceConnectFailedEnum.TOOL_CONNECT_EIGHT_DEVICE:
                            break;
                        // With internet access, the web guide for the device brand is shown;
                        // otherwise the offline USB debugging guide is shown. The connection layer's
                        // unauthorised and offline phones (Core.AndroidConnect.USB) come here too.
                        case DeviceConnectFailedEnum.IOS_NEED_USB_DEBUG:
                        case DeviceConnectFailedEnum.USB_DEBUGGING_UNAUTHORIZED:
                        case DeviceConnectFailedEnum.ADB_OFFLINE:
                            IDialogParameters usbParam = new DialogParameters();
                            var msType = SwitchBrandType(result.AdbDevice.BrandType.ToString().ToLower());
                            usbParam.Add("brandType", msType);
                            if (SoftwareInfo.VerifyInternetConnected())
                            {
                                DialogService.ShowDialog(PopupWindowType.OpenUsbDebugWeb, usbParam, null);
                            }
                            else
                            {
                                DialogService.ShowDialog(PopupWindowType.OpenUsbDebug);
                            }
                            break;
                        // The same online/offline choice, with the MTP guide as the offline
                        // dialog.
                        case DeviceConnectFailedEnum.ANDROID_CANT_GET_MTP:
                            IDialogParameters androidParam = new DialogParameters();
                            var androidBrandType = SwitchBrandType(result.AdbDevice.BrandType.ToString().ToLower());
                            androidParam.Add("brandType", androidBrandType);
                            if (SoftwareInfo.VerifyInternetConnected())
                            {
                                DialogService.ShowDialog(PopupWindowType.OpenUsbDebugWeb, androidParam, null);
                            }
                            else
                            {
                                DialogService.ShowDialog(PopupWindowType.OpenMTP);
                            }
                            break;
                        case DeviceConnectFailedEnum.ANDROID_ERROR_TIMEOUT:
                        case DeviceConnectFailedEnum.ANDROID_ERROR_NO_INTERFACE:
                        case DeviceConnectFailedEnum.ANDROID_ERROR_DESCRIPTOR:
                        case DeviceConnectFailedEnum.ANDROID_ERROR_INTERFACEERROR:
                        case DeviceConnectFailedEnum.Android_ERROR_DriveError:
                        // Core.AndroidConnect.USB: Windows driver incomplete; phone app missing, not installed or silent.
                        case DeviceConnectFailedEnum.WINDOWS_DRIVER_INCOMPLETE:
                        case DeviceConnectFailedEnum.APP_NOT_EXIST:
                        case DeviceConnectFailedEnum.INSTALL_APP_FAILED:
                        case DeviceConnectFailedEnum.APP_STARTED_NO_RESPONSE:
                            DialogService.ShowDialog(PopupWindowType.InstallOfficalApp);
                            break;
                        // The authorization guide receives the device serial number and the vendor
                        // ID read from the USB device.
                        case DeviceConnectFailedEnum.ANDROID_ERROR_NO_AUTHORIZE:
                            IDialogParameters param = new DialogParameters();
                            param.Add("deviceName", arg2);
                            param.Add("serialNumber", result.AdbDevice.SerialNumber);
                            param.Add("vpid", ((Project.AndroidData.Connect.UsbDevice)result.AdbDevice).VID);
                            DialogService.ShowDialog(PopupWindowType.AndroidConnectGuide, param, null);
                            break;
                        default:
                            break;

                    }
                });
            }
        }

        /// <summary>
        /// Raised when the required mobile device components are missing. The hook is registered on
        /// the UI thread first, and synchronously, so hWnd holds the window handle before the
        /// download tool is launched.
        /// </summary>
        private void DeviceManager_InstalliTunesEvent(ConnectedDeviceType obj)
        {
            string hWnd = "";
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                hWnd = RegisterHook();
            }));
            AddDialogWindowParameter(ConfirmationWindowTextType.IconContent, GetResourceObject("IMG_PopupWindow_iTunesIcon"));
            if (OpenConfirmationWindow(GetResourceValue("Connect_Help_NoiTunes_Title"), GetResourceValue("Connect_Help_NoiTunes_Tip"), ConfirmationWindowButtonType.Ok, "Connect_Help_NoiTunes_Button"))
            {
                var downloads = new List<string>();
                var version = GoogleTracing.UserAgent.GetOSInfo("Version");
                // The major OS version picks the installers. For example, "10.0.19045" gives 10
                // and the newer packages, and "6.1.7601" gives 6 and the "_7" packages. Anything
                // below 6 leaves the list empty, yet the download tool is still launched. The
                // 64-bit branch uses the "64"-suffixed packages.
                int osVersion = int.Parse(version.Substring(0, version.IndexOf(".")));
                Trace.TraceInformation("Get OSVersion:" + version);
                if (Environment.Is64BitOperatingSystem)
                {
                    if (osVersion >= 10)
                    {
                        downloads.Add("https://dl.vendor.example/module/Bonjour64.msi");
                        downloads.Add("https://dl.vendor.example/module/AppleMobileDeviceSupport64.msi");
                        Trace.TraceInformation("Download windows10 or later 64bit");
                    }
                    else if (osVersion >= 6)
                    {
                        downloads.Add("https://dl.vendor.example/module/Bonjour64_7.msi");
                        downloads.Add("https://dl.vendor.example/module/AppleMobileDeviceSupport64_7.msi");
                        Trace.TraceInformation("Download windows7-8 64bit");
                    }
                    else
                    {
                        Trace.TraceInformation("Not Support OSVersion:" + version);
                    }
                }
                else
                {
                    if (osVersion >= 10)
                    {
                        downloads.Add("https://dl.vendor.example/module/Bonjour.msi");
                        downloads.Add("https://dl.vendor.example/module/AppleMobileDeviceSupport.msi");
                        Trace.TraceInformation("Download windows10 or later 64bit");
                    }
                    else if (osVersion >= 6)
                    {
                        downloads.Add("https://dl.vendor.example/module/Bonjour_7.msi");
                        downloads.Add("https://dl.vendor.example/module/AppleMobileDeviceSupport_7.msi");
                        Trace.TraceInformation("Download windows7-8 64bit");
                    }
                    else
                    {
                        Trace.TraceInformation("Not Support OSVersion:" + version);
                    }
                }

                // The profile holds every localized text shown by the download tool, the button
                // colour and this window's handle; it is written to a file whose path is passed to
                // the tool.
                ProfileModel profileModel = new ProfileModel();
                profileModel.ProjectName = ApplicationTool.GetProjectName();
                profileModel.WindowIntPrt = hWnd;
                profileModel.AskTitle = GetResourceValue("DT_ask_title");
                profileModel.AskText = GetResourceValue("DT_ask_text");
                profileModel.AskButtonContent = GetResourceValue("DT_ask_button_content");
                profileModel.DownloadingTitle = GetResourceValue("DT_downloading_title");
                profileModel.DownloadingText = GetResourceValue("DT_downloading_text");
                profileModel.InstallSuccessTitle = GetResourceValue("DT_install_success_title");
                profileModel.InstallSuccessText = GetResourceValue("DT_install_success_text");
                profileModel.InstallSuccessButtonContent = GetResourceValue("DT_install_success_button_content");
                profileModel.InstallFailedTitle = GetResourceValue("DT_install_failed_title");
                profileModel.InstallFailedText = GetResourceValue("DT_install_failed_text");
                profileModel.InstallFailedButtonContent = GetResourceValue("DT_install_failed_button_content");
                profileModel.ColourValue = GetBrushValue("Brush_CommomButtonBackground_Normal").ToString();

                PreparingDTFilesUtil preparingDTFilesUtil = new PreparingDTFilesUtil();
                Trace.TraceInformation("==PerparyProfile==[{0}]", profileModel.ToString());
                var profilePath = preparingDTFilesUtil.SaveInfoToProfile(profileModel);

                Trace.TraceInformation("==Start DownloadTool,profilePath:[{0}].",
                    profilePath);
                GoogleTracing.TracingUserAction.getInstence().CreateActionToAnayticsLibrary(GoogleTracing.CategoryEnum.App_Install, "Launch Installation Package", "");
                DownloadComponentTool.OpenDownloadWindow(profileModel.ProjectName, profilePath, downloads);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new Action(UnRegisterHook));
            }
        }

        /// <summary>
        /// Raised when the installed component version is too old. Confirming opens the download
        /// page from resources; nothing is installed from here.
        /// </summary>
        private void DeviceManager_LowiTunesEvent(ConnectedDeviceType obj)
        {
            AddDialogWindowParameter(ConfirmationWindowTextType.IconContent, GetResourceObject("IMG_PopupWindow_iTunesIcon"));
            if (OpenConfirmationWindow(GetResourceValue("Connect_Help_LowiTunes_Title"), GetResourceValue("Connect_Help_LowiTunes_Tip"), ConfirmationWindowButtonType.Ok, "Connect_Help_NoiTunes_Button"))
            {
                WebTool.OpenWebPage(GetResourceValue("WebiTunesDownload_URl"));
            }
        }

        /// <summary>
        /// The DeviceManager waits on this dialog's result. Need_Input_Password, and any other
        /// result type, shows the password window; a claimed pairing shows the init prompt; a trust
        /// request shows the trust window.
        /// </summary>
        private bool DeviceManager_TrustDevice(calriVio.DeviceInfrastructure.Events.DeviceEventArgs arg)
        {
            string window = PopupWindowType.InputPassword;
            switch (arg.ConnectResultType)
            {
                case calriVio.DeviceInfrastructure.Events.ConnectResultType.Need_Input_Password:
                    window = PopupWindowType.InputPassword;
                    break;
                case calriVio.DeviceInfrastructure.Events.ConnectResultType.Pair_Claimed:
                    window = PopupWindowType.InitDevicePromptWindow;
                    break;
                case calriVio.DeviceInfrastructure.Events.ConnectResultType.Need_TrustDevice:
                    window = PopupWindowType.DeviceTrustWindow;
                    break;
            }
            AddDialogWindowParameter("DeviceEventArgs", arg);
            return OpenDialogWindow(window);
        }

        /// <summary>
        /// Turns a device removal into a DeviceConnectMsg for the modules. Any device type other
        /// than iOS is reported as Android.
        /// </summary>
        private void DeviceManage_DisconnectEvent(ConnectedDeviceType arg1, string arg2)
        {
            var dcm = new DeviceConnectMsg
            {
                ConnectKind = ConnectKind.UnConnect,
                DeviceSerialNumber = arg2,
                DeviceType = arg1 == ConnectedDeviceType.iOS ? DeviceType.iOS : DeviceType.Android
            };
            EventAggregator.GetEvent<PubSubEvent<DeviceConnectMsg>>().Publish(dcm);
            return;
        }

        /// <summary>
        /// Same mapping as the disconnect handler, but with ConnectKind.Connected.
        /// </summary>
        private void DeviceManage_ConnectedEvent(ConnectedDeviceType arg1, string arg2)
        {
            Trace.TraceInformation("Devic connected....");
            var dcm = new DeviceConnectMsg
            {
                ConnectKind = ConnectKind.Connected,
                DeviceSerialNumber = arg2,
                DeviceType = arg1 == ConnectedDeviceType.iOS ? DeviceType.iOS : DeviceType.Android
            };
            EventAggregator.GetEvent<PubSubEvent<DeviceConnectMsg>>().Publish(dcm);
        }
        #endregion

        /// <summary>
        /// Commands are assigned once in the constructor and bound by the view: window loaded,
        /// context menu toggle, menu items, feedback, activate, user center, buy and window
        /// closing.
        /// </summary>
        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; }
        public DelegateCommand<object> PopupItemsCommand { get; }
        public DelegateCommand<object> ItemsClickCommand { get; }
        public DelegateCommand FeedBackCommand { get; }
        public DelegateCommand ActiveButtonCommand { get; }

        public DelegateCommand<object> UserCenterCommand { get; }
        public DelegateCommand BuyButtonCommand { get; }
        public DelegateCommand<CancelEventArgs> WindowsClosingCommand { get; }




    }
}
