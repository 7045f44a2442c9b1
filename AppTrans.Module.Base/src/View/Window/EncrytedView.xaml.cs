using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Window
{
    /// <summary>
    /// The password of an encrypted device backup (EncrytedViewModel); code-behind only loads its
    /// XAML.
    /// </summary>
    public partial class EncrytedView : UserControl
    {
        public EncrytedView()
        {
            InitializeComponent();
        }
    }
}
