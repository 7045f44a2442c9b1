/*
 * Code-behind for the confirmation view that grows its own height to fit its content panel.
 */
using System.Windows;
using System.Windows.Controls;
using AppTrans.Interactive.EventMessage;

namespace AppTrans.Module.Base.View
{
    /// <summary>
    /// ConfirmationView.xaml 的交互逻辑
    /// </summary>
    public partial class ConfirmationView : UserControl
    {
        public ConfirmationView()
        {
            InitializeComponent();
        }

        private void StackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Adds BPanel's height and the surrounding margins to the new panel height: for
            // example, 100 + 40 + 10 + 5 + 5 gives a height of 160.
            Height = e.NewSize.Height + BPanel.ActualHeight +
                     BPanel.Margin.Bottom + Dpanel.Margin.Top + Dpanel.Margin.Bottom;
        }

    }
}
