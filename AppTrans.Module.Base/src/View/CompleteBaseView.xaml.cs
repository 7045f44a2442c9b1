/*
 * Code-behind for the completion view; it only loads the view's XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Base.View
{
    /// <summary>
    /// CompleteBaseView.xaml 的交互逻辑
    /// </summary>
    public partial class CompleteBaseView : UserControl
    {
        public CompleteBaseView()
        {
            InitializeComponent();
        }
    }
}
