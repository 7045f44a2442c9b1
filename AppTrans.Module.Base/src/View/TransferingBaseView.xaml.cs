/*
 * Code-behind for the transfer-progress view that passes its visual elements to each
 * ProcessStepModel as the grids load.
 */
using AppTrans.Module.Base.Model;
using calriVio.Utilities.WPF.UI;
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Base.View
{
    /// <summary>
    /// TransferingBaseView.xaml 的交互逻辑
    /// </summary>
    public partial class TransferingBaseView : UserControl
    {
        public TransferingBaseView()
        {
            InitializeComponent();
        }

        private void StackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Gives the step model P_Setp as its parent element and the first Border found under the
        /// grid as its target; a sender that is not a Grid or a data context that is not a
        /// ProcessStepModel is ignored.
        /// </summary>
        private void Grid_Loaded( object sender, RoutedEventArgs e )
        {
            Grid grid = sender as Grid;
            if ( grid != null )
            {
                ProcessStepModel viewModel = grid.DataContext as ProcessStepModel;
                if ( viewModel != null )
                {
                    viewModel.ParentUIE = P_Setp;
                    viewModel.TargeUIElement = UITool.FindVisualChild<Border>( grid );
                }
            }
        }

        /// <summary>
        /// Stores the loaded grid itself on its ProcessStepModel, with the same type checks as
        /// Grid_Loaded.
        /// </summary>
        private void Grid1_Loaded( object sender, RoutedEventArgs e )
        {
            Grid grid = sender as Grid;
            if ( grid != null )
            {
                ProcessStepModel viewModel = grid.DataContext as ProcessStepModel;
                if ( viewModel != null )
                {
                    viewModel.SelfUIElement = grid;
                }
            }
        }
    }
}
