/*
 * Slides a clipped, two-screen-wide panel of items left and right and moves an underline beneath
 * the checked product button. The items panel's Loaded event captures the WrapPanel; Left_Click
 * and Right_Click animate its left margin and, when finished, swap which arrow button is enabled.
 * Checking a product resizes the panel, moves the underline and returns to the first page; Back
 * resets the underline and also returns there.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace calriVio.Core.Android.ConnectGuide.Views
{
    /// <summary>
    /// OpenUsbDebugWebView.xaml 的交互逻辑
    /// </summary>
    public partial class OpenUsbDebugWebView : UserControl
    {
        TranslateTransform transform;

        private RadioButton lastSelectedProduct;

        /// <summary>
        /// Items panel of the lower ItemsControl; null until its Loaded event fires, which
        /// Left_Click and AnimationSelectionLine check for.
        /// </summary>
        WrapPanel wrapPanel;

        public OpenUsbDebugWebView()
        {
            InitializeComponent();
        }

        private void WrapPanel_Loaded(object sender, RoutedEventArgs e)
        {
            wrapPanel = sender as WrapPanel;

            // Twice the control's width, so the wrapped items span two screens and the clipping
            // grid shows one at a time.
            wrapPanel.Width = ActualWidth*2;

            transform = new TranslateTransform();
            wrapPanel.RenderTransform = transform;
        }

        private void Left_Click(object sender, RoutedEventArgs e)
        {
            if (wrapPanel == null)
            {
                return;
            }
            LR.IsChecked = true;

            #region 右移动
            Storyboard sb = new Storyboard();
            // Margin 0 returns the panel to the first page in 240 ms, starting from its current
            // margin.
            sb.Children.Add(CreateThicknessAnimation(wrapPanel, new PropertyPath(FrameworkElement.MarginProperty), new Thickness(0, 0, 0, 0), 240));

            sb.Completed += Sb_Completed1;
            sb.Begin();
            #endregion
        }

        private void Sb_Completed1(object sender, EventArgs e)
        {
            LB.IsEnabled = false;
            RB.IsEnabled = true;
        }

        private void Right_Click(object sender, RoutedEventArgs e)
        {
            var firstItem = wrapPanel.Children[0] as RadioButton;

            //左移动的距离
            int toLeft = (wrapPanel.Children.Count - 4) * 232;

            RR.IsChecked = true;
            #region 左移动
            Storyboard sb = new Storyboard();
            // The shift is 232 per item beyond four: 10 items give (10 - 4) * 232 = 1392, so the
            // margin goes to -1392; exactly 4 items give 0.
            sb.Children.Add(CreateThicknessAnimation(wrapPanel, new PropertyPath(FrameworkElement.MarginProperty), new Thickness(-toLeft, 0, 0, 0), 240));

            sb.Completed += Sb_Completed;
            sb.Begin();

            #endregion
        }

        private void Sb_Completed(object sender, EventArgs e)
        {
            LB.IsEnabled = true;
            RB.IsEnabled = false;
        }

        /// <summary>
        /// Builds an eased margin animation with only a To value, so it starts from the current
        /// margin; callers here pass 240 ms instead of the 500 ms default.
        /// </summary>
        private ThicknessAnimation CreateThicknessAnimation(FrameworkElement el, PropertyPath propertyPath, Thickness to, double time = 500)
        {
            IEasingFunction easing = new SineEase() { EasingMode = EasingMode.EaseInOut };
            ThicknessAnimation animation = new ThicknessAnimation()
            {
                To = to,
                EasingFunction = easing,
                Duration = TimeSpan.FromMilliseconds(time)
            };
            Storyboard.SetTargetProperty(animation, propertyPath);
            Storyboard.SetTarget(animation, el);
            return animation;
        }

        private void DeviceProduct_Checked(object sender, RoutedEventArgs e)
        {
            lastSelectedProduct = sender as RadioButton;

            // Before the control is loaded only the selection is recorded; no layout or animation
            // runs.
            if (this.IsLoaded)
            {
                if (wrapPanel != null)
                {
                    WrapPanel_Loaded(wrapPanel, null);
                }

                AnimationSelectionLine(lastSelectedProduct);

                // Sets the first-page arrow and indicator state at once rather than waiting for
                // the slide to finish, then slides back to margin 0.
                LB.IsEnabled = false;
                RB.IsEnabled = true;
                LR.IsChecked = true;

                Left_Click(null, null);
            }
        }

        private void AnimationSelectionLine(RadioButton radioButton)
        {
            if (wrapPanel == null)
            {
                return;
            }

            // The button's top-left corner in SelectionProductPanel coordinates gives the X the
            // underline has to reach.
            System.Windows.Point position = radioButton.TranslatePoint(new System.Windows.Point(), SelectionProductPanel);

            Storyboard sb = new Storyboard();
            sb.Children.Add(CreateAnimation(SelectionLine, new PropertyPath("RenderTransform.X"), position.X));
            sb.Children.Add(CreateAnimation(SelectionLine, new PropertyPath(FrameworkElement.WidthProperty), radioButton.ActualWidth));
            // SnapshotAndReplace starts from the underline's current animated values, so a new
            // selection during a running move continues smoothly instead of jumping.
            sb.Begin(SelectionLine, HandoffBehavior.SnapshotAndReplace, true);

        }

        private DoubleAnimation CreateAnimation(FrameworkElement el, PropertyPath propertyPath, double to, double time = 500)
        {
            IEasingFunction easing = new SineEase() { EasingMode = EasingMode.EaseInOut };
            DoubleAnimation animation = new DoubleAnimation()
            {
                To = to,
                EasingFunction = easing,
                Duration = TimeSpan.FromMilliseconds(time)
            };
            Storyboard.SetTargetProperty(animation, propertyPath);
            Storyboard.SetTarget(animation, el);
            return animation;
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            // Returns the underline to X 0 with width 200 and slides the items back to the first
            // page; lastSelectedProduct keeps its value.
            Storyboard sb = new Storyboard();
            sb.Children.Add(CreateAnimation(SelectionLine, new PropertyPath("RenderTransform.X"), 0));
            sb.Children.Add(CreateAnimation(SelectionLine, new PropertyPath(FrameworkElement.WidthProperty), 200));
            sb.Begin(SelectionLine, HandoffBehavior.SnapshotAndReplace, true);
            Left_Click(null, null);
        }
    }
}
