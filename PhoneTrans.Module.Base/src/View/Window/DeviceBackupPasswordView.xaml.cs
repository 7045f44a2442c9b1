using System.Windows.Controls;

namespace PhoneTrans.Module.Base.View.Window
{
    public partial class DeviceBackupPasswordView : UserControl
    {
        public DeviceBackupPasswordView()
        {
            InitializeComponent();
        }
    }
}
