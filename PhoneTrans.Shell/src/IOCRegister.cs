/*
 * Registers the dialogs that the shell and its modules open through Prism's dialog service.
 * Register installs one shared host window for every dialog, then maps each PopupWindowType key to
 * a view and view model pair. App.RegisterTypes calls it while Prism builds the container, before
 * the main window is created. After that, callers open a dialog by key, so each key used elsewhere
 * must appear here. The services that the tool modules resolve are registered here too, before any
 * module registers its types.
 */
using AppTrans.Module.Base.View;
using AppTrans.Module.Base.View.Window;
using AppTrans.Shell.ViewModels.AndroidGuide;
using AppTrans.Shell.ViewModels.Dialog;
using AppTrans.Shell.Views.AndroidGuide;
using AppTrans.Shell.Views.Dialog;
using calriVio.Core.Android.ConnectGuide.ViewModels;
using calriVio.Core.Android.ConnectGuide.Views;
using calriVio.Downloader.Business;
using calriVio.Internet.NetworkToolkit;
using calriVio.Service.AndroidApk;
using calriVio.Service.AppInstall;
using calriVio.Service.AppQuery;
using calriVio.Service.AppDownload;
using calriVio.Service.AppStore;
using calriVio.Service.AppTransPackage;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Service.MobileDeviceMonitor.Services.Android;
using calriVio.Service.MobileDeviceMonitor.Services.Apple;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base.View;
using PhoneTrans.Module.Base.View.Window;
using PhoneTrans.Module.Base.View.Window.Android;
using PhoneTrans.Module.Base.View.Window.iOS;
using PhoneTrans.Module.Base.ViewModel;
using PhoneTrans.Module.Base.ViewModel.Window;
using PhoneTrans.Module.Base.ViewModel.Window.Android;
using PhoneTrans.Module.Base.ViewModel.Window.iOS;
using PhoneTrans.Shell.ViewModels;
using PhoneTrans.Shell.ViewModels.Window;
using PhoneTrans.Shell.ViewModels.Window.Account;
using PhoneTrans.Shell.ViewModels.Window.Android;
using PhoneTrans.Shell.ViewModels.Window.Limit;
using PhoneTrans.Shell.Views;
using PhoneTrans.Shell.Views.Window;
using PhoneTrans.Shell.Views.Window.Account;
using PhoneTrans.Shell.Views.Window.Android;
using PhoneTrans.Shell.Views.Window.Limit;
using Prism.Ioc;
using ModulePopupWindowType = AppTrans.Interactive.Enums.PopupWindow.PopupWindowType;
using ModuleViewModel = AppTrans.Module.Base.ViewModel;

namespace PhoneTrans.Shell
{
    /// <summary>
    /// Holds no state, so a new instance can be created just to call Register once.
    /// </summary>
    public class IOCRegister
    {
        /// <summary>
        /// Runs once at startup inside App.RegisterTypes. Every dialog key the application later
        /// shows must be registered here before any dialog is requested.
        /// </summary>
        public void Register(IContainerRegistry containerRegistry)
        {
            // Sets PopupWindow as the window that hosts every dialog registered below, in place of
            // Prism's default dialog window. Each dialog view therefore appears inside
            // PopupWindow's frame.
            containerRegistry.RegisterDialogWindow<PopupWindow>();
            // Android connection flow: the connection guide, USB debugging help (view and web
            // variants), MTP mode, permission request and installing the companion app.
            containerRegistry.RegisterDialog<AndroidConnectPopupView, AndroidConnectPopupViewModel>(PopupWindowType.AndroidConnectGuide);
            containerRegistry.RegisterDialog<OpenUsbDebugView, OpenUsbDebugViewModel>(PopupWindowType.OpenUsbDebug);
            containerRegistry.RegisterDialog<OpenUsbDebugWebView, OpenUsbDebugWebViewModel>(PopupWindowType.OpenUsbDebugWeb);
            containerRegistry.RegisterDialog<MTPView, MTPViewModel>(PopupWindowType.OpenMTP);
            containerRegistry.RegisterDialog<PermissionRequestView, PermissionRequestViewModel>(PopupWindowType.AndroidPermissionRequest);
            containerRegistry.RegisterDialog<InstallOfficalAppView, InstallOfficalAppViewModel>(PopupWindowType.InstallOfficalApp);
            // The general confirmation dialog is registered under the generic PopupWindow key.
            containerRegistry.RegisterDialog<ConfirmationView, ConfirmationViewModel>(PopupWindowType.PopupWindow);
            // Backup, device and iOS dialogs: unlocking an encrypted backup, connection guides,
            // About, language choice and the update check.
            containerRegistry.RegisterDialog<BackupDecryptionView, BackupDecryptionViewModel>(PopupWindowType.BackupUnlockWindow);
            containerRegistry.RegisterDialog<DeviceConnectGuideView, DeviceConnectGuideViewModel>(PopupWindowType.DeviceConnectGuide);
            containerRegistry.RegisterDialog<iOSConnectGuideView, iOSConnectGuideViewModel>(PopupWindowType.iOSConnectGuide);
            containerRegistry.RegisterDialog<AboutWindow, AboutWindowViewModel>(PopupWindowType.AboutWindow);
            containerRegistry.RegisterDialog<SelectLanguage, SelectLanguageViewModel>(PopupWindowType.SelectLanguage);
            containerRegistry.RegisterDialog<CheckUpdateView, CheckUpdateViewModel>(PopupWindowType.CheckUpdate);
            // The Apple ID login and the two-factor step are separate keys, so a flow that needs
            // both opens them one after the other.
            containerRegistry.RegisterDialog<LoginAppleIDView, LoginAppleIDViewModel>(PopupWindowType.LoginAppleID);
            // The two-factor view is the tool modules' (AppTrans.Module.Base), which hands its events to its own
            // view model.
            containerRegistry.RegisterDialog<TwoFactorAuthView, ModuleViewModel.Window.TwoFactorAuthViewModel>(PopupWindowType.TwoFactorAuth);
            containerRegistry.RegisterDialog<DeviceBackupPasswordView, DeviceBackupPasswordViewModel>(PopupWindowType.iOSBackupPassword);
            containerRegistry.RegisterDialog<TrustComputerView, TrustComputerViewModel>(PopupWindowType.DeviceTrustWindow);
            containerRegistry.RegisterDialog<InputPasswordView, InputPasswordViewModel>(PopupWindowType.InputPassword);
            containerRegistry.RegisterDialog<InitializeTheDeviceView, InitializeTheDeviceViewModel>(PopupWindowType.InitDevicePromptWindow);
            // The same UpdateView and UpdateViewModel pair is registered again under
            // InstallUpdateWindow, so both keys open the same view type.
            containerRegistry.RegisterDialog<UpdateView, UpdateViewModel>(PopupWindowType.UpdateWindow);
            containerRegistry.RegisterDialog<FeedBackForBetaView, FeedBackForBetaViewModel>(PopupWindowType.ApplyFeedBack);
            // Android session problems: the app was closed, the connection was lost, permissions
            // must be checked, or the default messaging app must change. The iOS step to turn off
            // Find My iPhone and the cloud prompt are also here.
            containerRegistry.RegisterDialog<AppClosedView, AppClosedViewModel>(PopupWindowType.AndroidAppClosed);
            containerRegistry.RegisterDialog<DeviceConnectionLostView, DeviceConnectionLostViewModel>(PopupWindowType.AndroidConnectionLost);
            containerRegistry.RegisterDialog<CheckPermissionsView, CheckPermissionsViewModel>(PopupWindowType.AndroidCheckPermission);
            containerRegistry.RegisterDialog<CloseFindMyiPhoneView, CloseFindMyiPhoneViewModel>(PopupWindowType.ClosseFindMyiPhone);
            containerRegistry.RegisterDialog<ChangeMesageAppView, ChangeMesageAppViewModel>(PopupWindowType.AndroidChangeMessageApp);
            containerRegistry.RegisterDialog<CloseCloudView, CloseCloudViewModel>(PopupWindowType.CloseCloudView);
            //添加检查更新界面
            containerRegistry.RegisterDialog<UpdateView, UpdateViewModel>(PopupWindowType.InstallUpdateWindow);
            // Account information, the harassment dialog and the limit window use views from the
            // shell's own Account and Limit folders.
            containerRegistry.RegisterDialog<AccountView, AccountViewModel>(PopupWindowType.AccountInfo);
            containerRegistry.RegisterDialog<HarassmentView, HarassmentViewModel>(PopupWindowType.Harassment);
            containerRegistry.RegisterDialog<LimitView, LimitViewModel>(PopupWindowType.LimitWindow);
            // Opened by the main window (activate, feedback, the beta reminder, the menu's upgrade
            // item) and not registered before: activation, feedback and the plan choice, which is
            // the upgrade window.
            containerRegistry.RegisterDialog<ActivateView, ActivateViewModel>(PopupWindowType.ActiviteWindow);
            containerRegistry.RegisterDialog<FeedBackView, FeedBackViewModel>(PopupWindowType.FeedBack);
            containerRegistry.RegisterDialog<FeedBackView, FeedBackViewModel>(PopupWindowType.FeedBackBeta);
            containerRegistry.RegisterDialog<LimitView, LimitViewModel>(PopupWindowType.ChoosePlanBeta);
            // The tool modules' own keys (AppTrans.Interactive.Enums): their other keys have the
            // same values as the ones above. The unlock and purchase windows hold the upgrade
            // window's view model (buy, and the activation form).
            containerRegistry.RegisterDialog<EncrytedView, ModuleViewModel.Window.EncrytedViewModel>(ModulePopupWindowType.EncrytedIOSbackupPassword);
            containerRegistry.RegisterDialog<ErrorDetailView, ModuleViewModel.Window.ErrorDetailViewModel>(ModulePopupWindowType.ErrorDetail);
            containerRegistry.RegisterDialog<CompareAppVersionView, ModuleViewModel.Window.CompareAppVersionViewModel>(ModulePopupWindowType.CompareApp);
            containerRegistry.RegisterDialog<WhatsAppImportView, ModuleViewModel.Window.WhatsAppImportViewModel>(ModulePopupWindowType.WhatsAppimportGuider);
            containerRegistry.RegisterDialog<InvalidDataView, ModuleViewModel.InvalidDataViewModel>(ModulePopupWindowType.InvalidData);
            containerRegistry.RegisterDialog<AppIDloginView, ModuleViewModel.Window.AppIDloginViewModel>(ModulePopupWindowType.LoginAppStoreID);
            containerRegistry.RegisterDialog<TrustAndroid, TrustAndroidViewModel>(ModulePopupWindowType.OpenTrustAndroid);
            containerRegistry.RegisterDialog<UnsuccessfulInstallDetailView, UnsuccessfulInstallDetailViewModel>(ModulePopupWindowType.UnsuccessfulInstallDetail);
            containerRegistry.RegisterDialog<AppTransferUnlock, LimitViewModel>(ModulePopupWindowType.AppTansferUnlock);
            containerRegistry.RegisterDialog<AppTransferUnlock, LimitViewModel>(ModulePopupWindowType.AppTransferFreeUnlock);
            containerRegistry.RegisterDialog<AppTranferPurchase, LimitViewModel>(ModulePopupWindowType.AppTransferPurchase);

            // The services the tool modules resolve, one instance each for the whole program.
            containerRegistry.RegisterSingleton<IAppStore, AppStoreService>();
            containerRegistry.RegisterSingleton<IAppDownload, AppDownloadService>();
            containerRegistry.RegisterSingleton<IDownload, Downloader>();
            containerRegistry.RegisterSingleton<IAppleDeviceMonitor, AppleDeviceMonitorService>();
            containerRegistry.RegisterSingleton<IAndroidDeviceMonitor, AndroidDeviceMonitorSerivce>();
            containerRegistry.RegisterSingleton<IQueryApp, QueryAppService>();
            containerRegistry.RegisterSingleton<IAppDataTransfer, AppDataTransferService>();
            containerRegistry.RegisterSingleton<IAppInstall, AppInstallService>();
            containerRegistry.RegisterSingleton<IAppTransPackage, AppTransPackageService>();
            containerRegistry.RegisterSingleton<IFindAPK, FindApk>();
        }
    }
}
