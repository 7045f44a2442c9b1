/*
 * Drives the home step of the install flow. Arriving on the page sets the shared analytics screen
 * name and buy-link choice on their singletons before the base navigation logic runs. Invoking the
 * install command logs a click event, advances the step and opens the device connection page. It
 * passes that page an install parameter with an empty package list.
 */
using AppTrans.Module.Base;
using calriVio.Analysis.GoogleTracing;
using calriVio.Utilities.BuyLink;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System.Collections.Generic;
using System.Windows;
using AppTrans.Theme.Default.Controls;
using AppTrans.Module.Install.Models;

namespace AppTrans.Module.Install.ViewModels
{
    class InstallHomeViewModel : StepModuleBase
    {
        public override Step CurrentStep => Step.Home;

        /// <summary>
        /// The home title is always empty, and anything assigned to it is discarded.
        /// </summary>
        public override string HomeTitle { get => ""; set { } }

        public DelegateCommand InstallCommand { get; }

        public InstallHomeViewModel()
        {
            InstallCommand = new DelegateCommand(onInstallCommand);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            CommonInfo.GetInstance().ScreenName = "Hompage Show";
            BuyModelLinkManager.GetInstance().BuyModelLinks = BuyModelLinks.MainLink;
            // The singletons are set before the base call, so anything the base handler reads from
            // them already sees the home values.
            base.OnNavigatedTo(navigationContext);
        }

        private void onInstallCommand()
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.AppTrans, EventAction.APP_INS, "By:Click");
            NavigationParameters param = new NavigationParameters();
            // The next page receives a non-null but empty package path list under the
            // "InstallParameter" key.
            param.Add("InstallParameter", new InstallParameter { PacksPath = new List<string>()});
            OnNext();
            ToNextPage("Main_Install_DeviceConnection", param, true);
        }

        /// <summary>
        /// Nothing happens on load for this step.
        /// </summary>
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
        }
    }
}
