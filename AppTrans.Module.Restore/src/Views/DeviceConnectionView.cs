/*
 * Forwards the device connection screen's Loaded and list selection events to commands on the
 * DeviceConnectionViewModel in its DataContext. If the DataContext is null or of another type, the
 * events are dropped.
 */
using System.Windows;
using System.Windows.Controls;
using AppTrans.Module.Restore.ViewModels;
using Prism.Ioc;

namespace AppTrans.Module.Restore.Views
{
    public partial class DeviceConnectionView : UserControl
    {
        public DeviceConnectionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as DeviceConnectionViewModel)?.LoadedCommand.Execute(e);
        }

        /// <summary>
        /// The whole SelectionChangedEventArgs is passed, so the command sees both the added and
        /// the removed items.
        /// </summary>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (DataContext as DeviceConnectionViewModel)?.DeviceSelectionChanged.Execute(e);
        }
    }
}
