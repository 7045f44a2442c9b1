using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppTrans.Module.Base.ViewModel.Window;

namespace AppTrans.Module.Base.View.Window
{
    /// <summary>
    /// TwoFactorAuthView.xaml 的交互逻辑
    /// </summary>
    public partial class TwoFactorAuthView : UserControl
    {
        /// <summary>
        /// Two-factor code view; code-behind only loads its XAML and hands the view's events to
        /// the view model's commands.
        /// </summary>
        public TwoFactorAuthView()
        {
            InitializeComponent();
        }

        private TwoFactorAuthViewModel ViewModel => DataContext as TwoFactorAuthViewModel;

        private void UserControl_Loaded(object sender, RoutedEventArgs e) => ViewModel?.LoadedCommand.Execute();

        private void Number_PreviewKeyDown(object sender, KeyEventArgs e) => ViewModel?.PreviewKeyDownCommand.Execute(e);

        private void Number_PreviewTextInput(object sender, TextCompositionEventArgs e) => ViewModel?.PreviewTextInputCommand.Execute(e);

        private void Number_TextChanged(object sender, TextChangedEventArgs e) => ViewModel?.TextChangedCommand.Execute(e);

    }
}
