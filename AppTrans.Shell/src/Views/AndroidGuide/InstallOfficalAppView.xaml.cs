/*
 * Code-behind for an Android guide step control; it only loads its XAML layout and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Shell.Views.AndroidGuide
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
