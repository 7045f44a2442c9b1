/*
 * Backs a two-button confirmation popup. The Continue and Cancel commands differ only in the flag
 * they pass to the base CloseDialog: true for continue and false for cancel.
 */
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;

namespace AppTrans.Shell.ViewModels.AndroidGuide
{
    public class TrustAndroidViewModel:PopupWindowViewModelBase
    {
        public TrustAndroidViewModel()
        {
            ContinueCommand = new DelegateCommand(OnContinue);
            CancelCommand = new DelegateCommand(OnCancel);
        }

        private void OnContinue()
        {
            CloseDialog(true);
        }

        private void OnCancel()
        {
            CloseDialog(false);
        }

        public DelegateCommand ContinueCommand { get; }
        public DelegateCommand CancelCommand { get; }
    }
}
