using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Window
{
    /// <summary>
    /// TwoFactorAuthView.xaml 的交互逻辑
    /// </summary>
    public partial class TwoFactorAuthView : UserControl
    {
        /// <summary>
        /// Two-factor code view; code-behind only loads its XAML.
        /// </summary>
        public TwoFactorAuthView()
        {
            InitializeComponent();
        }

    }
}
