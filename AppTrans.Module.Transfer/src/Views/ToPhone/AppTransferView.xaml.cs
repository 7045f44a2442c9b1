namespace AppTrans.Module.Transfer.Views.ToPhone
{
    using System.Windows;
    using System.Windows.Controls;
    using AppTrans.Module.Transfer.ViewModels.ToPhone;

    /// <summary>
    /// The phone-to-phone transfer in progress and its result (the progress panel is the base
    /// module's); the QR code links the apps of an Android-to-iPhone transfer.
    /// </summary>
    public partial class AppTransferView : UserControl
    {
        public AppTransferView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand, which starts the transfer.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as AppTransferViewModel)?.LoadedCommand.Execute(e);
        }
    }
}
