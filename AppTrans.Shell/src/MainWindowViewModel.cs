/*
 * Runs the shell window. At construction it reads the module catalog and turns each module whose
 * name contains '&' into a sidebar entry. It also wires up the commands and subscribes to
 * device-monitor, activation and language events. When the window loads, it sets the
 * edition-specific purchase texts, starts device monitoring, subscribes to progress and
 * region-switch events, opens the first entry, hooks the window message loop and starts the update
 * and activation checks. Selecting an entry records a tracing event, picks an up or down animation
 * from the enum order of module types, and navigates. When the transition ends, the active view's
 * type name decides which entries are enabled and checked.
 */
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.EventMessage;
using AppTrans.Interactive.EventMessage.Models;
using AppTrans.Module.Base;
using AppTrans.Shell.Models;
using AppTrans.Shell.Utilities;
using AppTrans.Shell.Utilities.Update;
using AppTrans.Shell.Utilities.UpdateConfig;
using calriVio.Account.UserCenter.Account;
using calriVio.Analysis.GoogleTracing;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Service.MobileDeviceMonitor.Services.Apple.Events;
using calriVio.Utilities;
using PTApplication = calriVio.Utilities.PTApplication;
using calriVio.Utilities.BuyLink;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.ThreadInvoke;
using ThreadInvoke = calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.Win32;
using Prism.Commands;
using Prism.Events;
using Prism.Modularity;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace AppTrans.Shell
{
    /// <summary>
    /// 主窗口的 ViewModel
    /// </summary>
    public class MainWindowViewModel : ModuleBase
    {
        /// <summary>
        /// Runs the window-load setup; it reads Application.Current.MainWindow, so it is meant to
        /// fire once the main window exists.
        /// </summary>
        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; }

        /// <summary>
        /// 切换功能页面
        /// </summary>
        public DelegateCommand TransitionChangeCommand { get; }

        /// <summary>
        /// 功能子窗口的 Transition
        /// </summary>
        public DelegateCommand<RoutedEventArgs> TransitionCompletedCommand { get; }

        public DelegateCommand FeedBackCommand { get; }

        /// <summary>
        /// The parameter is the ContextMenu to toggle, handled in OnPopupItemsCommand.
        /// </summary>
        public DelegateCommand<object> PopupItemsCommand { get; }

        public DelegateCommand ClickUnlockCommand { get; }

        /// <summary>
        /// The parameter is a menu key string that OnItemsClick dispatches on.
        /// </summary>
        public DelegateCommand<object> ItemsClickCommand { get; }

        /// <summary>
        /// Read in OnTransitionCompleted to find the active view of the "Main" region.
        /// </summary>
        readonly IRegionManager _regionManager;

        readonly IDialogService _dialogService;

        /// <summary>
        /// Animation name the view binds to; this class sets "UpTransition" or "DownTransition",
        /// unless a RegionSwitchEvent supplies another value.
        /// </summary>
        string p_Transition = "UpTransition";

        /// <summary>
        /// Name of the selected sidebar module; OnModularSelectRegister ignores a selection whose
        /// name equals it, so reselecting the current page does nothing.
        /// </summary>
        private string CurrentModularItem { get; set; }

        /// <summary>
        /// Type of the last selected module, compared by enum value to choose the animation
        /// direction; starts at Transfer.
        /// </summary>
        private ModularType CurrentModuleType = ModularType.Transfer;

        public string P_Transition
        {
            get { return p_Transition; }
            set { SetProperty(ref p_Transition, value); }
        }

        //套件名称
        private string _AppName = "AppTrans";

        /// <summary>
        /// 软件名称
        /// </summary>
        public string AppName
        {
            get { return _AppName; }
            set { SetProperty(ref _AppName, value); }
        }

        /// <summary>
        /// 激活按钮提示
        /// </summary>
        private string _avtiveButtonTitle;

        /// <summary>
        /// Set from resources by edition when the window loads, and again on every language change.
        /// </summary>
        public string AvtiveButtonTitle
        {
            get { return _avtiveButtonTitle; }
            set { SetProperty(ref _avtiveButtonTitle, value); }
        }

        /// <summary>
        /// 关闭提示信息
        /// </summary>
        private string _exitTip;

        /// <summary>
        /// Built from the "Menu_Quit" resource formatted with AppName, and rebuilt on language
        /// switch.
        /// </summary>
        public string ExitTip
        {
            get { return _exitTip; }
            set { SetProperty(ref _exitTip, value); }
        }

        /// <summary>
        /// Chosen by edition on load: the lock image for Pro, and the buy image for Free or any
        /// other edition.
        /// </summary>
        private BitmapImage _imgNavBuy;

        /// <summary>
        /// 购买图片
        /// </summary>
        public BitmapImage ImgNavBuy
        {
            get { return _imgNavBuy; }
            set { SetProperty(ref _imgNavBuy, value); }
        }

        /// <summary>
        /// True while the product is not registered; CheckActivate, the activation-finished handler
        /// and the ResetAuth menu item all set it as the opposite of ResetAuthEnabled.
        /// </summary>
        private bool _isShowActivate;
        /// <summary>
        /// 是否显示Activate
        /// </summary>
        public bool IsShowActivate
        {
            get { return _isShowActivate; }
            set { SetProperty(ref _isShowActivate, value); }
        }

        /// <summary>
        /// Cleared at the start of every transition completion, and set back only when the Home
        /// view is active.
        /// </summary>
        private bool _isEnabledChangeLanguage = true;
        /// <summary>
        /// 是否允许切换语言
        /// </summary>
        public bool IsEnabledChangeLanguage
        {
            get { return _isEnabledChangeLanguage; }
            set { SetProperty(ref _isEnabledChangeLanguage, value); }
        }
        /// <summary>
        /// OnTransitionCompleted turns this off on any page other than Home, and on Home sets it
        /// from the registration state.
        /// </summary>
        private bool _resetAuthEnabled;
        /// <summary>
        /// 是否允许重置授权
        /// </summary>
        public bool ResetAuthEnabled
        {
            get { return _resetAuthEnabled; }
            set { SetProperty(ref _resetAuthEnabled, value); }
        }

        /// <summary>
        /// 套件动态
        /// </summary>
        public ObservableCollection<ModularViewModel> ModularList { get; } = new ObservableCollection<ModularViewModel>();

        /// <summary>
        /// 检查软件更新
        /// </summary>
        private void CheckUpdate()
        {
            // The update query runs on a worker thread so the UI is not blocked; the dialog is
            // then opened back on the main thread, because WPF windows need the UI thread.
            ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
            {
                //检测是否有更新
                UpdateInfo updateInfo = AutoUpdate.Instance.QuerySoftwareUpate(true);
                if (updateInfo.IsHasUpdate)
                {
                    ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
                    {
                        // The update info is staged as a dialog parameter before the CheckUpdate
                        // dialog is opened, the same add-then-open order used by every dialog
                        // here.
                        AddDialogWindowParameter(PopupWindowParameter.CheckUpdate_Info, updateInfo);
                        OpenDialogWindow(PopupWindowType.CheckUpdate);
                    });
                }
            }, "CheckUpdate");
        }

        /// <summary>
        /// Get Window Handle
        /// </summary>
        public static IntPtr WindowHandle { get; private set; }

        /// <summary>
        /// Handle command line
        /// </summary>
        /// <param name="args"></param>
        internal static void HandleParameter(string[] args)
        {
            // Only logs the first argument; HandleMessages passes in the received message text
            // split on spaces.
            Trace.TraceInformation("Handle parameter:" + args[0]);
        }

        /// <summary>
        /// Handle window message
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="message"></param>
        /// <param name="wParameter"></param>
        /// <param name="lParameter"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        private static IntPtr HandleMessages(IntPtr handle, int message, IntPtr wParameter, IntPtr lParameter, ref bool handled)
        {
            // Win32API.GetMessage extracts a text from the message; a non-null result is treated
            // as a command line to act on.
            var para = Win32API.GetMessage(message, lParameter);
            if (para != null)
            {
                // A message arriving while there is no main window is not handled, and handled
                // stays false.
                if (Application.Current.MainWindow == null)
                    return IntPtr.Zero;

                // Restores a minimized window and brings it to the front before the text is
                // handled.
                if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                    Application.Current.MainWindow.WindowState = WindowState.Normal;
                Win32API.SetForegroundWindow(new System.Windows.Interop.WindowInteropHelper(Application.Current.MainWindow).Handle);

                HandleParameter(para.Split(' '));

                // Marks the message as handled so WPF does not process it further; every path
                // returns a zero result.
                handled = true;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// The constructor only builds the commands, the sidebar list and the event subscriptions;
        /// window-dependent work waits for LoadedCommand.
        /// </summary>
        public MainWindowViewModel(IModuleCatalog moduleCatalog, IRegionManager regionManager, IAppleDeviceMonitor appleDeviceMonitor, IAndroidDeviceMonitor androidDeviceMonitor, IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _regionManager = regionManager;
            _dialogService = dialogService;
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(s1 =>
            {
                // The edition decides the buy image, button title and shown name; any edition
                // other than Free or Pro is treated like Free.
                switch (PTApplication.SoftwareInfo.VersionKind)
                {
                    case AppMainInfo.VersionKinds.Free:
                        {
                            AvtiveButtonTitle = GetResourceValue("Purchase_Button_Title_Free");
                            ImgNavBuy = new BitmapImage(new Uri(GetResourceValue("img_nav_buy")));
                            AppName = "AppTrans";
                            break;
                        }
                    case AppMainInfo.VersionKinds.Pro:
                        {
                            ImgNavBuy = new BitmapImage(new Uri(GetResourceValue("img_buy_lock")));
                            AvtiveButtonTitle = GetResourceValue("Purchase_Button_Title_Pro");
                            AppName = "AppTrans Pro";
                            break;
                        }
                    default:
                        {
                            ImgNavBuy = new BitmapImage(new Uri(GetResourceValue("img_nav_buy")));
                            AvtiveButtonTitle = GetResourceValue("Purchase_Button_Title_Free");
                            AppName = "AppTrans";
                            break;
                        }
                }
                // Built after the switch so the quit text uses the edition-specific AppName.
                ExitTip = GetResourceValue("Menu_Quit").Format(AppName);

                // Both device monitors start on a separate thread so a slow start does not hold up
                // the window.
                ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
                {
                    appleDeviceMonitor.Init();
                    androidDeviceMonitor.Init();
                }, "DeviceMoniterThread");

                // Progress updates are delivered on the UI thread because they touch the taskbar;
                // region switches run on the publisher's thread, so IsHanlded is already set when
                // Publish returns.
                eventAggregator.GetEvent<TransficationPubEvent>().Subscribe(OnTransficationChangeEvent, ThreadOption.UIThread);
                eventAggregator.GetEvent<RegionSwitchEvent>().Subscribe(OnRegionSwitchEvent, ThreadOption.PublisherThread);

                // IsChecked is cleared, then OnModularSelectRegister checks the entry again,
                // records it and navigates. CurrentModularItem starts as null, so this first
                // selection is not skipped as a repeat.
                ModularViewModel firstModular = ModularList.FirstOrDefault();

                if (firstModular != null)
                {
                    firstModular.IsChecked = false;
                    OnModularSelectRegister(firstModular);
                }

                // The main window handle is stored statically, and its HwndSource gets
                // HandleMessages as a hook; if FromHwnd returns null, no hook is added.
                WindowHandle = new System.Windows.Interop.WindowInteropHelper(Application.Current.MainWindow).Handle;

                HwndSource source = HwndSource.FromHwnd(WindowHandle);

                source?.AddHook(HandleMessages);

                // Both checks start their own worker threads and return at once.
                CheckUpdate();
                CheckActivate();
            });
            TransitionCompletedCommand = new DelegateCommand<RoutedEventArgs>(OnTransitionCompleted);
            TransitionChangeCommand = new DelegateCommand(OnTransitionChange);
            FeedBackCommand = new DelegateCommand(OnFeedBackCommand);
            ItemsClickCommand = new DelegateCommand<object>(OnItemsClick);
            PopupItemsCommand = new DelegateCommand<object>(OnPopupItemsCommand);
            ClickUnlockCommand = new DelegateCommand(OnClickUnlock);

            var modules = moduleCatalog;
            modules.Initialize();
            // Module names are '&'-separated: part 0 is the display name, part 1 the icon base
            // name, part 2 the region name and the last part the ModularType. Entries are sorted
            // by that last part as a string. For example, "X&ico&Main_X_Home&Backup" gives region
            // "Main_X_Home", type Backup, and icons "ico.png" and "ico_hover.png".
            foreach (var item in modules.Modules.OrderBy(i => i.ModuleName.Split('&').Last()))
            {
                // Names without '&' split into a single part and are not added to the sidebar.
                if (item.ModuleName.Split('&').Length==1)
                {
                    continue;
                }
                ModularList.Add(new ModularViewModel
                {
                    ModularRegionName = item.ModuleName.Split('&')[2],
                    ModularType = item.ModuleName.Split('&').Last().ToEnum<ModularType>(),
                    ModularName = item.ModuleName.Split('&').FirstOrDefault(),
                    ModularSelectCommand = new DelegateCommand<ModularViewModel>(OnModularSelectRegister),
                    Icon = new BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/" + item.ModuleName.Split('&')[1] + ".png")),
                    IconHover = new BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/" + item.ModuleName.Split('&')[1] + "_hover.png")),
                    RedirectInfo=new RedirectInfo()
                });
            }

            // These events can be raised outside the UI thread; each handler passes the work to
            // the main thread before opening a dialog.
            appleDeviceMonitor.NeedTrust += AppleDeviceMonitor_NeedTrust;
            appleDeviceMonitor.NeedPassword += AppleDeviceMonitor_NeedPassword;
            appleDeviceMonitor.UninitializedDevice += _appleDeviceMonitor_UninitializedDevice;
            appleDeviceMonitor.CheckiTunesComponentEvent += AppleDeviceMonitor_CheckiTunesComponentEvent;
        // The activation-finished and language-change subscriptions are made from task factory
        // threads; the language event comes from the service locator's aggregator rather than the
        // injected one.
        ThreadInvoke.FunctionInvoke.InvokeByTaskFactory(() =>
        {
          RegisterTool.Instance.ActivateFinishedEvent += Instance_ActivateFinishedEvent;
        },0,System.Threading.Tasks.TaskCreationOptions.None);

        ThreadInvoke.FunctionInvoke.InvokeByTaskFactory(() =>
        {
          CommonServiceLocator.ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<LanguageChangedPubSubEvent>().Subscribe(Instance_LanguageChangedEvent);
        },0,System.Threading.Tasks.TaskCreationOptions.None);
        }

        private void AppleDeviceMonitor_CheckiTunesComponentEvent(object sender, CheckiTunesComponentEventArgs e)
        {
            // Only code -2 shows a prompt, and any other code is ignored; confirming opens the
            // download page whose URL is read from resources.
            if (e.Code == -2)
            {
                AddDialogWindowParameter(ConfirmationWindowTextType.IconContent, GetResourceObject("IMG_PopupWindow_iTunesIcon"));

                if (OpenConfirmationWindow(GetResourceValue("Connect_Help_NoiTunes_Title"), GetResourceValue("Connect_Help_NoiTunes_Tip"),
                        ConfirmationWindowButtonType.Download, "Connect_Help_NoiTunes_Button", string.Empty))
                {
                    calriVio.Utilities.TWeb.WebTool.OpenWebPage(GetResourceValue("WebiTunesDownload_URl"));
                }
            }
        }

        /// <summary>
        /// 切换语言时的动作
        /// </summary>
        private void Instance_LanguageChangedEvent()
        {
            // Only the button title is refreshed here; ExitTip is rebuilt separately in
            // OnSwitchLangaugeEvent.
            switch (PTApplication.SoftwareInfo.VersionKind)
            {
                case AppMainInfo.VersionKinds.Free:
                    {
                        AvtiveButtonTitle = GetResourceValue("Purchase_Button_Title_Free");
                        break;
                    }
                case AppMainInfo.VersionKinds.Pro:
                    {
                        AvtiveButtonTitle = GetResourceValue("Purchase_Button_Title_Pro");
                        break;
                    }
                default:
                    {
                        AvtiveButtonTitle = GetResourceValue("Purchase_Button_Title_Free");
                        break;
                    }
            }
        }

        private void CheckActivate()
        { 
            //检查是否激活
            ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
            {
                // VerifyCode runs before IsRegisted is read, so both flags reflect the verified
                // state.
                AppTrans.Shell.Utilities.Update.RegisterTool.Instance.VerifyCode();

                IsShowActivate = !AppTrans.Shell.Utilities.Update.RegisterTool.Instance.IsRegisted;
                ResetAuthEnabled = !IsShowActivate;
                if (!AppTrans.Shell.Utilities.Update.RegisterTool.Instance.IsRegisted)
                {
                    // The null-conditional makes a missing AccountInfo skip the prompt. An
                    // "expire" message offers an upgrade, and accepting opens the limit window
                    // with way "Expired" and an empty status.
                    if (AccountManage.Instance.AccountInfo?.message == "expire")
                    {
                        if (OpenConfirmationWindow(GetResourceValue("AccountLoginError_Expired"), ConfirmationWindowButtonType.Upgrade, "Button_Upgrade", "Button_Cancel"))
                        {
                            AddDialogWindowParameter(PopupWindowParameter.Advertrise_Way, "Expired");
                            AddDialogWindowParameter(PopupWindowParameter.Advertrise_Status, "");
                            OpenDialogWindow(PopupWindowType.LimitWindow);
                        }
                    }
                }
            }, "VerifyCode");
        }

        private void AppleDeviceMonitor_NeedPassword(object sender, NeedPasswordEventArgs e)
        {
            // Forwards to the main thread because the password dialog is a window.
            FunctionInvoke.InvokeByMainThread(() => Apple_NeedPassword(e));
        }

        /// <summary>
        /// A true value means activation succeeded: the activate button hides and license reset
        /// becomes available.
        /// </summary>
        private void Instance_ActivateFinishedEvent(bool obj)
        {
            IsShowActivate = !obj;
            ResetAuthEnabled = obj;
        }

        private void _appleDeviceMonitor_UninitializedDevice(object sender, UninitializedDeviceEventArgs e)
        {
            FunctionInvoke.InvokeByMainThread(() => Apple_NeedUninitialized(e));
        }

        private void AppleDeviceMonitor_NeedTrust(object sender, NeedTrustEventArgs e)
        {
            FunctionInvoke.InvokeByMainThread(() => Apple_NeedTrust(e));
        }

        /// <summary>
        /// 解锁
        /// </summary>
        private void OnClickUnlock()
        {
            // Free opens the purchase dialog and Pro the unlock dialog; any other edition does
            // nothing.
            switch (PTApplication.SoftwareInfo.VersionKind)
            {
                case AppMainInfo.VersionKinds.Free:
                    {
                        OpenDialogWindow(PopupWindowType.AppTransferPurchase);
                        break;
                    }
                case AppMainInfo.VersionKinds.Pro:
                    {
                        OpenDialogWindow(PopupWindowType.AppTansferUnlock);
                        break;
                    }
            }
        }

        /// <summary>
        /// 菜单
        /// </summary>
        private void OnPopupItemsCommand(object obj)
        {
            // Toggles the menu: closes it if it is visible, otherwise opens it.
            if ((obj as ContextMenu).IsVisible)
            {
                (obj as ContextMenu).IsOpen = false;
            }
            else
            {
                (obj as ContextMenu).IsOpen = true;
            }
        }

        private void OnFeedBackCommand()
        {
            // The feedback dialog gets the version text, the current culture name and a log folder
            // list; unlike the other dialogs here, it is opened with OpenDialogWindowNew.
            this.AddDialogWindowParameter(PopupWindowParameter.VersionGA, GetResourceValue("Product_Version_GA"));
            this.AddDialogWindowParameter(PopupWindowParameter.currentLanguage, LanguageSwitchTool.Instance.GetCurrentCultureName());
            this.AddDialogWindowParameter(PopupWindowParameter.LogFolderList, new List<string> { "ErrorLog" });

            //Web Feedback
            this.OpenDialogWindowNew(PopupWindowType.FeedBack);
        }

        private void OnItemsClick(object obj)
        {
            //target region key
            string key = ModularList.First(i => i.IsChecked).ModularRegionName;

            // A key matching no case does nothing.
            switch (obj as string)
            {
                case "ChoseUpgrade":
                    {
                        DialogParameters para = new DialogParameters();
                        para.Add(PopupWindowParameter.Catelog, key);

                        para.Add(PopupWindowParameter.Advertrise_Way, "Menu");

                        para.Add(PopupWindowParameter.Advertrise_Status, "");
                        _dialogService.ShowDialog(PopupWindowType.ChoosePlanBeta, para, null);
                    }
                    break;
                case "AboutWindow":
                    {
                        _dialogService.ShowDialog(PopupWindowType.AboutWindow, null, null);
                    }
                    break;
                case "Language":
                    {
                        _dialogService.ShowDialog(PopupWindowType.SelectLanguage, null, null);
                    }
                    break;
                case "CheckUpdate":
                    {
                        _dialogService.ShowDialog(PopupWindowType.CheckUpdate, null, null);
                    }
                    break;
                case "ResetAuth":
                    {
                        // The confirmation text includes the Windows user name. On confirm, the
                        // registration is cleared and the flags switch back to showing activation.
                        string strValue = string.Format(GetResourceValue("Menu_CancelActive_AlertTip"), Environment.UserName);
                        if (OpenConfirmationWindow(strValue, ConfirmationWindowButtonType.OkCancel, string.Empty, string.Empty))
                        {
                            AppTrans.Shell.Utilities.Update.RegisterTool.Instance.CleanRegist();
                            IsShowActivate = true;
                            ResetAuthEnabled = false;
                        }
                        break;
                    }

                case "Exist":
                    {
                        Application.Current.MainWindow.Close();
                    }
                    break;
                // FAQ, Forum and Online_Guide each open a URL read from resources.
                case "FAQ":
                    {
                        calriVio.Utilities.TWeb.WebTool.OpenWebPage(GetResourceValue("URL_FAQ"));
                    }
                    break;
                case "Forum":
                    {
                        calriVio.Utilities.TWeb.WebTool.OpenWebPage(GetResourceValue("URL_Forum"));
                    }
                    break;
                case "Online_Guide":
                    {
                        calriVio.Utilities.TWeb.WebTool.OpenWebPage(GetResourceValue("URL_Guide"));
                    }
                    break;
            }
        }

        private void OnTransitionChange()
        {
        }

        /// <summary>
        /// Lets a module request its own animation; setting IsHanlded tells the publisher the shell
        /// took it.
        /// </summary>
        private void OnRegionSwitchEvent(SetTransitionInfo transitionArg)
        {
            P_Transition = transitionArg.Transition;
            transitionArg.IsHanlded = true;
        }

        /// <summary>
        /// 切换功能结束后的效果
        /// </summary>
        /// <param name="obj"></param>
        private void OnTransitionCompleted(RoutedEventArgs obj)
        {
            // Language switching is locked during every completion and only re-enabled when Home
            // is shown.
            IsEnabledChangeLanguage = false;

            // Resets the animation to the default after each completion, so a value from a
            // RegionSwitchEvent applies to one transition only.
            P_Transition = "UpTransition";
            // The active view's full type name drives the rest. A name containing "Home" enables
            // and unchecks every entry, and any other name disables them all. A module namespace
            // match then checks and enables one entry; for example, a view named
            // "AppTrans.Module.Restore.Views.Home" leaves all entries enabled with only Restore
            // checked.
            var Id = _regionManager.Regions["Main"].ActiveViews.First().GetType().FullName;
            if (Id.Contains("Home"))
            {
                IsEnabledChangeLanguage = true;

                foreach (var item in ModularList)
                {
                    item.IsEnable = true;
                    item.IsChecked = false;
                }

                // License reset is offered only on Home, and only when the product is registered.
                ResetAuthEnabled = RegisterTool.Instance.IsRegisted;
            }
            else
            {
                ResetAuthEnabled = false;
                foreach (var item in ModularList)
                {
                    item.IsEnable = false;
                    item.IsChecked = false;
                }
            }

            // The namespace checks run in order and stop at the first match; a view in none of
            // them leaves every entry unchecked.
            if (Id.Contains("AppTrans.Module.Transfer"))
            {
                EnableMenu(ModularType.Transfer);
                return;
            }

            if (Id.Contains("AppTrans.Module.Restore"))
            {
                EnableMenu(ModularType.Restore);
                return;
            }

            if (Id.Contains("AppTrans.Module.Backup"))
            {
                EnableMenu(ModularType.Backup);
                return;
            }

            if (Id.Contains("AppTrans.Module.Install"))
            {
                EnableMenu(ModularType.Install);
                return;
            }
        }

        private void EnableMenu(ModularType modularType)
        {
            // Besides checking the entry, this sets CurrentModularItem, so selecting that entry
            // again is ignored as a repeat.
            ModularViewModel item = ModularList.FirstOrDefault(i => i.ModularType == modularType);

            CurrentModularItem = item.ModularName;
            item.IsChecked = true;
            item.IsEnable = true;
        }

        /// <summary>
        /// 设置设备数据传输进度
        /// </summary>
        private void OnTransficationChangeEvent(TransficationProgressInfo obj)
        {
            // Waiting shows an indeterminate taskbar bar and completion clears it; otherwise value
            // over maximum is shown, for example 30 of 120 fills a quarter.
            if (obj.IsWaiting)
            {
                TaskbarManager.SetProgressState(TaskbarProgressBarState.Indeterminate);
                return;
            }

            if (obj.Completed)
            {
                TaskbarManager.SetProgressState(TaskbarProgressBarState.NoProgress);
                return;
            }

            TaskbarManager.SetProgressValue(obj.ProgressValue, obj.MaximumValue);
        }

        /// <summary>
        /// 左侧菜单
        /// </summary>
        private void OnModularSelectRegister(ModularViewModel model)
        {
            // Null models, blank names and the current page are ignored, so repeated clicks do not
            // navigate again.
            if (model == null || string.IsNullOrWhiteSpace(model.ModularName) || CurrentModularItem == model.ModularName)
            {
                return;
            }

            CurrentModularItem = model.ModularName;
            model.IsChecked = true;

            RegisterTracing(model.ModularRegionName);

            // Direction follows enum order: a type greater than the previous one animates up, an
            // equal or lower one animates down.
            if (model.ModularType > CurrentModuleType)
            {
                P_Transition = "UpTransition";
            }
            else
            {
                P_Transition = "DownTransition";
            }

            // Stored after the comparison so the next selection is compared with this one.
            CurrentModuleType = model.ModularType;

            // The animation is set before navigating, so the region change uses the direction just
            // chosen.
            ToNextPage(model.ModularRegionName);

            // The log line's resource lookup is wrapped, so a failure there only logs an error
            // after the navigation has already happened.
            try
            {
                Trace.TraceInformation($"---------------- Go to Module - {GetResourceValue(model.ModularName)} ----------------");
            }
            catch (Exception ex)
            {
                Trace.TraceError("OnModularSelectRegister GetResourceValue failed:" + ex.Message);
            }
        }

        /// <summary>
        /// 记录点击各功能页面的埋点事件
        /// </summary>
        private static void RegisterTracing(string modularRegionName)
        {
            //清空当前支持的点击功能按钮埋点值
            BuyModelLinkManager.GetInstance().BuyModelLinks = BuyModelLinks.Link_None;

            // The buy-link value is cleared on every selection first. Only the four home regions
            // record a page view, all under the Backup category and each with its own action;
            // other regions record nothing.
            switch (modularRegionName)
            {
                case "Main_Backup_Home":
                    TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Backup, EventAction.Back_TO_Button_PageView, "By:Click");
                    break;
                case "Main_Install_Home":
                    TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Backup, EventAction.Install_To_Button_PageView, "By:Click");
                    break;
                case "Main_Restore_Home":
                    TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Backup, EventAction.Restore_To_Button_PageView, "By:Click");
                    break;
                case "Main_Transfer_Home":
                    TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Backup, EventAction.Transfer_To_Button_PageView, "By:Click");
                    break;
            }
        }

        /// <summary>
        /// 切换语言后修改的值
        /// </summary>
        protected override void OnSwitchLangaugeEvent()
        {
            // Rebuilds the quit text in the new language using the current AppName.
            ExitTip = GetResourceValue("Menu_Quit").Format(AppName);
        }

        /// <summary>
        /// iOS 设备获取密码
        /// </summary>
        private void Apple_NeedPassword(NeedPasswordEventArgs devPtr)
        {
            // The device event args are staged as the dialog parameter before the password dialog
            // opens.
            AddDialogWindowParameter(PopupWindowParameter.iOSPasswordArg, devPtr);
            OpenDialogWindow(PopupWindowType.InputPassword);
        }

        /// <summary>
        /// iOS 设备获取信任
        /// </summary>
        private void Apple_NeedTrust(NeedTrustEventArgs devPtr)
        {
            // Same add-then-open order, with the trust event args passed to the trust dialog.
            AddDialogWindowParameter(PopupWindowParameter.iOSTrustArg, devPtr);
            OpenDialogWindow(PopupWindowType.DeviceTrustWindow);
        }

        private void Apple_NeedUninitialized(UninitializedDeviceEventArgs devPtr)
        {
            // The uninitialized-device event args go to the init prompt dialog in the same way.
            AddDialogWindowParameter(PopupWindowParameter.iOSUninitialized, devPtr);
            OpenDialogWindow(PopupWindowType.InitDevicePromptWindow);
        }


    }
}
