/*
 * Common base for the looping Border animations. It holds the From, To, Time, WaitTime, BeginTime
 * and EasingFunction properties, the storyboard slot and a running key-frame clock that subclasses
 * share. Changing any of these properties except BeginTime calls the subclass's OnResetStoryBoard
 * to rebuild. Visibility changes pause or resume the current storyboard. Subclasses create frames
 * through the helpers in play order and pass durations, which the helpers turn into cumulative
 * KeyTimes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace PhoneTrans.Module.Base.View.Animation.AnimationControl
{
    public abstract class AnimationBase : Border
    {
        public static readonly DependencyProperty FromProperty =
            DependencyProperty.Register("From", typeof(double), typeof(ExpansionAnimation), new PropertyMetadata(1.0, new PropertyChangedCallback(ParameterChanged)));
        public static readonly DependencyProperty ToProperty =
            DependencyProperty.Register("To", typeof(double), typeof(ExpansionAnimation), new PropertyMetadata(0.5, new PropertyChangedCallback(ParameterChanged)));
        public static readonly DependencyProperty TimeProperty =
            DependencyProperty.Register("Time", typeof(double), typeof(ExpansionAnimation), new PropertyMetadata(2.0, new PropertyChangedCallback(ParameterChanged)));
        public static readonly DependencyProperty WaitTimeProperty =
            DependencyProperty.Register("WaitTime", typeof(double), typeof(ExpansionAnimation), new PropertyMetadata(0.0, new PropertyChangedCallback(ParameterChanged)));
        /// <summary>
        /// BeginTime has no change callback, so a new value only takes effect the next time a
        /// subclass builds its storyboard.
        /// </summary>
        public static readonly DependencyProperty BeginTimeProperty =
            DependencyProperty.Register("BeginTime", typeof(double), typeof(ExpansionAnimation), new PropertyMetadata(0.0));
        public static readonly DependencyProperty EasingFunctionProperty =
            DependencyProperty.Register("EasingFunction", typeof(IEasingFunction), typeof(ExpansionAnimation), new PropertyMetadata(null, new PropertyChangedCallback(ParameterChanged)));

        /// <summary>
        /// Set by subclasses when they build. While it is null the next Animation call builds a new
        /// storyboard; otherwise that call resumes the existing one.
        /// </summary>
        public Storyboard _storyboard;

        /// <summary>
        /// Absolute time in seconds of the last key frame created. The KeyTimes of a new build
        /// start from whatever value this holds when the build begins.
        /// </summary>
        public double _currentTime;

        public double From
        {
            get { return (double)GetValue(FromProperty); }
            set { SetValue(FromProperty, value); }
        }

        public double To
        {
            get { return (double)GetValue(ToProperty); }
            set { SetValue(ToProperty, value); }
        }

        public double Time
        {
            get { return (double)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }

        /// <summary>
        /// 滑动完成后等待的时间（秒）
        /// </summary>
        [Description("滑动完成后等待的时间（秒）")]
        public double WaitTime
        {
            get { return (double)GetValue(WaitTimeProperty); }
            set { SetValue(WaitTimeProperty, value); }
        }

        /// <summary>
        /// 开始动画的时间（秒）
        /// </summary>
        public double BeginTime
        {
            get { return (double)GetValue(BeginTimeProperty); }
            set { SetValue(BeginTimeProperty, value); }
        }

        public IEasingFunction EasingFunction
        {
            get { return (IEasingFunction)GetValue(EasingFunctionProperty); }
            set { SetValue(EasingFunctionProperty, value); }
        }

        private static void ParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as AnimationBase).OnResetStoryBoard();
        }

        public abstract void OnResetStoryBoard();

        public AnimationBase()
        {
            IsVisibleChanged += AnimationBase_IsVisibleChanged;
        }

        /// <summary>
        /// Pause and Resume use this control as the containing object, matching the subclasses'
        /// Begin calls. The animation freezes in place while hidden and continues from there when
        /// shown.
        /// </summary>
        private void AnimationBase_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
                _storyboard?.Resume(this);
            else if ((bool)e.NewValue == false)
                _storyboard?.Pause(this);
        }

        /// <summary>
        /// 创建帧
        /// </summary>
        /// <param name="time">动画持续的时间</param>
        /// <param name="value"></param>
        /// <returns></returns>
        public EasingDoubleKeyFrame CreateDoubleKeyFrame(double time, double value)
        {
            // Uses the control-wide EasingFunction, so every frame built through this overload
            // shares one easing.
            return CreateDoubleKeyFrame(time, value, EasingFunction);
        }

        /// <summary>
        /// 创建帧
        /// </summary>
        /// <param name="time">动画持续的时间</param>
        /// <param name="value"></param>
        /// <param name="function">动画样式（为空，则是匀速）（EasingFunction类）</param>
        /// <returns></returns>
        public EasingDoubleKeyFrame CreateDoubleKeyFrame(double time, double value, IEasingFunction function)
        {
            // The duration is added before the KeyTime is stamped, so time is the gap from the
            // previous frame: a frame with time 2 after one at 1 s lands at 3 s. A null function
            // gives linear interpolation from the previous frame.
            _currentTime += time;
            return new EasingDoubleKeyFrame()
            {
                KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(_currentTime)),
                Value = value,
                EasingFunction = function
            };
        }


        public EasingPointKeyFrame CreatePointKeyFrame(double time, Point value)
        {
            return CreatePointKeyFrame(time, value, EasingFunction);
        }

        public EasingPointKeyFrame CreatePointKeyFrame(double time, Point value, IEasingFunction function)
        {
            // Shares the clock with the double frames, so both kinds of frame in one build lie on
            // a single timeline.
            _currentTime += time;
            return new EasingPointKeyFrame()
            {
                KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(_currentTime)),
                Value = value,
                EasingFunction = function
            };
        }
    }
}
