/*
 * Code-behind for a purchase dialog whose only behaviour is lifting its rendered position each
 * time its size changes.
 */
using AppTrans.Shell.ViewModels.Dialog;
using System.Windows.Controls;
using System.Windows;

namespace AppTrans.Shell.Views.Dialog
{
    /// <summary>
    /// AppTranferPurchase.xaml 的交互逻辑
    /// </summary>
    public partial class AppTranferPurchase : UserControl
    {
        public AppTranferPurchase()
        {

            InitializeComponent();

        }

        

        public void SetPosition()
        {
        }

        private void Purpue_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Subtracts 20 on every call and accumulates, so two size changes leave it 40 units
            // above its layout position.
            Vector offset = this.VisualOffset;
            offset.Y -= 20;
            this.VisualOffset = offset;
        }
    }
}
