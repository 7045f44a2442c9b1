/*
 * Code-behind for the error detail view; it only loads the view's XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Window
{
    /// <summary>
    /// ErrorDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class ErrorDetailView : UserControl
    {
        public ErrorDetailView()
        {
            InitializeComponent();
        }
    }
}
