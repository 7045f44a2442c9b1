using System.Windows;
using System.Windows.Controls;
using AppTrans.Module.Restore.ViewModels;

namespace AppTrans.Module.Restore.Views
{
    /// <summary>
    /// Shows the pictures, videos and other files of a Google WhatsApp backup and picks some for
    /// export.
    /// </summary>
    public partial class MediaManagerView : UserControl
    {
        public MediaManagerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as MediaManagerViewModel)?.LoadedCommand.Execute(e);
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (DataContext as MediaManagerViewModel)?.SelectionChangedCommand.Execute(LB_Media.SelectedItems);
        }
    }
}
