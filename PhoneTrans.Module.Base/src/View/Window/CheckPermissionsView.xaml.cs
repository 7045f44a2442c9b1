/*
 * Shown while the Android permission check runs; the code-behind hands the view's Loaded event to
 * the view model, which finds the dialog's window from it.
 */
using System.Windows;
using System.Windows.Controls;
using PhoneTrans.Module.Base.ViewModel.Window;

namespace PhoneTrans.Module.Base.View.Window
{
    public partial class CheckPermissionsView : UserControl
    {
        public CheckPermissionsView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) => (DataContext as CheckPermissionsViewModel)?.ControlLoadedCommand.Execute(e);
    }
}
