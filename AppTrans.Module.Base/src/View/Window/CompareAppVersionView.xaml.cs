/*
 * Code-behind for the app version comparison view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Window
{
    /// <summary>
    /// CompareAppVersionView.xaml 的交互逻辑
    /// </summary>
    public partial class CompareAppVersionView : UserControl
    {
        public CompareAppVersionView()
        {
            InitializeComponent();
        }
    }
}
