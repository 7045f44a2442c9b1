/*
 * Two-button dialog view model that adds nothing to PopupWindowViewModelBase.
 */
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Services.Dialogs;

namespace PhoneTrans.Shell.ViewModels
{
    public class PopupWindowsTwoBtnViewModel : PopupWindowViewModelBase
    {
        public PopupWindowsTwoBtnViewModel()
        {
        }
    }
}
