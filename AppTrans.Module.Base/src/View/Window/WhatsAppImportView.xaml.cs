/*
 * Code-behind for the WhatsApp import view; it only loads the view's XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Window {
    /// <summary>
    /// WhatsAppImportView.xaml 的交互逻辑
    /// </summary>
    public partial class WhatsAppImportView : UserControl {
        public WhatsAppImportView()
        {
            InitializeComponent();
        }
    }
}
