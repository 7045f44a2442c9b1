/*
 * Code-behind for a control whose own Height follows the rendered height of its StackPanel, so the
 * control grows and shrinks with its content.
 */
using System.Windows.Controls;

namespace PhoneTrans.Shell.Views.Window.Android
{
    /// <summary>
    /// ChangeMesageAppView.xaml 的交互逻辑
    /// </summary>
    public partial class ChangeMesageAppView : UserControl
    {
        public ChangeMesageAppView()
        {
            InitializeComponent();
        }

        private void StackPanel_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            this.Height = e.NewSize.Height;
        }
    }
}
