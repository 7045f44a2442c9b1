using System.Windows.Controls;

namespace AppTrans.Module.Install.Views
{
    /// <summary>
    /// 设备连接
    /// </summary>
    public partial class DeviceConnectionView : UserControl
    {
        public DeviceConnectionView()
        {
            // Must run first, since it builds the named controls from the markup.
            InitializeComponent();
        }
    }
}
