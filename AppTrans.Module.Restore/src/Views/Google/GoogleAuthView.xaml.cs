using System.Windows.Controls;

namespace AppTrans.Module.Restore.Views.Google
{
    /// <summary>
    /// Shown after Google blocked the sign-in: the account is unlocked in the browser, then signed
    /// in again from the previous page.
    /// </summary>
    public partial class GoogleAuthView : UserControl
    {
        public GoogleAuthView()
        {
            InitializeComponent();
        }
    }
}
