using System.Windows.Controls;
using AppTrans.Module.Restore.ViewModels;
using Prism.Ioc;

namespace AppTrans.Module.Restore.Views
{
    public partial class DeviceConnectionView : UserControl
    {
        /// <summary>
        /// No explicit view model is registered for this view in the module.
        /// </summary>
        public DeviceConnectionView()
        {
            InitializeComponent();
        }
    }
}
