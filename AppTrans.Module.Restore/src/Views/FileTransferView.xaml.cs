using System.Windows;
using System.Windows.Controls;
using AppTrans.Module.Base;

namespace AppTrans.Module.Restore.Views
{
    /// <summary>
    /// The export progress and result screen.
    /// </summary>
    public partial class FileTransferView : UserControl
    {
        public FileTransferView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as StepModuleBase)?.LoadedCommand.Execute(e);
        }
    }
}
