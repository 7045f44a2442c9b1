using System.Windows;
using System.Windows.Controls;
using AppTrans.Module.Base;

namespace AppTrans.Module.Restore.Views.SocialDetail
{
    /// <summary>
    /// Guides the WhatsApp restore on the Android target, one step at a time.
    /// </summary>
    public partial class WhatsAppStepGuiderView : UserControl
    {
        public WhatsAppStepGuiderView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as StepModuleBase)?.LoadedCommand.Execute(e);
        }
    }
}
