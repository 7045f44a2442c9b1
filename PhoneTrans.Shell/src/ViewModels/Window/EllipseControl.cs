/*
 * Draws one radar ring. The constructor adds a 40 px ellipse at the bottom of the given grid.
 * AniamtionEllipse then grows its width and height while fading it out in a single storyboard, and
 * the ring removes itself from the grid when the storyboard completes. The view model creates a
 * new instance for every ring, so rings share no state.
 */
using calriVio.Utilities.WPF.ResourcesContorler;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace PhoneTrans.Shell.ViewModels.Window
{
    /// <summary>
    /// Radar animation circle
    /// </summary>
    public class EllipseControl
    {
        private Grid parentPanel;

        public Ellipse circle;
        private System.Windows.Media.Animation.Storyboard sb;
        /// <summary>
        /// Final diameter of every ring; with the view model's values, a ring grows from 20 to 240.
        /// </summary>
        public double toWidth = 240;
        
        public EllipseControl(Grid grid)
        {
            parentPanel = grid;
            circle = new Ellipse();
            circle.Width = 40;
            circle.Height = 40;
            circle.Stroke = ResourceManager.GetBrushValue("Brush_MenuItemBackground_Hover");
            // Inserting at index 0 puts the ring first among the grid's children, so later
            // children such as device buttons draw over it.
            parentPanel.Children.Insert(0, circle);
        }

        /// <summary>
        ///Circle animation for radar scanning app
        /// </summary>
        /// <param name="fromWidth">from width value</param>
        /// <param name="fromOpacity">from opacity rate of transparency</param>
        /// <param name="time">time (unit of measure) seconds</param>
        public void AniamtionEllipse(double fromWidth, double fromOpacity, double time = 3)
        {
            // The three animations share the duration and cubic ease-out, so size and fade end
            // together. For example, time 3 gives a ring that reaches 240 px and opacity 0 after
            // three seconds.
            sb = new Storyboard();

            #region Extend the range (from - to)， (the numerical property from animation setting)
            DoubleAnimation AniReHW = new DoubleAnimation();
            AniReHW.EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseOut };
            AniReHW.From = fromWidth;
            AniReHW.To = toWidth;
            AniReHW.Duration = TimeSpan.FromSeconds(time);
            Storyboard.SetTarget(circle, AniReHW);

            Storyboard.SetTargetProperty(AniReHW, new PropertyPath(Ellipse.WidthProperty));
            sb.Children.Add(AniReHW);

            DoubleAnimation AniReHW1 = new DoubleAnimation();
            AniReHW1.EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseOut };
            AniReHW1.From = fromWidth;
            AniReHW1.To = toWidth;
            AniReHW1.Duration = TimeSpan.FromSeconds(time);
            Storyboard.SetTarget(circle, AniReHW1);
            Storyboard.SetTargetProperty(AniReHW1, new PropertyPath(Ellipse.HeightProperty));
            sb.Children.Add(AniReHW1);

            DoubleAnimation AniReHW2 = new DoubleAnimation();
            AniReHW2.EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseOut };
            AniReHW2.From = fromOpacity;
            AniReHW2.To = 0;
            AniReHW2.Duration = TimeSpan.FromSeconds(time);
            Storyboard.SetTarget(circle, AniReHW2);
            Storyboard.SetTargetProperty(AniReHW2, new PropertyPath(Button.OpacityProperty));

            sb.Children.Add(AniReHW2);
            #endregion

            sb.Completed += Sb_Completed;
            // The animations carry no target of their own, so Begin with the circle as the
            // containing object applies them to it.
            sb.Begin(circle, HandoffBehavior.Compose);
        }

        private void Sb_Completed(object sender, System.EventArgs e)
        {
            // Removing the ring on completion keeps finished rings from piling up in the grid.
            parentPanel.Children.Remove(circle);
        }
    }
}
