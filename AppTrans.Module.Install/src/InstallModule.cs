/*
 * Registers the install module's views with Prism so that region navigation can resolve each view
 * by its string key.
 */
using AppTrans.Module.Install.ViewModels;
using AppTrans.Module.Install.Views;
using Prism.Ioc;
using Prism.Modularity;

namespace AppTrans.Module.Install
{
    /// <summary>
    /// The module name packs several '&amp;'-separated fields, and one of them matches the home
    /// view's navigation key below.
    /// </summary>
    [Module(ModuleName = "I_Main_Title&/Images/public/nav_install&Main_Install_Home&4")]
    public class InstallModule : IModule
    {
        public void OnInitialized(IContainerProvider containerProvider) { }

        /// <summary>
        /// The home view is registered without an explicit view model, unlike the other two.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            ////install main home
            containerRegistry.RegisterForNavigation<InstallHomeView>("Main_Install_Home");
            //1.Device to connect
            containerRegistry.RegisterForNavigation<DeviceConnectionView, DeviceConnectionViewModel>("Main_Install_DeviceConnection");
            //3.Transfer app
            containerRegistry.RegisterForNavigation<TransferAppView, TransferAppViewModel>("AppInstall_TransferApp");
        }
    }
}
