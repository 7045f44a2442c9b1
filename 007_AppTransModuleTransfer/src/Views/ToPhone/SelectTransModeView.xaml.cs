namespace AppTrans.Module.Transfer.Views.ToPhone
{
    using System.Windows.Controls;

    /// <summary>
    /// SelectTransModeView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectTransModeView : UserControl
    {
        /// <summary>
        /// Builds the ToPhone page for choosing the transfer mode from its XAML.
        /// </summary>
        public SelectTransModeView()
        {
            InitializeComponent();
        }
    }
}
