namespace AppTrans.Module.Transfer.Views.ToPhone
{
    using System.Windows;
    using System.Windows.Controls;
    using AppTrans.Module.Transfer.ViewModels.ToPhone;

    /// <summary>
    /// DeviceConnectView.xaml 的交互逻辑
    /// </summary>
    public partial class DeviceConnectView : UserControl
    {
        /// <summary>
        /// Builds the ToPhone connection page from its XAML.
        /// </summary>
        public DeviceConnectView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event (sent by this view) to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as DeviceConnectViewModel)?.LoadedCommand.Execute(e);
        }

        /// <summary>
        /// A device marked as source or target: the view model's DeviceSelectionChanged.
        /// </summary>
        private void Device_Checked(object sender, RoutedEventArgs e)
        {
            (DataContext as DeviceConnectViewModel)?.DeviceSelectionChanged.Execute(null);
        }
    }
}
