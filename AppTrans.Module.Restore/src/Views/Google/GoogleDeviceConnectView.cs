/*
 * Forwards the Google device connection screen's Loaded event to GoogleDeviceConnectViewModel's
 * LoadedCommand after initializing its XAML. Nothing happens when the DataContext is not that view
 * model.
 */
using System.Windows;
using System.Windows.Controls;
using AppTrans.Module.Restore.ViewModels.Google;
using AppTrans.Module.Restore.ViewModels;
using Prism.Ioc;

namespace AppTrans.Module.Restore.Views.Google
{
    public partial class GoogleDeviceConnectView : UserControl
    {
        public GoogleDeviceConnectView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as GoogleDeviceConnectViewModel)?.LoadedCommand.Execute(e);
        }
    }
}
