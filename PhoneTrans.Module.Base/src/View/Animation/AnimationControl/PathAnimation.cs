/*
 * Moves the element along Path by animating the X and Y of its TranslateTransform, using two
 * key-frame tracks built from the flattened geometry with identical timings. Each step lasts its
 * horizontal distance times Time. Without IsForever, steps to the right of the topmost point are
 * progressively shortened, the storyboard plays once, and its Completed handler recolours a child
 * Border and rebuilds so the run starts again. With IsForever the storyboard repeats itself.
 * Unloaded pauses, Loaded resumes, and a change to Path or any base property rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PhoneTrans.Module.Base.View.Animation.AnimationControl
{
    /// <summary>
    /// 按路劲滑动动画
    /// </summary>
    public class PathAnimation : AnimationBase
    {
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register("Path", typeof(Geometry), typeof(PathAnimation), new PropertyMetadata(null, new PropertyChangedCallback(OnParameterChanged)));

        /// <summary>
        /// IsForever has no change callback, so switching it applies only on the next rebuild.
        /// </summary>
        public static readonly DependencyProperty IsForeverProperty =
            DependencyProperty.Register("IsForever", typeof(bool), typeof(PathAnimation), new PropertyMetadata(false));

        public Geometry Path
        {
            get { return (Geometry)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        public bool IsForever
        {
            get { return (bool)GetValue(IsForeverProperty); }
            set { SetValue(IsForeverProperty, value); }
        }

        private static void OnParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as PathAnimation).OnResetStoryBoard();
        }

        /// <summary>
        /// Background colours, one of which is picked at random for a child Border after each
        /// one-shot run.
        /// </summary>
        List<Brush> _brushs = new List<Brush>();

        public PathAnimation()
        {
            this.RenderTransformOrigin = new Point(0.5, 0.5);
            this.Loaded += PathAnimation_Loaded;
            this.Unloaded += PathAnimation_Unloaded;
            this.RenderTransform = new TranslateTransform();
            _brushs.Add((Brush)new BrushConverter().ConvertFromString("#175cff"));
            _brushs.Add((Brush)new BrushConverter().ConvertFromString("#5bccff"));
            _brushs.Add((Brush)new BrushConverter().ConvertFromString("#0d1059"));
        }

        private void PathAnimation_Unloaded(object sender, RoutedEventArgs e)
        {
            _storyboard?.Pause(this);
        }

        private void PathAnimation_Loaded(object sender, RoutedEventArgs e)
        {
            Animation();
        }

        private void Animation()
        {
            if (Path == null)
                return;
            if (_storyboard == null)
            {
                _currentTime = 0;
                _storyboard = new Storyboard()
                {
                    FillBehavior = FillBehavior.HoldEnd
                };

                // Without IsForever the storyboard plays once, and Completed rebuilds it; that is
                // where the colour changes.
                if (IsForever)
                    _storyboard.RepeatBehavior = RepeatBehavior.Forever;

                var points = GetPathPoint();

                DoubleAnimationUsingKeyFrames daX = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTarget(daX, this);
                Storyboard.SetTargetProperty(daX, new PropertyPath("RenderTransform.X"));
                _storyboard.Children.Add(daX);

                DoubleAnimationUsingKeyFrames daY = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTarget(daY, this);
                Storyboard.SetTargetProperty(daY, new PropertyPath("RenderTransform.Y"));
                _storyboard.Children.Add(daY);

                double temp = 0;
                // The smallest Y is the highest point on screen, and steps to the right of its X
                // are sped up below. An empty list returns the default Point (0,0) without
                // evaluating Min.
                var minPoint = points.Find(q => q.Y == points.Min(p => p.Y));
                double multiple = 1.0;
                // Each sped-up step lowers the multiplier by 0.042 while it stays above 0.042. With
                // Time 0.01 and a 20-unit step, the first step right of the top point takes
                // 0.2 × 0.958 = 0.1916 s and the next takes 0.2 × 0.916 = 0.1832 s.
                double step = 0.042;
                for (int i = 0; i < points.Count; i++)
                {
                    // Duration follows the change in X from the previous point, so a purely
                    // vertical step gets zero time.
                    double offset = Math.Abs(points[i].X - temp);
                    if (i == 0)
                        daX.KeyFrames.Add(CreateDoubleKeyFrame(0, points[i].X));
                    else
                    {

                        var currentTime = offset * Time;
                        if (!IsForever && points[i].X > minPoint.X)
                        {
                            if (multiple > step)
                                multiple = multiple - step;
                            currentTime = offset * Time* multiple;
                        }
                        daX.KeyFrames.Add(CreateDoubleKeyFrame(currentTime, points[i].X));
                    }
                    temp = points[i].X;
                }

                // The Y track needs the same KeyTimes as the X track. Resetting temp, the clock
                // and the multiplier replays the identical timing; otherwise the Y frames would
                // start after the whole X track.
                temp = 0;
                _currentTime = 0;
                multiple = 1.0;
                for (int i = 0; i < points.Count; i++)
                {
                    double offset = Math.Abs(points[i].X - temp);
                    if (i == 0)
                        daY.KeyFrames.Add(CreateDoubleKeyFrame(0, points[i].Y));
                    else
                    {
                        var currentTime = offset * Time;
                        if (!IsForever && points[i].X > minPoint.X)
                        {
                            if (multiple > step)
                                multiple = multiple - step;
                            currentTime = offset * Time * multiple;
                        }
                        daY.KeyFrames.Add(CreateDoubleKeyFrame(currentTime, points[i].Y));
                    }

                    temp = points[i].X;
                    Console.WriteLine($"P:{offset}");
                }

                // Only the one-shot storyboard is hooked. Each rebuild creates a new storyboard
                // with its own subscription.
                if (!IsForever)
                    _storyboard.Completed += _storyboard_Completed;

                _storyboard.Begin(this, HandoffBehavior.Compose, true);
            }
            else
            {
                _storyboard.Resume(this);
            }
        }

        /// <summary>
        /// Next(0, 3) picks index 0, 1 or 2 of the three brushes, and a child that is not a Border
        /// keeps its background. The run is then stopped, discarded and rebuilt, which starts the
        /// path again.
        /// </summary>
        private void _storyboard_Completed(object sender, EventArgs e)
        {
            var b = this.Child as Border;
            if (b != null)
                b.Background = _brushs[new Random().Next(0, 3)];
            OnResetStoryBoard();
        }
        
        private List<Point> GetPathPoint()
        {
            var path = new List<Point>();
            // Flattening reduces curves to polylines, and only the three segment kinds below are
            // read. The figure's StartPoint is not added, so the tracks begin at the first segment
            // point.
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

        public override void OnResetStoryBoard()
        {
            // Stopping against this clears the running clocks before the slot is emptied, so
            // Animation builds from scratch instead of resuming.
            _storyboard?.Stop(this);
            _storyboard = null;
            Animation();
        }
    }
}
