/*
 * Code-behind for the MTP guide control, which only loads its XAML layout and has no other
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Shell.Views.AndroidGuide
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
    }
}
