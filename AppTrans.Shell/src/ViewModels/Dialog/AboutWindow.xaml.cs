/*
 * Code-behind for a user control; its constructor only loads the XAML-defined layout.
 */
using System.Windows.Controls;

namespace AppTrans.Shell.ViewModels.Dialog
{
    /// <summary>
    /// AboutWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AboutWindow : UserControl
    {
        public AboutWindow()
        {
            InitializeComponent();
        }
    }
}
