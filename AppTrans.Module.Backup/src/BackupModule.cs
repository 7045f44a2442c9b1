/*
 * Registers the backup feature's pages with Prism's container so the region manager can navigate
 * to them by string key. The Module attribute carries the module's name string, and OnInitialized
 * does nothing.
 */
using Prism.Ioc;
using Prism.Modularity;
using AppTrans.Module.Backup.Views;
using AppTrans.Module.Backup.ViewModels;

namespace AppTrans.Module.Backup
{
    [Module(ModuleName = "B_Main_Title&/Images/public/nav_backup&Main_Backup_Home&3")]
    public class BackupModule : IModule
    {
        public void OnInitialized(IContainerProvider containerProvider)
        {
            
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // BackupHomeView is registered without an explicit view model, unlike the three flow
            // pages below.
            containerRegistry.RegisterForNavigation<BackupHomeView>("Main_Backup_Home");
            containerRegistry.RegisterForNavigation<DeviceConnectionView, DeviceConnectionViewModel>("AppBackup_DeviceConnection");
            containerRegistry.RegisterForNavigation<AppDatalistView, AppDataListViewModel>("AppBackup_AppDataList");
            containerRegistry.RegisterForNavigation<TransferView, TransferViewModel>("AppBackup_Transfer");
        }
    }
}
