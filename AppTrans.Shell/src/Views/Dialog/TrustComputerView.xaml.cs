/*
 * Loads its XAML and makes the control's Height follow the height reported by a size-changed
 * event.
 */
using System.Windows;
using System.Windows.Controls;


namespace AppTrans.Shell.Views.Dialog
{
    public partial class TrustComputerView : UserControl
    {
        public TrustComputerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting Height explicitly ties the control's height to the sender's new height; width is
        /// untouched.
        /// </summary>
        private void StackPanel_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            this.Height = e.NewSize.Height;
        }
    }
}
