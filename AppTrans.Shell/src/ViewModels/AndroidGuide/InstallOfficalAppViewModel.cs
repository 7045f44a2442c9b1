/*
 * View model for a popup that either opens, in a web page, the address held under the resource key
 * kAndroidApkUrl or closes the dialog with a false result.
 */
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Events;
using Prism.Services;
using AppTrans.Shell.ViewModels;
using calriVio.Utilities.TWeb;
using Prism.Services.Dialogs;

namespace AppTrans.Shell.ViewModels.AndroidGuide
{   
    public class InstallOfficalAppViewModel : PopupWindowViewModelBase
    {
        public DelegateCommand CloseCommand { get; private set; }
        public DelegateCommand AppLinkCommand { get; private set; }
        public InstallOfficalAppViewModel()
        {
            CloseCommand = new DelegateCommand(OnClose);
            AppLinkCommand = new  DelegateCommand(OnAppLink);
        }

        private void OnAppLink()
        {
            // The address is read from resources on each click, so it follows whatever that key
            // currently holds.
            WebTool.OpenWebPage(GetResourceValue("kAndroidApkUrl"));
        }

        private void OnClose()
        {
            CloseDialog(false);
        }
    }
}
