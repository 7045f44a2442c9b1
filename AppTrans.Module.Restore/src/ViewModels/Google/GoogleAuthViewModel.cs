using System.Windows;
using AppTrans.Module.Base;
using AppTrans.Theme.Default.Controls;

namespace AppTrans.Module.Restore.ViewModels.Google
{
    /// <summary>
    /// View model of the page shown after Google blocked the sign-in by other apps: the sign-in
    /// page has opened Google's unlock page; going back signs in again.
    /// </summary>
    public class GoogleAuthViewModel : StepModuleBase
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
