/*
 * Code-behind for the permission screen's image and OK and Cancel buttons; it only loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace calriVio.Core.Android.ConnectGuide.Views
{
    /// <summary>
    /// PermissionRequestView.xaml 的交互逻辑
    /// </summary>
    public partial class PermissionRequestView : UserControl
    {
        public PermissionRequestView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) => (DataContext as ViewModels.PermissionRequestViewModel)?.LoadedCommand.Execute(e);
    }
}
