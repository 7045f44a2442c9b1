/*
 * Slides the element horizontally from minus its width to plus its width. The first Loaded plays a
 * one-shot run that includes a BeginTime hold, and its Completed handler replaces it with a
 * forever-repeating run without that hold. Later loads resume, unloads pause, and a base property
 * change rebuilds straight into the repeating form.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PhoneTrans.Module.Base.View.Animation.AnimationControl
{
    /// <summary>
    /// 滑动动画
    /// </summary>
    public class SlideAnimation : AnimationBase
    {
        public SlideAnimation()
        {
            this.Loaded += ExpansionBar_Loaded;
            this.Unloaded += ExpansionBar_Unloaded;
            this.RenderTransformOrigin = new Point(0, 0.5);
            this.RenderTransform = new TranslateTransform() { X = From };
        }

        private void ExpansionBar_Unloaded(object sender, RoutedEventArgs e)
        {
            _storyboard?.Pause(this);
        }

        private void ExpansionBar_Loaded(object sender, RoutedEventArgs e)
        {
            Animation(true);
        }

        public void ResetStoryboard()
        {
            _storyboard?.Stop(this);
            _storyboard = null;
            Animation(false);
        }

        private void Animation(bool isContainsBegin)
        {
            // A true flag with an existing storyboard means a reload, so it only resumes. A false
            // flag always rebuilds.
            if (_storyboard == null || isContainsBegin == false)
            {
                _currentTime = 0;
                // The slide spans the control's own width. An auto Width reads as NaN, so
                // ActualWidth is used instead.
                To = this.Width;
                if (double.IsNaN(To))
                    To = this.ActualWidth;
                _storyboard = new Storyboard();
                if (isContainsBegin == false)
                {
                    _storyboard.RepeatBehavior = RepeatBehavior.Forever;
                    _storyboard.FillBehavior = FillBehavior.HoldEnd;
                }
                DoubleAnimationUsingKeyFrames da = new DoubleAnimationUsingKeyFrames();
                _storyboard.Children.Add(da);
                // With Width 200, BeginTime 1, Time 2 and WaitTime 0.5, X holds at -200 until 1 s,
                // reaches 200 at 3 s and holds until 3.5 s.
                da.KeyFrames.Add(CreateDoubleKeyFrame(0, -To));
                if (isContainsBegin)
                    da.KeyFrames.Add(CreateDoubleKeyFrame(BeginTime, -To));
                da.KeyFrames.Add(CreateDoubleKeyFrame(Time, To));
                da.KeyFrames.Add(CreateDoubleKeyFrame(WaitTime, To));
                Storyboard.SetTarget(da, this);
                Storyboard.SetTargetProperty(da, new PropertyPath("RenderTransform.X"));
                if (isContainsBegin)
                    _storyboard.Completed += _storyboard_Completed;
                _storyboard.Begin(this, HandoffBehavior.Compose, true);
            }
            else
            {
                _storyboard.Resume(this);
            }
        }

        private void _storyboard_Completed(object sender, EventArgs e)
        {
            // Unhooks, stops and removes the one-shot clock so it cannot fire again, then switches
            // to the repeating form without the BeginTime hold.
            _storyboard.Completed -= _storyboard_Completed;
            _storyboard.Stop(this);
            _storyboard.Remove(this);
            Animation(false);
        }

        public override void OnResetStoryBoard()
        {
            ResetStoryboard();
        }
    }
}
