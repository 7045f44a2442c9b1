using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AppTrans.Module.Restore.ViewModels.SocialDetail;

namespace AppTrans.Module.Restore.Views.SocialDetail
{
    public partial class SocialDetailView : UserControl
    {
        public SocialDetailView()
        {
            InitializeComponent();
            // Rendering fires once per frame, so the clip is reapplied every frame. The handler is
            // attached while the view is loaded and removed when it is unloaded.
            Loaded += (s, e) =>
            {
                CompositionTarget.Rendering -= UpdateRectangle;
                CompositionTarget.Rendering += UpdateRectangle;
            };
            Unloaded += (s, e) => CompositionTarget.Rendering -= UpdateRectangle;

        }

        private void UpdateRectangle(object sender, EventArgs e)
        {
            C1.Clip = MyEllipseGeometry;
        }

        #region 事件处理

        /// <summary>
        /// The handler is empty, so typed text passes through unchanged.
        /// </summary>
        private void SearchBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

        }

        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            (DataContext as SocialDetailViewModel)?.SearchTextChangeCommand.Execute(e);
        }

        /// <summary>
        /// Hands the view's events to the view model's commands.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as SocialDetailViewModel)?.LoadedCommand.Execute(e);
        }

        private void Collection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (DataContext as SocialDetailViewModel)?.SwitchCollectionCommand.Execute(e);
        }

        private void DetailType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (DataContext as SocialDetailViewModel)?.SwitchDetailTypeCommand.Execute(e);
        }

        #endregion

    }
}
