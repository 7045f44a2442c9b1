/*
 * Code-behind for a WPF user control that only loads its XAML content and adds no state or
 * behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Animation
{
    /// <summary>
    /// APhoneBackup.xaml 的交互逻辑
    /// </summary>
    public partial class APhoneBackup : UserControl
    {
        public APhoneBackup()
        {
            InitializeComponent();
        }                             
    }
}
