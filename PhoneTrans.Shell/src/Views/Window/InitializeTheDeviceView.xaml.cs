using System.Windows.Controls;

namespace PhoneTrans.Shell.Views.Window
{
    /// <summary>
    /// Asks to finish setting up a new iPhone (InitializeTheDeviceViewModel); it closes by itself once the phone is connected.
    /// </summary>
    public partial class InitializeTheDeviceView : UserControl
    {
        public InitializeTheDeviceView()
        {
            InitializeComponent();
        }
    }
}
