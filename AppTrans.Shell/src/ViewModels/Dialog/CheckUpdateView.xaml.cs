/*
 * Code-behind for a user control whose constructor only calls InitializeComponent to build the
 * visual tree declared in its XAML.
 */
using calriVio.Utilities.Config;
using calriVio.Utilities.WPF.ResourcesContorler;
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Shell.ViewModels.Dialog
{
    /// <summary>
    /// CheckUpdateView.xaml 的交互逻辑
    /// </summary>
    public partial class CheckUpdateView : UserControl
    {
        public CheckUpdateView()
        {
            InitializeComponent();
        }
    }
}
