/*
 * Tilts this control along a route: it flattens Path into points and builds one forever-repeating
 * storyboard on the Angle of the RotateTransform declared in the XAML, with each key frame holding
 * the slope angle from the previous point. A build happens on Loaded while no storyboard exists,
 * and whenever Path or Time changes. Otherwise Loaded just resumes it, and Unloaded
 * pauses it. Key times come from the _currentTime clock, which is set back to 0 before each build.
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
    /// AirplaneAnimation.xaml 的交互逻辑
    /// </summary>
    public partial class AirplaneAnimation : UserControl
    {
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register("Path", typeof(Geometry), typeof(AirplaneAnimation), new PropertyMetadata(null, new PropertyChangedCallback(ParameterChanged)));
        public static readonly DependencyProperty TimeProperty =
            DependencyProperty.Register("Time", typeof(double), typeof(AirplaneAnimation), new PropertyMetadata(0.0, new PropertyChangedCallback(ParameterChanged)));

        public Geometry Path
        {
            get { return (Geometry)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        public double Time
        {
            get { return (double)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }

        /// <summary>
        /// Built once and then reused on reload: changing Path or Time removes it so the key frames
        /// are rebuilt with the new values.
        /// </summary>
        Storyboard _storyboard;

        /// <summary>
        /// Running key-frame clock in seconds. CreateDoubleKeyFrame adds each duration to it, so
        /// frames get cumulative KeyTimes.
        /// </summary>
        double _currentTime;

        private static void ParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as AirplaneAnimation;
            if (control._storyboard != null)
            {
                control._storyboard.Remove(control);
                control._storyboard = null;
            }
            control.Animation();
        }

        public AirplaneAnimation()
        {
            InitializeComponent();
            this.Loaded += AirplaneAnimation_Loaded;
            this.Unloaded += AirplaneAnimation_Unloaded;
        }

        private void AirplaneAnimation_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_storyboard != null)
                _storyboard.Pause(this);
        }

        private void AirplaneAnimation_Loaded(object sender, RoutedEventArgs e)
        {
            Animation();
        }

        private void Animation()
        {
            // With no Path there is nothing to follow. Loaded, or a later change to Path, calls
            // back in.
            if (Path == null)
                return;
            if (_storyboard == null)
            {
                _currentTime = 0;
                _storyboard = new Storyboard()
                {
                    RepeatBehavior = RepeatBehavior.Forever,
                    FillBehavior = FillBehavior.HoldEnd
                };

                var path = GetPathPoint();

                //RenderTransform.Angle
                DoubleAnimationUsingKeyFrames da = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTarget(da, this);
                Storyboard.SetTargetProperty(da, new PropertyPath("RenderTransform.Angle"));
                _storyboard.Children.Add(da);

                double temp = 0;

                Point lastPoint = new Point();

                for (int i = 0; i < path.Count; i++)
                {
                    // The step's duration comes from the horizontal distance between neighbouring
                    // points. A previous X of 10 and a current X of 25 give an offset of 15, and
                    // with Time 0.1 this frame lands 1.5 s after the previous one.
                    double offset = Math.Abs(path[i].X - temp);
                    // The first frame sits at time 0 with angle 0, because there is no earlier
                    // point to take a slope from.
                    if (i == 0)
                        da.KeyFrames.Add(CreateDoubleKeyFrame(0, 0));
                    else
                        da.KeyFrames.Add(CreateDoubleKeyFrame(offset * Time, GetPointIncludedAngle(lastPoint, path[i])));
                    lastPoint = path[i];
                    temp = path[i].X;
                }
                // Calling Begin with isControllable true is what lets the Pause and Resume calls
                // against this control work on unload and reload.
                _storyboard.Begin(this, HandoffBehavior.Compose, true);
            }
            else
            {
                _storyboard.Resume(this);
            }
        }

        /// <summary>
        /// Frames must be created in play order, because each call advances _currentTime. Durations
        /// 0, 1.5 and 2 give KeyTimes of 0, 1.5 and 3.5 s.
        /// </summary>
        public EasingDoubleKeyFrame CreateDoubleKeyFrame(double time, double value)
        {
            _currentTime += time;
            return new EasingDoubleKeyFrame()
            {
                KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(_currentTime)),
                Value = value
            };
        }


        //获取路劲上 N 多个点
        private List<Point> GetPathPoint()
        {
            var path = new List<Point>();
            // Flattening turns curves into polylines, so only the three segment kinds below are
            // read. Any other segment is skipped, and the figure's StartPoint is never added.
            foreach (PathFigure item in Path.GetFlattenedPathGeometry().Figures)
            {
                foreach (var lines in item.Segments)
                {
                    PolyLineSegment line = lines as PolyLineSegment;
                    if (line != null)
                    {
                        path.AddRange(line.Points);
                    }
                    else
                    {
                        PolyBezierSegment Bezier = lines as PolyBezierSegment;
                        if (Bezier != null)
                        {
                            path.AddRange(Bezier.Points);
                        }
                        else
                        {
                            LineSegment li = lines as LineSegment;
                            if (li != null)
                            {
                                path.Add(li.Point);
                            }
                        }
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// 获取两点之间包含的角度
        /// </summary>
        /// <param name="start">开始点</param>
        /// <param name="end">结束点</param>
        /// <returns></returns>
        private double GetPointIncludedAngle(Point start, Point end)
        {
            // Atan of the slope gives degrees between -90 and 90, so left-going and right-going
            // steps with the same slope tilt alike. (0,0) to (10,10) gives 45, a vertical step
            // gives ±90, and two equal points give NaN.
            double value = (Math.Atan((end.Y - start.Y) / (end.X - start.X))) / Math.PI * 180;
            Console.WriteLine($"Angle:{value} s:{start} e:{end}");
            return value;
        }
    }
}
