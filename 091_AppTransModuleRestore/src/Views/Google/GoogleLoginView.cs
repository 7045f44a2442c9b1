using System.Windows;
using System.Windows.Controls;
using AppTrans.Module.Restore.ViewModels.Google;
using Prism.Ioc;

namespace AppTrans.Module.Restore.Views.Google
{
    /// <summary>
    /// Google登录页面
    /// </summary>
    public partial class GoogleLoginView : UserControl
    {
        /// <summary>
        /// The view model is attached through the explicit GoogleLoginViewModel registration in
        /// RestoreModule.
        /// </summary>
        public GoogleLoginView()
        {
            InitializeComponent();
        }
    }
}
