/*
 * Registers the restore feature with Prism's container: one shared backup query service, a set of
 * screens each reachable by a navigation key, and explicit pairs linking views to their view
 * models. Prism calls RegisterTypes while loading the module and OnInitialized after it, so every
 * key and mapping is in place before anything navigates into these screens. Navigation keys and
 * view model pairs are kept in two separate lists, so a new screen whose view model isn't found by
 * naming convention needs an entry in both.
 */
using AppTrans.Module.Restore.ViewModels;
using AppTrans.Module.Restore.ViewModels.Google;
using AppTrans.Module.Restore.ViewModels.FromAppTrans;
using AppTrans.Module.Restore.ViewModels.iTunes;
using AppTrans.Module.Restore.ViewModels.SocialDetail;
using AppTrans.Module.Restore.Views;
using AppTrans.Module.Restore.Views.FromAppTrans;
using AppTrans.Module.Restore.Views.Google;
using AppTrans.Module.Restore.Views.iTunes;
using AppTrans.Module.Restore.Views.SocialDetail;
using calriVio.Service.BackupQuery;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Modularity;

namespace AppTrans.Module.Restore
{
    /// <summary>
    /// The module name is one string with four parts split by '&amp;'. Its third part is the same
    /// text as the home view's navigation key registered below, so the two should be kept
    /// identical.
    /// </summary>
    [Module(ModuleName = "R_Main_Title&/Images/public/nav_restore&Main_Restore_Home&2")]
    public class RestoreModule : IModule
    {
        /// <summary>
        /// Left empty: the module creates no views or services up front, and its screens are built
        /// only when something navigates to them.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {
        }

        /// <summary>
        /// Each navigation key is a plain string that callers must pass exactly as written. A
        /// mistyped key finds no registration, and the navigation fails.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // The backup lists of this module alone (iTunes backups on this computer, Google WhatsApp backups).
            containerRegistry.RegisterSingleton<IBackupQuery, BackupQueryService>();

            containerRegistry.RegisterForNavigation<RestoreHomeView>("Main_Restore_Home");
            containerRegistry.RegisterForNavigation<DeviceConnectionView>("Main_Restore_DeviceConnection");
            containerRegistry.RegisterForNavigation<GoogleLoginView>("Main_Restore_Google_Login");
            containerRegistry.RegisterForNavigation<GoogleAuthView>("Main_Restore_Google_Auth");
            containerRegistry.RegisterForNavigation<GoogleBackupListView>("Main_Restore_Google_BackList");
            containerRegistry.RegisterForNavigation<GoogleBackupDetailView>("Main_Restore_Google_BackupDetail");
            containerRegistry.RegisterForNavigation<AppTransBackupListView>("Main_Restore_AppTrans_BackList");
            containerRegistry.RegisterForNavigation<iTunesBackupListView>("Main_Restore_iTunes_BackList");
            containerRegistry.RegisterForNavigation<SocialDetailView>("Main_Restore_SocialDetail");
            containerRegistry.RegisterForNavigation<iTunesAppDataListView>("Main_Restore_iTunes_AppList");
            containerRegistry.RegisterForNavigation<AppTransAppDataListView>("Main_Restore_AppTrans_AppList");
            containerRegistry.RegisterForNavigation<RestoreTransferView>("Main_Restore_Transfer");

            containerRegistry.RegisterForNavigation<FileManagerView>("Main_Restore_AppList_FileManager");
            containerRegistry.RegisterForNavigation<FileTransferView>("Main_Restore_AppList_FileTransfer");
            containerRegistry.RegisterForNavigation<MediaManagerView>("Main_Restore_AppList_MediaManager");
            // These two keys lack the Main_Restore prefix, so callers must use them as they stand,
            // spelling included.
            containerRegistry.RegisterForNavigation<GoogleDeviceConnectView>("Google_Vertify_Connect");
            containerRegistry.RegisterForNavigation<EncryptWhatsAppGuiderView>("Google_WhatsApp_Guider");
            containerRegistry.RegisterForNavigation<ConfirmAppDataListView>("Main_Restore_ConfirmAppDataList");
            containerRegistry.RegisterForNavigation<WhatsAppStepGuiderView>("Main_Restore_GoogleWhatsAppRestoreGuider");

            // Only the pairs listed here get an explicit view model. The remaining views, such as
            // the home, device connection and media screens, rely on Prism's naming
            // convention or on their own DataContext.
            ViewModelLocationProvider.Register<GoogleLoginView, GoogleLoginViewModel>();
            ViewModelLocationProvider.Register<GoogleAuthView, GoogleAuthViewModel>();
            ViewModelLocationProvider.Register<GoogleBackupListView, GoogleBackupListViewModel>();
            ViewModelLocationProvider.Register<GoogleBackupDetailView, GoogleBackupDetailViewModel>();
            ViewModelLocationProvider.Register<AppTransBackupListView, AppTransBackupListViewModel>();
            ViewModelLocationProvider.Register<iTunesBackupListView, iTunesBackupListViewModel>();
            ViewModelLocationProvider.Register<SocialDetailView, SocialDetailViewModel>();
            ViewModelLocationProvider.Register<iTunesAppDataListView, iTunesAppDataListViewModel>();
            ViewModelLocationProvider.Register<AppTransAppDataListView, AppTransAppDataListViewModel>();
            ViewModelLocationProvider.Register<RestoreTransferView, RestoreTransferViewModel>();
            ViewModelLocationProvider.Register<FileManagerView, FileManagerViewModel>();
            ViewModelLocationProvider.Register<FileTransferView, FileTransferViewModel>();
            ViewModelLocationProvider.Register<GoogleDeviceConnectView, GoogleDeviceConnectViewModel>();
            ViewModelLocationProvider.Register<EncryptWhatsAppGuiderView, EncryptWhatsAppGuiderViewModel>();
            ViewModelLocationProvider.Register<ConfirmAppDataListView, ConfirmAppDataListViewModel>();
            // Prism consults these mappings only for views that turn on view model auto-wiring in
            // their XAML. A view that sets its own DataContext ignores them.
            ViewModelLocationProvider.Register<WhatsAppStepGuiderView, WhatsAppStepGuiderViewModel>();
        }
    }
}
