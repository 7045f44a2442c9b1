/*
 * Serves as the first step of the backup flow, which starts either from the user's backup command
 * or automatically from a redirect. OnNavigatedTo stores any RedirectInfo passed in. OnLoaded then
 * forwards to the device connection page with a fresh BackupParameter that carries that
 * RedirectInfo. Both paths pass a new BackupParameter under the key that the later pages read.
 */
using AppTrans.Interactive.EventMessage.Models;
using AppTrans.Module.Backup.Models;
using AppTrans.Module.Base;
using calriVio.Analysis.GoogleTracing;
using calriVio.Utilities.BuyLink;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Windows;
using AppTrans.Theme.Default.Controls;

namespace AppTrans.Module.Backup.ViewModels
{
    public class BackupHomeViewModel : StepModuleBase
    {
        /// <summary>
        /// Held from navigation until the view loads, because the redirect is acted on only in
        /// OnLoaded.
        /// </summary>
        private RedirectInfo _redirectInfo;
        public DelegateCommand BackupCommand { get; }


        public BackupHomeViewModel()
        {
            BackupCommand = new DelegateCommand(OnBackupCommand);

        }


        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            CommonInfo.GetInstance().ScreenName = "Hompage Show";
            if(navigationContext.Parameters.ContainsKey("RedirectInfo"))
            {
                _redirectInfo = navigationContext.Parameters.GetValue<RedirectInfo>("RedirectInfo");  
            }
            // Resets the purchase link mode each time the home page is shown.
            BuyModelLinkManager.GetInstance().BuyModelLinks = BuyModelLinks.None;
            base.OnNavigatedTo(navigationContext);
        }

        void OnBackupCommand()
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Backup, EventAction.AB_Click_homepage_backup_button_to_start, "By:Click");
            NavigationParameters param = new NavigationParameters();
            param.Add("BackupParameter", new BackupParameter());
            // Advances the step state before navigating away.
            this.OnNext();
            ToNextPage("AppBackup_DeviceConnection", param);
        }
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            if (_redirectInfo != null)
            {
                if (!String.IsNullOrEmpty(_redirectInfo.PageRegionName))
                {
                    // After navigating, PageRegionName is cleared on the RedirectInfo in
                    // NavigationParameters, so a later load with that object does not redirect
                    // again.
                    NavigationParameters param = new NavigationParameters();
                    param.Add("BackupParameter", new BackupParameter() {RedirectInfo = _redirectInfo});
                    ToNextPage("AppBackup_DeviceConnection", param);
                    (NavigationParameters["RedirectInfo"] as RedirectInfo).PageRegionName = null;
                }
            }
            
        }
        /// <summary>
        /// Always empty; assignments are ignored.
        /// </summary>
        public override string HomeTitle
        {
            get { return ""; }
            set { }
        }

        public override AppTrans.Theme.Default.Controls.Step CurrentStep => Step.Home;

    }
}
