/*
 * The window that hosts every dialog (IOCRegister registers it with the dialog service): the
 * service puts the dialog's view in it as its content, with the view model as its data context,
 * and closes it when the view model asks, keeping the result here for the one who opened it.
 */
using calriVio.ModernTheme;
using Prism.Services.Dialogs;

namespace PhoneTrans.Shell
{
    public partial class PopupWindow : ModernWindows, IDialogWindow
    {
        public PopupWindow()
        {
            InitializeComponent();
        }

        public IDialogResult Result { get; set; }
    }
}
