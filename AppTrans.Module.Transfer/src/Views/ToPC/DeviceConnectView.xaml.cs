namespace AppTrans.Module.Transfer.Views.ToPC
{
    using System.Windows;
    using System.Windows.Controls;
    using AppTrans.Module.Transfer.ViewModels.ToPC;

    /// <summary>
    /// DeviceConnectionView.xaml 的交互逻辑
    /// </summary>
    public partial class DeviceConnectView : UserControl
    {
        /// <summary>
        /// Builds the ToPC connection page from its XAML.
        /// </summary>
        public DeviceConnectView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as DeviceConnectViewModel)?.LoadedCommand.Execute(e);
        }

        /// <summary>
        /// A device marked as the source: the view model's DeviceSelectionChanged.
        /// </summary>
        private void Device_Checked(object sender, RoutedEventArgs e)
        {
            (DataContext as DeviceConnectViewModel)?.DeviceSelectionChanged.Execute(null);
        }
    }
}
