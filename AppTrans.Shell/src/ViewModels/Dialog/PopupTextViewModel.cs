/*
 * Backs a popup that shows a title and an optional description set from constructor arguments, and
 * closes with a result chosen by the button pressed.
 */
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Events;
using Prism.Services;
using Prism.Services.Dialogs;

namespace AppTrans.Shell.ViewModels.Dialog
{
    class PopupTextViewModel : PopupWindowViewModelBase
    {
        private string textDes;
        public string TextDes
        {
            get { return textDes; }
            set { SetProperty(ref textDes, value); }
        }

        private string textTitle;
        public string TextTitle
        {
            get { return textTitle; }
            set { SetProperty(ref textTitle, value); }
        }

        public DelegateCommand<string> BtnClickCommand { get; private set; }

        /// <summary>
        /// Des defaults to null, so TextDes stays null when only a title is given.
        /// </summary>
        public PopupTextViewModel(string Title, string Des = null)
        {
            this.BtnClickCommand = new DelegateCommand<string>(CommandExcute);
            TextTitle = Title;
            TextDes = Des;
            
        }

        private void CommandExcute(string op)
        {
            // Only the exact string OK closes with true; any other parameter, including null,
            // closes with false.
            if ("OK" == op)
            {
                base.CloseDialog(true);
            }
            else
            {
                base.CloseDialog(false);
            }
        }
    }
}
