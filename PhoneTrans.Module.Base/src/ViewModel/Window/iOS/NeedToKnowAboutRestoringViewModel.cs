/*
 * Backs a dialog with no commands or state of its own; all its behavior comes from
 * PopupWindowViewModelBase.
 */
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;

namespace PhoneTrans.Module.Base.ViewModel.Window.iOS
{
    public class NeedToKnowAboutRestoringViewModel : PopupWindowViewModelBase
    {
        public NeedToKnowAboutRestoringViewModel() : base()
        {
        }
    }
}
