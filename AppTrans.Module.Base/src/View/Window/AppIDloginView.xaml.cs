using System.Windows;
using System.Windows.Controls;
using AppTrans.Module.Base.ViewModel.Window;

namespace AppTrans.Module.Base.View.Window {
    /// <summary>
    /// AppIDloginView.xaml 的交互逻辑
    /// </summary>
    public partial class AppIDloginView : UserControl {
        /// <summary>
        /// Login view; code-behind only loads its XAML and hands Loaded to the view model.
        /// </summary>
        public AppIDloginView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as AppIDloginViewModel)?.LoadedCommand.Execute(e);
        }
    }
}
