/*
 * Rotates the element about its centre. A forever-repeating storyboard holds at -To for BeginTime,
 * turns to +To over Time, then holds for WaitTime. It is built when no storyboard exists, resumed
 * on reload, paused on unload, and rebuilt from a fresh clock whenever a base property changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PhoneTrans.Module.Base.View.Animation.AnimationControl
{
    public class RotateAnimation : AnimationBase
    {
        public RotateAnimation()
        {
            // No key frame reads From. To is the amplitude, so the angle runs from -To to +To.
            this.From = 0;
            this.To = 360;
            this.Loaded += RotateAnimation_Loaded;
            this.Unloaded += RotateAnimation_Unloaded;
            this.RenderTransform = new RotateTransform();
            this.RenderTransformOrigin = new Point(0.5, 0.5);
        }

        private void RotateAnimation_Unloaded(object sender, RoutedEventArgs e)
        {
            _storyboard?.Pause(this);
        }

        private void RotateAnimation_Loaded(object sender, RoutedEventArgs e)
        {
            Animation();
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
                _currentTime = 0;
                _storyboard = new Storyboard()
                {
                    RepeatBehavior = RepeatBehavior.Forever
                };
                DoubleAnimationUsingKeyFrames da = new DoubleAnimationUsingKeyFrames();
                _storyboard.Children.Add(da);
                // With To 360, BeginTime 0, Time 2 and WaitTime 1, the angle holds at -360, turns
                // to 360 over 2 s (two full turns), then holds for 1 s, so each cycle lasts 3 s.
                da.KeyFrames.Add(CreateDoubleKeyFrame(0, -To));
                da.KeyFrames.Add(CreateDoubleKeyFrame(BeginTime, -To));
                da.KeyFrames.Add(CreateDoubleKeyFrame(Time, To));
                da.KeyFrames.Add(CreateDoubleKeyFrame(WaitTime, To));
                Storyboard.SetTarget(da, this);
                Storyboard.SetTargetProperty(da, new PropertyPath("RenderTransform.Angle"));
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
