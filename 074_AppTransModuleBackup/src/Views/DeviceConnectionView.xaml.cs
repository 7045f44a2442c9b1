using System.Windows.Controls;

namespace AppTrans.Module.Backup.Views
{
    public partial class DeviceConnectionView : UserControl
    {
        /// <summary>
        /// Loads the XAML that declares NextBtn.
        /// </summary>
        public DeviceConnectionView()
        {
            InitializeComponent();
        }
    }
}
