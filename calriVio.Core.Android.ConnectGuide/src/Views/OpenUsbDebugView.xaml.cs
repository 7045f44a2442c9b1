/*
 * Brand picker code-behind that passes mouse enter and leave on the brand buttons to the view
 * model, handing over the hovered button as sender.
 */
using System;
using System.Windows;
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

        private ViewModels.OpenUsbDebugViewModel ViewModel => DataContext as ViewModels.OpenUsbDebugViewModel;

        private void UserControl_Loaded(object sender, RoutedEventArgs e) => ViewModel?.LoadedCommand.Execute(e);

        /// <summary>
        /// A brand button's Tag names its UsbDebugBrandType; checking it shows that brand's steps.
        /// Checks raised while the view builds, before Loaded, are left to OnLoaded's default.
        /// </summary>
        private void Brand_Checked(object sender, RoutedEventArgs e)
        {
            if (IsLoaded && ViewModel != null)
            {
                ViewModel.UsbDebugBrandType = (Enums.UsbDebugBrandType)Enum.Parse(typeof(Enums.UsbDebugBrandType), (string)((FrameworkElement)sender).Tag);
            }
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
