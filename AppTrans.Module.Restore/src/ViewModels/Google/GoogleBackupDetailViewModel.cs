using System.IO;
using System.Windows;
using AppTrans.Module.Base;
using AppTrans.Module.Restore.Parameter;
using AppTrans.Theme.Default.Controls;
using calriVio.Service.BackupQuery.Services.Google.Model;
using Prism.Commands;
using Prism.Regions;

namespace AppTrans.Module.Restore.ViewModels.Google
{
    /// <summary>
    /// View model of the details page of a downloaded Google WhatsApp backup (the backup list's
    /// CurrentGoogleBackup); Next opens its chats on the chat page.
    /// </summary>
    public class GoogleBackupDetailViewModel : StepModuleBase
    {
        private RestoreParameter _restoreParameter;
        private InfoModel _currentGoogleBackup;
        private string homeTitle = "R_Main_Google_Title";

        public GoogleBackupDetailViewModel()
        {
            NextCommand = new DelegateCommand(OnNextPage);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            if (NavigationParameters.ContainsKey("RestoreParameter"))
            {
                _restoreParameter = NavigationParameters.GetValue<RestoreParameter>("RestoreParameter");
            }
            CurrentGoogleBackup = _restoreParameter.CurrentGoogleBackup;
        }

        /// <summary>
        /// A downloaded backup keeps WhatsApp's files (Databases/msgstore.db, Media) in its "files"
        /// folder, where calriVio.Service.iTunesBackup.AppDataTransfer and the media page read them.
        /// </summary>
        private void OnNextPage()
        {
            _restoreParameter.SocialGBackupPath = Path.Combine(CurrentGoogleBackup.BackupPath, "files");
            NavigationParameters = new NavigationParameters() { { "RestoreParameter", _restoreParameter } };
            ToNextPage("Main_Restore_SocialDetail", NavigationParameters);
        }

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home");
        }

        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
        }

        public InfoModel CurrentGoogleBackup
        {
            get => _currentGoogleBackup;
            set => SetProperty(ref _currentGoogleBackup, value);
        }

        public DelegateCommand NextCommand { get; }

        public override string HomeTitle
        {
            get => homeTitle;
            set => SetProperty(ref homeTitle, value);
        }

        public override Step CurrentStep { get; }
    }
}
