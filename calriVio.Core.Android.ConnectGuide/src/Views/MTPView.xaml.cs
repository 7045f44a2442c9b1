/*
 * Code-behind for the three-image MTP guide; it only builds the XAML visuals.
 */
using System.Windows;
using System.Windows.Controls;

namespace calriVio.Core.Android.ConnectGuide.Views
{
    /// <summary>
    /// MTPView.xaml 的交互逻辑
    /// </summary>
    public partial class MTPView : UserControl
    {
        public MTPView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) => (DataContext as ViewModels.MTPViewModel)?.LoadedCommand.Execute(e);
    }
}
