/*
 * Backs a popup that shows a title, an image and an optional description, all set once from
 * constructor arguments. BtnClickCommand closes the dialog with true or false depending on its
 * string parameter. HelpBtnClickCommand runs a callback that the view supplies.
 */
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Events;
using Prism.Services;
using System.Windows.Media;
using Prism.Services.Dialogs;

namespace AppTrans.Shell.ViewModels.Dialog
{
    class PopupImageViewModel : PopupWindowViewModelBase
    {
        /// <summary>
        /// Callback type that a bound help button passes as its command parameter.
        /// </summary>
        public delegate void HelpBtnHandler();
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

        private ImageSource imgSoucePath;
        public ImageSource ImgSoucePath
        {
            get { return imgSoucePath; }
            set { SetProperty(ref imgSoucePath, value); }
        }
        public DelegateCommand<string> BtnClickCommand { get; private set; }
        public DelegateCommand<HelpBtnHandler> HelpBtnClickCommand { get; private set; }

        public PopupImageViewModel(string Title, ImageSource SoucePath, string Des = null)
        {
            BtnClickCommand = new DelegateCommand<string>(CommandExcute);
            HelpBtnClickCommand = new DelegateCommand<HelpBtnHandler>(OnHelpClick);
            TextTitle = Title;
            ImgSoucePath = SoucePath;
            TextDes = Des;
        }

        private void OnHelpClick(HelpBtnHandler func)
        {
            // A null callback does nothing.
            func?.Invoke();
        }

        private void CommandExcute(string op)
        {
            // Only the exact, case-sensitive string OK gives true; ok, Cancel or null all close
            // with false.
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
