/*
 * Code-behind for the unlock dialog, which takes keyboard focus as soon as the pointer enters it.
 */
using AppTrans.Shell.ViewModels.Dialog;
using System.Windows.Controls;
using System.Windows.Input;

namespace AppTrans.Shell.Views.Dialog
{
    /// <summary>
    /// AppTransferUnlock.xaml 的交互逻辑
    /// </summary>
    public partial class AppTransferUnlock : UserControl
    {

        public AppTransferUnlock()
        {
            InitializeComponent();
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // Focus() does nothing on an element that is not focusable, so this must come first.
            this.Focusable = true;
            this.Focus();
        }
    }
}
