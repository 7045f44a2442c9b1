/*
 * Defines a Button subclass that stores per-state images and foreground, border and background
 * brushes, plus a border thickness and a corner radius, as dependency properties for a style to
 * bind. Its constructor turns on OverridesDefaultStyle for each instance. As a result, the theme
 * style is skipped and the control's look comes only from a style set on it or found in resources.
 * Images, borders and backgrounds cover normal, hover, pressed and disabled states, while the
 * foreground covers only normal and hover. No member reads the values; they only hold settings for
 * that style.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace AppTrans.Theme.Default.Controls
{
    public  class ImageButtonControl : Button
    {
        /// <summary>
        /// Unlike ImageBtnControl, this type keeps Button's default style key, but the flag set
        /// below makes that key unused.
        /// </summary>
        public ImageButtonControl()
        {
            // This is set as a local value, which outranks style setters, so a style cannot switch
            // it back off. If no style supplies a Template, the button has no visual tree and
            // draws nothing.
            this.OverridesDefaultStyle = true;
        }


        /// <summary>
        /// An explicit null default behaves the same as omitting metadata. Without a render flag, a
        /// visible update on change relies on bindings in the style.
        /// </summary>
        public static readonly DependencyProperty ButtonImageNormalProperty = DependencyProperty.Register("ButtonImageNormal", typeof(ImageSource), typeof(ImageButtonControl), new PropertyMetadata(null));
        
            /// <summary>
            /// Keep this accessor limited to GetValue and SetValue. XAML and bindings write the
            /// dependency property directly and bypass it, so added logic would run only for
            /// assignments made in code.
            /// </summary>
            public ImageSource ButtonImageNormal
            {
                get { return (ImageSource)GetValue(ButtonImageNormalProperty); }
                set { SetValue(ButtonImageNormalProperty, value); }
            }

        public static readonly DependencyProperty ButtonImageHoverProperty = DependencyProperty.Register("ButtonImageHover", typeof(ImageSource), typeof(ImageButtonControl), new PropertyMetadata(null));
            public ImageSource ButtonImageHover
            {
                get { return (ImageSource)GetValue(ButtonImageHoverProperty); }
                set { SetValue(ButtonImageHoverProperty, value); }
            }
        public static readonly DependencyProperty ButtonImagePressedProperty = DependencyProperty.Register("ButtonImagePressed", typeof(ImageSource), typeof(ImageButtonControl), new PropertyMetadata(null));
             public ImageSource ButtonImagePressed
            {
                get { return (ImageSource)GetValue(ButtonImagePressedProperty); }
                set { SetValue(ButtonImagePressedProperty, value); }
            }
        public static readonly DependencyProperty ButtonImageDisabledProperty = DependencyProperty.Register("ButtonImageDisabled", typeof(ImageSource), typeof(ImageButtonControl), new PropertyMetadata(null));
            public ImageSource ButtonImageDisabled
            {
                get { return (ImageSource)GetValue(ButtonImageDisabledProperty); }
                set { SetValue(ButtonImageDisabledProperty, value); }
            }
        
            /// <summary>
            /// Thickness(0, 0, 0, 0) gives zero width on every side. A border drawn with this
            /// thickness stays invisible, whatever the border brushes below hold, until a non-zero
            /// value is set.
            /// </summary>
            public static readonly DependencyProperty ButtonBorderThicknessProperty = DependencyProperty.Register("ButtonBorderThickness", typeof(Thickness), typeof(ImageButtonControl), new PropertyMetadata(new Thickness(0, 0, 0, 0)));
            public Thickness ButtonBorderThickness
            {
                get { return (Thickness)GetValue(ButtonBorderThicknessProperty); }
                set { SetValue(ButtonBorderThicknessProperty, value); }
            }
        
            /// <summary>
            /// The foreground defaults to Transparent, so any content painted with this brush is
            /// invisible until a visible brush is assigned.
            /// </summary>
            public static readonly DependencyProperty ButtonForegroundNormalProperty = DependencyProperty.Register("ButtonForegroundNormal", typeof(Brush), typeof(ImageButtonControl), new PropertyMetadata(Brushes.Transparent));
            public Brush ButtonForegroundNormal
            {
                get { return (Brush)GetValue(ButtonForegroundNormalProperty); }
                set { SetValue(ButtonForegroundNormalProperty, value); }
            }
           
            public static readonly DependencyProperty ButtonForegroundHoverProperty = DependencyProperty.Register("ButtonForegroundHover", typeof(Brush), typeof(ImageButtonControl), new PropertyMetadata(Brushes.Transparent));
            public Brush ButtonForegroundHover
            {
                get { return (Brush)GetValue(ButtonForegroundHoverProperty); }
                set { SetValue(ButtonForegroundHoverProperty, value); }
            }
         
            /// <summary>
            /// The border brushes for all four states default to the frozen, shared
            /// Brushes.Transparent. Replace the brush rather than mutating it, because modifying a
            /// frozen brush throws.
            /// </summary>
            public static readonly DependencyProperty ButtonBorderBrushNormalProperty = DependencyProperty.Register("ButtonBorderBrushNormal", typeof(Brush), typeof(ImageButtonControl), new PropertyMetadata(Brushes.Transparent));
            public Brush ButtonBorderBrushNormal
            {
                get { return (Brush)GetValue(ButtonBorderBrushNormalProperty); }
                set { SetValue(ButtonBorderBrushNormalProperty, value); }
            }
           
            public static readonly DependencyProperty ButtonBorderBrushHoverProperty = DependencyProperty.Register("ButtonBorderBrushHover", typeof(Brush), typeof(ImageButtonControl), new PropertyMetadata(Brushes.Transparent));
            public Brush ButtonBorderBrushHover
            {
                get { return (Brush)GetValue(ButtonBorderBrushHoverProperty); }
                set { SetValue(ButtonBorderBrushHoverProperty, value); }
            }
         
            public static readonly DependencyProperty ButtonBorderBrushPressedProperty = DependencyProperty.Register("ButtonBorderBrushPressed", typeof(Brush), typeof(ImageButtonControl), new PropertyMetadata(Brushes.Transparent));
            public Brush ButtonBorderBrushPressed
            {
                get { return (Brush)GetValue(ButtonBorderBrushPressedProperty); }
                set { SetValue(ButtonBorderBrushPressedProperty, value); }
            }
       
            public static readonly DependencyProperty ButtonBorderBrushDisabledProperty = DependencyProperty.Register("ButtonBorderBrushDisabled", typeof(Brush), typeof(ImageButtonControl), new PropertyMetadata(Brushes.Transparent));
            public Brush ButtonBorderBrushDisabled
            {
                get { return (Brush)GetValue(ButtonBorderBrushDisabledProperty); }
                set { SetValue(ButtonBorderBrushDisabledProperty, value); }
            }

            /// <summary>
            /// Four zero radii give square corners; this value equals the uniform CornerRadius(0)
            /// that ImageBtnControl uses.
            /// </summary>
            public static readonly DependencyProperty ButtonCornerRadiusProperty = DependencyProperty.Register("ButtonCornerRadius", typeof(CornerRadius), typeof(ImageButtonControl), new PropertyMetadata(new CornerRadius(0, 0, 0, 0)));
            public CornerRadius ButtonCornerRadius
            {
                get { return (CornerRadius)GetValue(ButtonCornerRadiusProperty); }
                set { SetValue(ButtonCornerRadiusProperty, value); }
            }
   
            /// <summary>
            /// A Transparent background, unlike a null one, still takes part in hit testing. The
            /// whole button area therefore stays clickable wherever the style paints with this
            /// brush.
            /// </summary>
            public static readonly DependencyProperty ButtonBackgroundNormalProperty = DependencyProperty.Register("ButtonBackgroundNormal", typeof(Brush), typeof(ImageButtonControl), new PropertyMetadata(Brushes.Transparent));
            public Brush ButtonBackgroundNormal
            { 
                get { return (Brush)GetValue(ButtonBackgroundNormalProperty); }
                set { SetValue(ButtonBackgroundNormalProperty, value); }
            }
    
            public static readonly DependencyProperty ButtonBackgroundHoverProperty = DependencyProperty.Register("ButtonBackgroundHover", typeof(Brush), typeof(ImageButtonControl), new PropertyMetadata(Brushes.Transparent));
            public Brush ButtonBackgroundHover
            {
                get { return (Brush)GetValue(ButtonBackgroundHoverProperty); }
                set { SetValue(ButtonBackgroundHoverProperty, value); }
            }
    
            public static readonly DependencyProperty ButtonBackgroundPressedProperty = DependencyProperty.Register("ButtonBackgroundPressed", typeof(Brush), typeof(ImageButtonControl), new PropertyMetadata(Brushes.Transparent));
            public Brush ButtonBackgroundPressed
            {
                get { return (Brush)GetValue(ButtonBackgroundPressedProperty); }
                set { SetValue(ButtonBackgroundPressedProperty, value); }
            }
        
            /// <summary>
            /// Setting this has no effect by itself. It shows only if the style switches to it when
            /// IsEnabled is false.
            /// </summary>
            public static readonly DependencyProperty ButtonBackgroundDisabledProperty = DependencyProperty.Register("ButtonBackgroundDisabled", typeof(Brush), typeof(ImageButtonControl), new PropertyMetadata(Brushes.Transparent));
            public Brush ButtonBackgroundDisabled
            {
                get { return (Brush)GetValue(ButtonBackgroundDisabledProperty); }
                set { SetValue(ButtonBackgroundDisabledProperty, value); }
            }
      
    }   
}
