/*
 * Backs the install screen with two commands: one opens the companion app's download page in the
 * browser, the other closes the dialog.
 */
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Mvvm;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.ResourcesContorler;
using System.Windows;

namespace calriVio.Core.Android.ConnectGuide.ViewModels
{
    public class InstallOfficalAppViewModel : PopupWindowViewModelBase
    {
        public InstallOfficalAppViewModel()
        {
            CloseCommand = new DelegateCommand(OnClose);
            AppLinkCommand = new DelegateCommand(OnAppLink);
        }

        public DelegateCommand CloseCommand { get; }
        public DelegateCommand AppLinkCommand { get; }

        private void OnAppLink()
        {
            WebTool.OpenWebPage("https://download.example/app/");
        }

        private void OnClose()
        {
            // Passes false to the base class's CloseDialog, the same value the MTP screen passes
            // when skipped.
            CloseDialog(false);
        }

    }
}
