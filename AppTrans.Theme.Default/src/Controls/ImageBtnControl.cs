/*
 * Defines a Button subclass that holds per-state images, per-state background brushes, image size
 * and opacity, a text value, two visibility flags and a corner radius as dependency properties for
 * a style to bind to. A static constructor points the control's default-style lookup at its own
 * type, so the style keyed to this type is what gives the control its template. No member here
 * reads these values back. They only hold settings, and all visual behaviour comes from the
 * applied style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AppTrans.Theme.Default.Controls
{
    public class ImageBtnControl : Button
    {
        /// <summary>
        /// Runs once, before the type is first used. Overriding the DefaultStyleKey metadata makes
        /// WPF look in theme resources for a style keyed by typeof(ImageBtnControl) instead of
        /// Button's. A style with that key must therefore exist for the control to get a template.
        /// </summary>
        static ImageBtnControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageBtnControl), new FrameworkPropertyMetadata(typeof(ImageBtnControl)));
        }

        /// <summary>
        /// The default of 1.0 means fully opaque. AffectsRender makes every change invalidate the
        /// control's rendering, so the new value is redrawn without further calls.
        /// </summary>
        public static readonly DependencyProperty ImageOpacityProperty =
            DependencyProperty.Register("ImageOpacity", typeof(double), typeof(ImageBtnControl),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Like every wrapper in these classes, it must only forward to GetValue and SetValue. XAML
        /// and bindings set the dependency property directly and never call this accessor, so extra
        /// logic here would run only for assignments made in code.
        /// </summary>
        public double ImageOpacity
        {
            get { return (double)GetValue(ImageOpacityProperty); }
            set { SetValue(ImageOpacityProperty, value); }
        }


        /// <summary>
        /// Defaults to 0.0 rather than double.NaN, the WPF value for automatic size. Any element
        /// size bound to it is therefore zero until a caller sets a positive value; the same holds
        /// for ImageHeight.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.Register("ImageWidth", typeof(double), typeof(ImageBtnControl),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));
        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        public static readonly DependencyProperty ImageHeightProperty =
            DependencyProperty.Register("ImageHeight", typeof(double), typeof(ImageBtnControl),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));
        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so all four image properties default to null and their
        /// changes carry no render flag.
        /// </summary>
        public static readonly DependencyProperty NormalImageProperty =
            DependencyProperty.Register("NormalImage", typeof(ImageSource), typeof(ImageBtnControl));
        public ImageSource NormalImage
        {
            get { return (ImageSource)GetValue(NormalImageProperty); }
            set { SetValue(NormalImageProperty, value); }
        }
        public static readonly DependencyProperty HoverImageProperty =
            DependencyProperty.Register("HoverImage", typeof(ImageSource), typeof(ImageBtnControl));
        public ImageSource HoverImage
        {
            get { return (ImageSource)GetValue(HoverImageProperty); }
            set { SetValue(HoverImageProperty, value); }
        }
        public static readonly DependencyProperty PressedImageProperty =
            DependencyProperty.Register("PressedImage", typeof(ImageSource), typeof(ImageBtnControl));
        public ImageSource PressedImage
        {
            get { return (ImageSource)GetValue(PressedImageProperty); }
            set { SetValue(PressedImageProperty, value); }
        }

        public static readonly DependencyProperty DisabledImageProperty =
            DependencyProperty.Register("DisabledImage", typeof(ImageSource), typeof(ImageBtnControl));
        public ImageSource DisabledImage
        {
            get { return (ImageSource)GetValue(DisabledImageProperty); }
            set { SetValue(DisabledImageProperty, value); }
        }

        /// <summary>
        /// No metadata is given, so the text defaults to null rather than an empty string.
        /// </summary>
        public static readonly DependencyProperty ButtonTextProperty =
            DependencyProperty.Register("ButtonText", typeof(string), typeof(ImageBtnControl));
        public string ButtonText
        {
            get { return (string)GetValue(ButtonTextProperty); }
            set { SetValue(ButtonTextProperty, value); }
        }

        /// <summary>
        /// Both visibility flags start as Collapsed, so any element bound to them takes no layout
        /// space until a caller sets Visible.
        /// </summary>
        public static readonly DependencyProperty DownLoadCountVisibilityProperty =
            DependencyProperty.Register("DownLoadCountVisibility", typeof(Visibility), typeof(ImageBtnControl),
            new FrameworkPropertyMetadata(Visibility.Collapsed, FrameworkPropertyMetadataOptions.AffectsRender));
        public Visibility DownLoadCountVisibility
        {
            get { return (Visibility)GetValue(DownLoadCountVisibilityProperty); }
            set { SetValue(DownLoadCountVisibilityProperty, value); }
        }

        public static readonly DependencyProperty DownLoadProgressVisibilityProperty =
            DependencyProperty.Register("DownLoadProgressVisibility", typeof(Visibility), typeof(ImageBtnControl),
            new FrameworkPropertyMetadata(Visibility.Collapsed, FrameworkPropertyMetadataOptions.AffectsRender));
        public Visibility DownLoadProgressVisibility
        {
            get { return (Visibility)GetValue(DownLoadProgressVisibilityProperty); }
            set { SetValue(DownLoadProgressVisibilityProperty, value); }
        }

        /// <summary>
        /// Uses plain PropertyMetadata with no AffectsRender flag, unlike the size and visibility
        /// properties. A visual change on toggling it depends entirely on the style reacting to it,
        /// for example through a trigger.
        /// </summary>
        public static readonly DependencyProperty IsHightLightProperty =
            DependencyProperty.Register("IsHightLight", typeof(bool), typeof(ImageBtnControl),
            new PropertyMetadata(false));
        public bool IsHightLight
        {
            get { return (bool)GetValue(IsHightLightProperty); }
            set { SetValue(IsHightLightProperty, value); }
        }

        /// <summary>
        /// All four background brushes default to the shared Brushes.Transparent instance. That
        /// brush is frozen, so assign a new brush instead of modifying it in place; changing a
        /// frozen brush throws.
        /// </summary>
        public static readonly DependencyProperty NormalBackgroundProperty =
            DependencyProperty.Register("NormalBackground", typeof(Brush), typeof(ImageBtnControl),
            new PropertyMetadata(Brushes.Transparent));
        public Brush NormalBackground
        {
            get { return (Brush)GetValue(NormalBackgroundProperty); }
            set { SetValue(NormalBackgroundProperty, value); }
        }
        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register("HoverBackground", typeof(Brush), typeof(ImageBtnControl),
            new PropertyMetadata(Brushes.Transparent));
        public Brush HoverBackground
        {
            get { return (Brush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }
        public static readonly DependencyProperty PressedBackgroundProperty =
            DependencyProperty.Register("PressedBackground", typeof(Brush), typeof(ImageBtnControl),
            new PropertyMetadata(Brushes.Transparent));
        public Brush PressedBackground
        {
            get { return (Brush)GetValue(PressedBackgroundProperty); }
            set { SetValue(PressedBackgroundProperty, value); }
        }

        public static readonly DependencyProperty DisabledBackgroundProperty =
            DependencyProperty.Register("DisabledBackground", typeof(Brush), typeof(ImageBtnControl),
            new PropertyMetadata(Brushes.Transparent));
        public Brush DisabledBackground
        {
            get { return (Brush)GetValue(DisabledBackgroundProperty); }
            set { SetValue(DisabledBackgroundProperty, value); }
        }

        /// <summary>
        /// CornerRadius(0) sets all four corners to zero, which gives square corners by default.
        /// </summary>
        public static readonly DependencyProperty BorderCornerRadiusProperty =
            DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(ImageBtnControl),
            new PropertyMetadata(new CornerRadius(0)));
        public CornerRadius BorderCornerRadius
        {
            get { return (CornerRadius)GetValue(BorderCornerRadiusProperty); }
            set { SetValue(BorderCornerRadiusProperty, value); }
        }
    }
}
