/*
 * Code-behind of the main shell window, which App.CreateShell resolves from the container. It
 * anchors the menu button's context menu to that button, consumes right-button presses on the
 * button, hands the window's Loaded to the view model's command and passes the window's Closing
 * arguments to the view model's command; a module's title follows the current language.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using calriVio.ModernTheme;
using Prism.Events;
using PhoneTrans.Shell.ViewModels.Window;
using Prism.Regions;

namespace PhoneTrans.Shell
{
    /// <summary>
    ///     Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : ModernWindows
    {
        private readonly IRegionManager _regionManager;

        public MainWindow(IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _regionManager = regionManager;
            Loaded += MainWindow_Loaded;
        }
        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as MainWindowViewModel)?.LoadedCommand.Execute(e);
        }

        /// <summary>
        /// A module's name is the key of its title in the language dictionary.
        /// </summary>
        private void ModularName_Loaded(object sender, RoutedEventArgs e)
        {
            var text = (TextBlock)sender;
            text.SetResourceReference(TextBlock.TextProperty, (text.DataContext as ModularViewModel)?.ModularName ?? "");
        }

        private void MenuItems_Opened(object sender, RoutedEventArgs e)
        {
            // Sets the placement target each time the menu opens, so the menu appears at the
            // button.
            MenuItems.PlacementTarget = MenuBtn;
        }

        private void MenuBtn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // XAML wires this handler to PreviewMouseRightButtonDown. Marking the press handled
            // stops it from reaching the button.
            e.Handled = true;
        }

        private void ModernWindows_Closing(object sender, CancelEventArgs e)
        {
            var mainWindowViewmodel = DataContext as MainWindowViewModel;
			// Passes CancelEventArgs so the command can set Cancel and keep the window open. If
			// DataContext is not a MainWindowViewModel, the window simply closes.
			mainWindowViewmodel?.WindowsClosingCommand.Execute(e);
        }
    }
}
