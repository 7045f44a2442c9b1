using System.Windows.Controls;

namespace PhoneTrans.Shell.Views.Window
{
    /// <summary>
    /// Asks to unlock the iPhone with its passcode (InputPasswordViewModel); it closes by itself once the phone is unlocked.
    /// </summary>
    public partial class InputPasswordView : UserControl
    {
        public InputPasswordView()
        {
            InitializeComponent();
        }
    }
}
