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
            // never removed, so it keeps this view alive as long as the static event holds it.
            CompositionTarget.Rendering += UpdateRectangle;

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

        #endregion

    }
}
