/*
 * Apple ID sign-in list: the code-behind hands the view's Loaded event (its source is this view)
 * and each password box's focus changes, with the row's account, to the view model's commands.
 */
using System.Windows;
using System.Windows.Controls;
using PhoneTrans.Module.Base.Models;
using PhoneTrans.Module.Base.ViewModel;

namespace PhoneTrans.Module.Base.View
{
    public partial class LoginAppleIDView : UserControl
    {
        public LoginAppleIDView()
        {
            InitializeComponent();
        }

        private LoginAppleIDViewModel ViewModel => DataContext as LoginAppleIDViewModel;

        private void UserControl_Loaded(object sender, RoutedEventArgs e) => ViewModel?.LoadedCommand.Execute(e);

        private void Password_GotFocus(object sender, RoutedEventArgs e) => ViewModel?.GotFocusCommand.Execute((sender as FrameworkElement)?.DataContext as AppleIDLoginModel);

        private void Password_LostFocus(object sender, RoutedEventArgs e) => ViewModel?.LostFocusCommand.Execute((sender as FrameworkElement)?.DataContext as AppleIDLoginModel);
    }
}
