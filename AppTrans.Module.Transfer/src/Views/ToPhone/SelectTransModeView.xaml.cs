namespace AppTrans.Module.Transfer.Views.ToPhone
{
    using System.Windows;
    using System.Windows.Controls;
    using AppTrans.Module.Transfer.ViewModels.ToPhone;

    /// <summary>
    /// SelectTransModeView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectTransModeView : UserControl
    {
        /// <summary>
        /// Builds the ToPhone page for choosing the transfer mode from its XAML.
        /// </summary>
        public SelectTransModeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as SelectTransModeViewModel)?.LoadedCommand.Execute(e);
        }
    }
}
