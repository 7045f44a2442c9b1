/*
 * WPF user control code-behind; all content comes from its XAML, loaded by InitializeComponent in
 * the constructor.
 */
using AppTrans.Shell.Views;
using Prism.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace AppTrans.Shell.Views.Dialog
{
    public partial class iOSConnectGuideView : UserControl
    {
        public iOSConnectGuideView()
        {
            InitializeComponent();
        }
    }
}
