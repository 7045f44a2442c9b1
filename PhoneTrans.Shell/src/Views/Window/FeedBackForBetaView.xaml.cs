using System.Windows;
using System.Windows.Controls;
using PhoneTrans.Shell.ViewModels.Window;

namespace PhoneTrans.Shell.Views.Window
{
    /// <summary>
    /// The beta sign-up form (FeedBackForBetaViewModel); a field that gets the focus clears the
    /// error shown.
    /// </summary>
    public partial class FeedBackForBetaView : UserControl
    {
        public FeedBackForBetaView()
        {
            InitializeComponent();
        }

        private void Field_GotFocus(object sender, RoutedEventArgs e) => (DataContext as FeedBackForBetaViewModel)?.FocusCommand.Execute(null);
    }
}
