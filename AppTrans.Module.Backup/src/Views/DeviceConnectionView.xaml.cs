using AppTrans.Module.Backup.ViewModels;
using AppTrans.Module.Base;
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Backup.Views
{
    public partial class DeviceConnectionView : UserControl
    {
        /// <summary>
        /// Loads the XAML that declares NextBtn.
        /// </summary>
        public DeviceConnectionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand, which lists the connected devices.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as StepModuleBase)?.LoadedCommand.Execute(e);
        }

        /// <summary>
        /// Hands a change of the chosen device to the view model's DeviceSelectionChanged.
        /// </summary>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (DataContext as DeviceConnectionViewModel)?.DeviceSelectionChanged.Execute(e);
        }
    }
}
