/*
 * Forwards the device connection view's loading, device selection and file drag-and-drop events to
 * the view model's commands, passing the raw event args through.
 */
using AppTrans.Module.Install.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Install.Views
{
    /// <summary>
    /// 设备连接
    /// </summary>
    public partial class DeviceConnectionView : UserControl
    {
        public DeviceConnectionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is null whenever DataContext is unset or of another type, and each handler then
        /// does nothing.
        /// </summary>
        private DeviceConnectionViewModel ViewModel => DataContext as DeviceConnectionViewModel;

        // The events are handed to the view model's commands.
        private void UserControl_Loaded(object sender, RoutedEventArgs e) => ViewModel?.LoadedCommand.Execute(e);

        private void Custom_CBX_SelectionChanged(object sender, SelectionChangedEventArgs e) => ViewModel?.DeviceSelectionChanged.Execute(e);

        /// <summary>
        /// The drag handlers pass the DragEventArgs on, so the view model receives the dragged data
        /// itself.
        /// </summary>
        private void Grid_DragEnter(object sender, DragEventArgs e) => ViewModel?.FileDragEnterCommand.Execute(e);

        private void Grid_DragLeave(object sender, DragEventArgs e) => ViewModel?.FileDragLeaveCommand.Execute(e);

        private void Grid_Drop(object sender, DragEventArgs e) => ViewModel?.FileDropCommand.Execute(e);
    }
}
