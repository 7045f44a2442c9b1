/*
 * One-button dialog view model; all behaviour is inherited from PopupWindowViewModelBase.
 */
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Services.Dialogs;

namespace PhoneTrans.Shell.ViewModels
{
    public class PopupWindowsOneBtnViewModel : PopupWindowViewModelBase
    {
        public PopupWindowsOneBtnViewModel()
        {
         
        }
           
    }
}
