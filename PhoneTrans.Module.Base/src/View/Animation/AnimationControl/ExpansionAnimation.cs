/*
 * Pulses the element's horizontal scale around its centre. One forever-repeating, auto-reversing
 * storyboard goes from From to To over Time and back. It is built on Loaded or by a property
 * change, resumed on later loads, paused on unload, and stopped and rebuilt whenever a base
 * property changes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PhoneTrans.Module.Base.View.Animation.AnimationControl
{
    /// <summary>
    /// 伸缩动画
    /// </summary>
    [Description("伸缩动画")]
    public class ExpansionAnimation : AnimationBase
    {
        public ExpansionAnimation()
        {
            this.Loaded += ExpansionBar_Loaded;
            this.Unloaded += ExpansionBar_Unloaded;
            this.RenderTransformOrigin = new Point(0.5, 0.5);
            // The ScaleTransform must exist for the RenderTransform.ScaleX path to resolve. From
            // still holds its default of 1 here, because XAML sets properties only after
            // construction.
            this.RenderTransform = new ScaleTransform() { ScaleX = From };
        }

        private void ExpansionBar_Unloaded(object sender, RoutedEventArgs e)
        {
            _storyboard?.Pause(this);
        }

        private void ExpansionBar_Loaded(object sender, RoutedEventArgs e)
        {
            this.Animation();
        }

        public void ResetStoryboard()
        {
            _storyboard?.Stop(this);
            _storyboard = null;
            Animation();
        }

        private void Animation()
        {
            if (_storyboard == null)
            {
                _storyboard = new Storyboard()
                {
                    RepeatBehavior = RepeatBehavior.Forever,
                    FillBehavior = FillBehavior.HoldEnd,
                    AutoReverse = true
                };
                DoubleAnimationUsingKeyFrames da = new DoubleAnimationUsingKeyFrames();
                _storyboard.Children.Add(da);
                // On a first build, From 1, To 0.5 and Time 2 shrink the width to half in 2 s,
                // then AutoReverse grows it back, giving a 4 s cycle.
                da.KeyFrames.Add(CreateDoubleKeyFrame(0, From));
                da.KeyFrames.Add(CreateDoubleKeyFrame(Time, To));
                Storyboard.SetTarget(da, this);
                Storyboard.SetTargetProperty(da, new PropertyPath("RenderTransform.ScaleX"));
                _storyboard.Begin(this, HandoffBehavior.Compose, true);
            }
            else
            {
                _storyboard.Resume(this);
            }
        }

        public override void OnResetStoryBoard()
        {
            ResetStoryboard();
        }
    }
}
