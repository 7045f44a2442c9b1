using System.Windows.Controls;
using AppTrans.Module.Restore.ViewModels;
using Prism.Ioc;

namespace AppTrans.Module.Restore.Views.Google
{
    public partial class GoogleDeviceConnectView : UserControl
    {
        /// <summary>
        /// This view has no code-behind logic. Its view model comes from the explicit registration
        /// in RestoreModule.
        /// </summary>
        public GoogleDeviceConnectView()
        {
            InitializeComponent();
        }
    }
}
