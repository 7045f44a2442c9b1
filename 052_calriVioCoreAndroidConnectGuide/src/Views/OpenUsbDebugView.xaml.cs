/*
 * Brand picker code-behind that passes mouse enter and leave on the brand buttons to the view
 * model, handing over the hovered button as sender.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace calriVio.Core.Android.ConnectGuide.Views
{
    /// <summary>
    /// OpenUsbDebugView.xaml 的交互逻辑
    /// </summary>
    public partial class OpenUsbDebugView : UserControl
    {
        public OpenUsbDebugView()
        {
            InitializeComponent();
        }

        private void SamsungRadioButton_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void SamsungRadioButton_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Requires DataContext to be an OpenUsbDebugViewModel; any other or a null context makes
        /// the cast or the call throw.
        /// </summary>
        private void MouseEnter(object sender, MouseEventArgs e)
        {
            ((ViewModels.OpenUsbDebugViewModel)this.DataContext).MouseEnter(sender);
        }

        private void MouseLeave(object sender, MouseEventArgs e)
        {
            ((ViewModels.OpenUsbDebugViewModel)this.DataContext).MouseLeave(sender);
        }
    }
}
