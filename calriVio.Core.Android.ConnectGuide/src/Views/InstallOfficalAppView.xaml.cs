/*
 * Code-behind for the install screen with a QR image, title and tip; it only builds the XAML
 * visuals.
 */
using System.Windows;
using System.Windows.Controls;

namespace calriVio.Core.Android.ConnectGuide.Views
{
    /// <summary>
    /// InstallOfficalAppView.xaml 的交互逻辑
    /// </summary>
    public partial class InstallOfficalAppView : UserControl
    {
        public InstallOfficalAppView()
        {
            InitializeComponent();
        }
    }
}
