using System.Windows.Controls;

namespace AppTrans.Shell.Views.Dialog
{
    /// <summary>
    /// The activation form (e-mail and licence code) of the unlock, purchase and activation
    /// dialogs; it binds to the activation view model of the dialog that holds it.
    /// </summary>
    public partial class RegisterView : UserControl
    {
        public RegisterView()
        {
            InitializeComponent();
        }
    }
}
