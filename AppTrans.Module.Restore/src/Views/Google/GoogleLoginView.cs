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

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as GoogleLoginViewModel)?.LoadedCommand.Execute(e);
        }

        private void Input_GotFocus(object sender, RoutedEventArgs e)
        {
            (DataContext as GoogleLoginViewModel)?.GotFocusCommand.Execute(e);
        }

        /// <summary>
        /// A password box can't be bound: its text goes to the view model as it is typed.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is GoogleLoginViewModel viewModel)
            {
                viewModel.Password = ((PasswordBox)sender).Password;
            }
        }
    }
}
