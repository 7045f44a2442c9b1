namespace AppTrans.Module.Transfer.Views.ToPC
{
    using System.Windows.Controls;

    /// <summary>
    /// DeviceConnectionView.xaml 的交互逻辑
    /// </summary>
    public partial class DeviceConnectView : UserControl
    {
        /// <summary>
        /// Builds the ToPC connection page from its XAML.
        /// </summary>
        public DeviceConnectView()
        {
            InitializeComponent();
        }
    }
}
