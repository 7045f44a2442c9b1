namespace AppTrans.Module.Transfer.Views.ToPhone
{
    using System.Windows.Controls;

    /// <summary>
    /// DeviceConnectView.xaml 的交互逻辑
    /// </summary>
    public partial class DeviceConnectView : UserControl
    {
        /// <summary>
        /// Builds the ToPhone connection page from its XAML.
        /// </summary>
        public DeviceConnectView()
        {
            InitializeComponent();
        }
    }
}
