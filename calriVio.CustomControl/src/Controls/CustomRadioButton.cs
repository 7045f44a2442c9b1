/*
 * Makes a radio button whose border is a speech bubble: a rounded rectangle with a triangular
 * arrow pointing down from the middle of its bottom edge. Title, Tip, Img and the colour brushes
 * are only stored for the button's style to show. On the first Loaded event, the bubble outline is
 * built as a path-markup string from the actual size, the per-corner radii and the arrow size,
 * parsed into BorderData, and ContentMargin is set so the content sits inside the stroke and above
 * the arrow.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Text;
using System.Globalization;

namespace calriVio.CustomControl.Controls
{
    public class CustomRadioButton : RadioButton
    {
        public CustomRadioButton()
        {
            // The outline needs ActualWidth and ActualHeight, which hold real values only after
            // layout, so it is built when the button loads.
            Loaded += CustomRadioButton_Loaded;
        }

        private void CustomRadioButton_Loaded(object sender, System.EventArgs e)
        {
            CustomRadioButton rb = sender as CustomRadioButton;
            // Detaches itself, so the outline is built once; later resizing or property changes do
            // not rerun this handler.
            rb.Loaded -= CustomRadioButton_Loaded;

            StringBuilder str = new StringBuilder();
            double sTickNess = rb.StrokeThickness;
            // The arrow values are halved: arrow_w is the width of each sloped side, and arrow_h
            // is half the arrow's height, subtracted once for the body height and once again in
            // each vertical run.
            double arrow_w = rb.ArrowWidth / 2;
            double arrow_h = rb.ArrowHeight / 2;
            double rb_w = rb.ActualWidth;
            // Example: ActualHeight 60 with ArrowHeight 12 gives arrow_h 6 and rb_h 54; the bottom
            // edge of the body sits at y 48, and the arrow tip reaches y 60.
            double rb_h = rb.ActualHeight - arrow_h;

            double tl_r = rb.CCornerRadius.TopLeft;
            double tr_r = rb.CCornerRadius.TopRight;
            double bl_r = rb.CCornerRadius.BottomLeft;
            double br_r = rb.CCornerRadius.BottomRight;

            // Starts just right of the top-left corner. Each "c0,0 ..." is a relative cubic curve
            // whose first control point is the current point, which bends the path around a corner
            // of the given radius.
            str.Append(string.Format(CultureInfo.InvariantCulture, "M{0},0 ", tl_r));
            str.Append(string.Format(CultureInfo.InvariantCulture, "c0,0 -{0},0 -{1},{2} ", tl_r, tl_r, tl_r));
            // Left side: with radii of 10 and the example above, 54-10-10-6 = 28, taking the path
            // from y 10 to y 38.
            str.Append(string.Format(CultureInfo.InvariantCulture, "l0,{0} ", rb_h - tl_r - bl_r - arrow_h));
            str.Append(string.Format(CultureInfo.InvariantCulture, "c0,0 0,{0} {1},{2} ", bl_r, bl_r, bl_r));
            str.Append(string.Format(CultureInfo.InvariantCulture, "l{0},0 ", (rb_w - bl_r - br_r - arrow_w * 2) / 2));
            // The arrow: down arrow_h*2 while moving arrow_w to the right, then back up the same
            // distance, so the tip lands ArrowHeight below the bottom edge.
            str.Append(string.Format(CultureInfo.InvariantCulture, "l{0},{1} {2},-{3} ", arrow_w, arrow_h * 2, arrow_w, arrow_h * 2));
            str.Append(string.Format(CultureInfo.InvariantCulture, "l{0},0 ", (rb_w - bl_r - br_r - arrow_w * 2) / 2));
            str.Append(string.Format(CultureInfo.InvariantCulture, "c0,0 {0},0 {1},-{2} ", br_r, br_r, br_r));
            // Right side: climbs the same length as the left side, using the right-hand radii.
            str.Append(string.Format(CultureInfo.InvariantCulture, "l0,-{0} ", rb_h - br_r - tr_r - arrow_h));
            // The final top-right curve ends at y 0, and "z" closes the path back to the start
            // point.
            str.Append(string.Format(CultureInfo.InvariantCulture, "c0,0 0,-{0} -{1},-{2}z", tr_r, tr_r, tr_r));

            // Insets the content by the stroke width, and keeps it clear of the arrow by adding
            // the full ArrowHeight to the bottom; with defaults, 3 plus 12 gives a bottom margin
            // of 15.
            rb.ContentMargin = new Thickness(sTickNess, sTickNess, sTickNess, sTickNess + arrow_h * 2);
            rb.BorderData = Geometry.Parse(str.ToString());
        }

        // 箭头高度
        public double ArrowHeight
        {
            get { return (double)GetValue(ArrowHeightProperty); }
            set
            {
                SetValue(ArrowHeightProperty, value);
            }
        }
        public static readonly DependencyProperty ArrowHeightProperty =
           DependencyProperty.Register("ArrowHeight", typeof(double), typeof(CustomRadioButton), new PropertyMetadata(12.0, ArrowHightChanged));
        /// <summary>
        /// Replaces the whole ContentMargin with zeros on three sides and a bottom of twice the new
        /// value; for example, 12 gives 24. When ArrowHeight is set before the button loads, the
        /// Loaded handler later overwrites this margin.
        /// </summary>
        private static void ArrowHightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CustomRadioButton rb = d as CustomRadioButton;
            rb.ContentMargin = new Thickness(0, 0, 0, (double)e.NewValue * 2);
        }

        // 箭头宽度
        public double ArrowWidth
        {
            get { return (double)GetValue(ArrowWidthProperty); }
            set { SetValue(ArrowWidthProperty, value); }
        }
        public static readonly DependencyProperty ArrowWidthProperty =
           DependencyProperty.Register("ArrowWidth", typeof(double), typeof(CustomRadioButton), new PropertyMetadata(28.0));

        // 提示正方形边框粗细
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }
        public static readonly DependencyProperty StrokeThicknessProperty =
           DependencyProperty.Register("StrokeThickness", typeof(double), typeof(CustomRadioButton), new PropertyMetadata(3.0));

        // 内容边距
        public Thickness ContentMargin
        {
            get { return (Thickness)GetValue(ContentMarginProperty); }
            set { SetValue(ContentMarginProperty, value); }
        }
        /// <summary>
        /// The default is in force only until the callback above or the Loaded handler assigns a
        /// margin.
        /// </summary>
        public static readonly DependencyProperty ContentMarginProperty =
           DependencyProperty.Register("ContentMargin", typeof(Thickness), typeof(CustomRadioButton), new PropertyMetadata(new Thickness(3, 3, 3, 19)));

        // 提示正方形边框圆角
        public CornerRadius CCornerRadius
        {
            get { return (CornerRadius)GetValue(CCornerRadiusProperty); }
            set { SetValue(CCornerRadiusProperty, value); }
        }
        /// <summary>
        /// Read only on load and per corner; each radius is assumed to fit within the side lengths
        /// computed in the handler.
        /// </summary>
        public static readonly DependencyProperty CCornerRadiusProperty =
           DependencyProperty.Register("CCornerRadius", typeof(CornerRadius), typeof(CustomRadioButton), new PropertyMetadata(new CornerRadius(10)));

        // 提示正方形边框圆角
        public double CornerRadio
        {
            get { return (double)GetValue(CornerRadioProperty); }
            set { SetValue(CornerRadioProperty, value); }
        }
        public static readonly DependencyProperty CornerRadioProperty =
           DependencyProperty.Register("CornerRadio", typeof(double), typeof(CustomRadioButton), new PropertyMetadata(0.0));

        // 设置阴影边框的四角弧度
        public double ShadowCornerRadio
        {
            get { return (double)GetValue(ShadowCornerRadioProperty); }
            set { SetValue(ShadowCornerRadioProperty, value); }
        }
        public static readonly DependencyProperty ShadowCornerRadioProperty =
           DependencyProperty.Register("ShadowCornerRadio", typeof(double), typeof(CustomRadioButton), new PropertyMetadata(0.0));

        // 边框图形数据
        public Geometry BorderData
        {
            get { return (Geometry)GetValue(BorderDataProperty); }
            set { SetValue(BorderDataProperty, value); }
        }
        public static readonly DependencyProperty BorderDataProperty =
           DependencyProperty.Register("BorderData", typeof(Geometry), typeof(CustomRadioButton), new PropertyMetadata(null));

        // 说明文字颜色
        public Brush TitleColor
        {
            get { return (Brush)GetValue(TitleColorProperty); }
            set { SetValue(TitleColorProperty, value); }
        }
        public static readonly DependencyProperty TitleColorProperty =
           DependencyProperty.Register("TitleColor", typeof(Brush), typeof(CustomRadioButton), new PropertyMetadata(Brushes.Transparent));

        // 窗口左上角的底部色块
        public Brush TipColor
        {
            get { return (Brush)GetValue(TipColorProperty); }
            set { SetValue(TipColorProperty, value); }
        }
        public static readonly DependencyProperty TipColorProperty =
           DependencyProperty.Register("TipColor", typeof(Brush), typeof(CustomRadioButton), new PropertyMetadata(Brushes.Transparent));

        // 标题
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        public static readonly DependencyProperty TitleProperty =
           DependencyProperty.Register("Title", typeof(string), typeof(CustomRadioButton), new PropertyMetadata(null));

        // 提示信息
        public string Tip
        {
            get { return (string)GetValue(TipProperty); }
            set { SetValue(TipProperty, value); }
        }
        public static readonly DependencyProperty TipProperty =
           DependencyProperty.Register("Tip", typeof(string), typeof(CustomRadioButton), new PropertyMetadata(null));

        // 图象
        public ImageSource Img
        {
            get { return (ImageSource)GetValue(ImgProperty); }
            set { SetValue(ImgProperty, value); }
        }
        public static readonly DependencyProperty ImgProperty =
           DependencyProperty.Register("Img", typeof(ImageSource), typeof(CustomRadioButton), new PropertyMetadata(null));


    }
}
