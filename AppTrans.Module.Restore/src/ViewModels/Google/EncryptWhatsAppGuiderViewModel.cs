using System.Windows;
using AppTrans.Module.Base;
using AppTrans.Theme.Default.Controls;

namespace AppTrans.Module.Restore.ViewModels.Google
{
    /// <summary>
    /// View model of the guide page for an encrypted Google WhatsApp backup, reached once an
    /// Android phone is chosen on the device step.
    /// </summary>
    public class EncryptWhatsAppGuiderViewModel : StepModuleBase
    {
        private string homeTitle = "R_Main_Google_Title";

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home");
        }

        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
        }

        public override string HomeTitle
        {
            get => homeTitle;
            set => SetProperty(ref homeTitle, value);
        }

        public override Step CurrentStep { get; }
    }
}
