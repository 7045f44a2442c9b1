/*
 * Code-behind for the app list that hands Loaded to a StepModuleBase data context and shows a
 * header once the list scrolls away from the top.
 */
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Base.View
{
    /// <summary>
    /// AppListBaseView.xaml 的交互逻辑
    /// </summary>
    public partial class AppListBaseView : UserControl
    {
        public AppListBaseView()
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

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            
            // Any non-zero offset shows B_Head and drops the list's top gap; back at exactly 0,
            // the header hides and IC_Container gets an 8-unit top margin again.
            if (e.VerticalOffset != 0)
            {
                IC_Container.Margin = new Thickness(0,0,0,0);
                B_Head.Visibility = Visibility.Visible;
                return;
            }
            B_Head.Visibility = Visibility.Collapsed; 
            IC_Container.Margin = new Thickness(0, 8, 0, 0);

        }
    }
}
