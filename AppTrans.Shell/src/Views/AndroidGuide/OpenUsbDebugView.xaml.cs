/*
 * Code-behind for the USB debugging guide, passing pointer enter and leave events, with the
 * element that raised them, to its view model, which decides the response.
 */
using System.Windows.Controls;
using AppTrans.Shell.ViewModels;
using AppTrans.Shell.ViewModels.AndroidGuide;
using System.Windows.Input;
using System.Windows;

namespace AppTrans.Shell.Views.AndroidGuide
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
        /// The DataContext must be an OpenUsbDebugViewModel; if it is null or of any other type,
        /// the cast throws.
        /// </summary>
        private void MouseEnter(object sender, MouseEventArgs e)
        {
            ((OpenUsbDebugViewModel)this.DataContext).MouseEnter(sender);
        }
        private void MouseLeave(object sender, MouseEventArgs e)
        {
            ((OpenUsbDebugViewModel)this.DataContext).MouseLeave(sender);
        }

    }
}
