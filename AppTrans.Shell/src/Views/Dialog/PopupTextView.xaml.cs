/*
 * Code-behind for a WPF user control that only loads its XAML markup and adds no behavior of its
 * own.
 */
using AppTrans.Shell.Views;
using Prism.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace AppTrans.Shell.Views.Dialog
{
    public partial class PopupTextView : UserControl
    {
        public PopupTextView()
        {
            InitializeComponent();
        }

    }
}
