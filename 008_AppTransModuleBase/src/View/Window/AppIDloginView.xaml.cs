using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Window {
    /// <summary>
    /// AppIDloginView.xaml 的交互逻辑
    /// </summary>
    public partial class AppIDloginView : UserControl {
        /// <summary>
        /// Login view; code-behind only loads its XAML.
        /// </summary>
        public AppIDloginView()
        {
            InitializeComponent();
        }
    }
}
