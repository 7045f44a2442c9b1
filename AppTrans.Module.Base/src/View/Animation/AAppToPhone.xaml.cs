/*
 * Code-behind for an animation user control; it only loads the control's XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Animation
{
    /// <summary>
    /// AAppToPhone.xaml 的交互逻辑
    /// </summary>
    public partial class AAppToPhone : UserControl
    {
        public AAppToPhone()
        {
            InitializeComponent();
        }
    }
}
