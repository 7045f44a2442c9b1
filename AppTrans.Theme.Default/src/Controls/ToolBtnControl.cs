/*
 * Defines a tool button whose appearance is carried by dependency properties: image size, margin
 * and flow direction, four state image paths, a gradient background, border and background brushes
 * for each state, a text, and loading and popup flags. The static constructor keys the default
 * style to this type, so a theme style for it can bind these values. The class itself only stores
 * these values. Its one piece of logic is the change callback shared by the image paths, which
 * opens the named resource, closes it at once and keeps nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AppTrans.Theme.Default.Controls
{
    public class ToolBtnControl : Button
    {

        /// <summary>
        /// Size and margin are flagged AffectsRender, so a change invalidates the control's
        /// rendering. Sizes start at 0.0 and the margin starts as a Thickness of zero on every
        /// side.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.Register("ImageWidth", typeof(double), typeof(ToolBtnControl), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ImageMarginProperty =
    DependencyProperty.Register("ImageMargin", typeof(Thickness), typeof(ToolBtnControl), new FrameworkPropertyMetadata(new Thickness(0), FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ImageHeightProperty =
           DependencyProperty.Register("ImageHeight", typeof(double), typeof(ToolBtnControl), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Each of the four state image properties runs ImageSourceChanged when it is set to a
        /// different value. The default empty string reaches that callback only if it is set
        /// explicitly after some other value.
        /// </summary>
        public static readonly DependencyProperty NormalImageProperty =
       DependencyProperty.Register("NormalImage", typeof(string), typeof(ToolBtnControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
        public static readonly DependencyProperty HoverImageProperty =

            DependencyProperty.Register("HoverImage", typeof(string), typeof(ToolBtnControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
        public static readonly DependencyProperty PressedImageProperty =
            DependencyProperty.Register("PressedImage", typeof(string), typeof(ToolBtnControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
        public static readonly DependencyProperty DisabledImageProperty =
       DependencyProperty.Register("DisabledImage", typeof(string), typeof(ToolBtnControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
        /// <summary>
        /// Defaults to null, so no gradient is supplied until one is set.
        /// </summary>
        public static readonly DependencyProperty LinearGradientBrshBgProperty =
       DependencyProperty.Register("LinearGradientBrshBg", typeof(LinearGradientBrush), typeof(ToolBtnControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Starts as Visible. It is typed as Visibility so it can be bound to an element's
        /// Visibility directly.
        /// </summary>
        public static readonly DependencyProperty NormalImageVisibilityProperty =
      DependencyProperty.Register("NormalImageVisibility", typeof(Visibility), typeof(ToolBtnControl), new FrameworkPropertyMetadata(Visibility.Visible, FrameworkPropertyMetadataOptions.AffectsRender));




        /// <summary>
        /// Registered with plain PropertyMetadata, so unlike the image size and margin it carries
        /// no AffectsRender flag.
        /// </summary>
        public static readonly DependencyProperty ImageFlowDirectionProperty =
     DependencyProperty.Register("ImageFlowDirection", typeof(FlowDirection), typeof(ToolBtnControl), new PropertyMetadata(FlowDirection.LeftToRight));
        /// <summary>
        /// Each of the five state brushes below parses the same color string when the type is
        /// initialised. Each property gets its own Brush object, and that object is shared by all
        /// instances that leave the property unset.
        /// </summary>
        public static readonly DependencyProperty ToolButtonBorderBrushNormalProperty =
            DependencyProperty.Register("ToolButtonBorderBrushNormal", typeof(Brush), typeof(ToolBtnControl), new PropertyMetadata((Brush)new BrushConverter().ConvertFromString("#000000")));

        public static readonly DependencyProperty ToolButtonBorderBrushHoverProperty =
            DependencyProperty.Register("ToolButtonBorderBrushHover", typeof(Brush), typeof(ToolBtnControl), new PropertyMetadata((Brush)new BrushConverter().ConvertFromString("#000000")));
        public static readonly DependencyProperty ToolButtonBgBrushHoverProperty =
            DependencyProperty.Register("ToolButtonBgBrushHover", typeof(Brush), typeof(ToolBtnControl), new PropertyMetadata((Brush)new BrushConverter().ConvertFromString("#000000")));
        public static readonly DependencyProperty ToolButtonBgBrushPressedProperty =
DependencyProperty.Register("ToolButtonBgBrushPressed", typeof(Brush), typeof(ToolBtnControl), new PropertyMetadata((Brush)new BrushConverter().ConvertFromString("#000000")));

        public static readonly DependencyProperty ToolButtonBorderBrushPressedProperty =
DependencyProperty.Register("ToolButtonBorderBrushPressed", typeof(Brush), typeof(ToolBtnControl), new PropertyMetadata((Brush)new BrushConverter().ConvertFromString("#000000")));
        public static readonly DependencyProperty ToolButtonBorderBrushDisableProperty =
DependencyProperty.Register("ToolButtonBorderBrushDisable", typeof(Brush), typeof(ToolBtnControl), new PropertyMetadata((Brush)new BrushConverter().ConvertFromString("#000000")));

        /// <summary>
        /// IsLoading and IsPopupControl both default to false and have no change callback, so
        /// setting them only stores the value.
        /// </summary>
        public static readonly DependencyProperty IsLoadingProperty =
        DependencyProperty.Register("IsLoading", typeof(bool), typeof(ToolBtnControl), new PropertyMetadata(false));

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        public static readonly DependencyProperty ToolButtonTextProperty =
        DependencyProperty.Register("ToolButtonText", typeof(string), typeof(ToolBtnControl), new PropertyMetadata(""));


        public static readonly DependencyProperty IsPopupControlProperty =
 DependencyProperty.Register("IsPopupControl", typeof(bool), typeof(ToolBtnControl), new PropertyMetadata(false));






        static ToolBtnControl()
        {
            // Makes WPF look up the default style under ToolBtnControl's key rather than Button's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToolBtnControl), new FrameworkPropertyMetadata(typeof(ToolBtnControl)));
        }

        /// <summary>
        /// The CLR wrappers below only call GetValue and SetValue. Bindings and styles write to the
        /// dependency property directly, so any logic added to a setter would be bypassed by them.
        /// </summary>
        public double ImageWidth
        {
            get { return (double)this.GetValue(ImageWidthProperty); }
            set { this.SetValue(ImageWidthProperty, value); }
        }
        public Thickness ImageMargin
        {
            get { return (Thickness)this.GetValue(ImageMarginProperty); }
            set { this.SetValue(ImageMarginProperty, value); }
        }
        public double ImageHeight
        {
            get { return (double)this.GetValue(ImageHeightProperty); }
            set { this.SetValue(ImageHeightProperty, value); }
        }
        public string NormalImage
        {
            get { return (string)this.GetValue(NormalImageProperty); }
            set { this.SetValue(NormalImageProperty, value); }
        }
        public string HoverImage
        {
            get { return (string)this.GetValue(HoverImageProperty); }
            set { this.SetValue(HoverImageProperty, value); }
        }
        public string PressedImage
        {
            get { return (string)this.GetValue(PressedImageProperty); }
            set { this.SetValue(PressedImageProperty, value); }
        }

        public string DisabledImage
        {
            get { return (string)this.GetValue(DisabledImageProperty); }
            set { this.SetValue(DisabledImageProperty, value); }
        }
        /// <summary>
        /// The cast is sound because the property is registered as LinearGradientBrush, so SetValue
        /// rejects other brush types.
        /// </summary>
        public LinearGradientBrush LinearGradientBrshBg
        {
            get { return (LinearGradientBrush)this.GetValue(LinearGradientBrshBgProperty); }
            set { this.SetValue(LinearGradientBrshBgProperty, value); }
        }
        public Visibility NormalImageVisibility
        {
            get { return (Visibility)this.GetValue(NormalImageVisibilityProperty); }
            set { this.SetValue(NormalImageVisibilityProperty, value); }
        }
            
        public FlowDirection ImageFlowDirection
        {
            get { return (FlowDirection)this.GetValue(ImageFlowDirectionProperty); }
            set { this.SetValue(ImageFlowDirectionProperty, value); }
        }
        public Brush ToolButtonBorderBrushNormal
        {
            get { return (Brush)this.GetValue(ToolButtonBorderBrushNormalProperty); }
            set { this.SetValue(ToolButtonBorderBrushNormalProperty, value); }
        }
        public Brush ToolButtonBorderBrushHover
        {
            get { return (Brush)this.GetValue(ToolButtonBorderBrushHoverProperty); }
            set { this.SetValue(ToolButtonBorderBrushHoverProperty, value); }
        }
        public Brush ToolButtonBgBrushHover
        {
            get { return (Brush)this.GetValue(ToolButtonBgBrushHoverProperty); }
            set { this.SetValue(ToolButtonBgBrushHoverProperty, value); }
        }

        public Brush ToolButtonBgBrushPressed
        {
            get { return (Brush)this.GetValue(ToolButtonBgBrushPressedProperty); }
            set { this.SetValue(ToolButtonBgBrushPressedProperty, value); }
        }


        public Brush ToolButtonBorderBrushPressed
        {
            get { return (Brush)this.GetValue(ToolButtonBorderBrushPressedProperty); }
            set { this.SetValue(ToolButtonBorderBrushPressedProperty, value); }
        }

        public Brush ToolButtonBorderBrushDisable
        {
            get { return (Brush)this.GetValue(ToolButtonBorderBrushDisableProperty); }
            set { this.SetValue(ToolButtonBorderBrushDisableProperty, value); }
        }
        public bool IsLoading
        {
            get { return (bool)this.GetValue(IsLoadingProperty); }
            set { this.SetValue(IsLoadingProperty, value); }
        }
        public string ToolButtonText
        {
            get { return (string)this.GetValue(ToolButtonTextProperty); }
            set { this.SetValue(ToolButtonTextProperty, value); }
        }

        public bool IsPopupControl
        {
            get { return (bool)this.GetValue(IsPopupControlProperty); }
            set { this.SetValue(IsPopupControlProperty, value); }
        }

        /// <summary>
        /// Only probes the new path and closes the returned stream. Any exception is caught, so
        /// setting a state image never throws. That includes a string the Uri constructor rejects
        /// and a failure in the resource lookup.
        /// </summary>
        static void ImageSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // A direct cast, but the property type admits only strings. A null value or a
                // relative path makes the Uri constructor throw, which lands in the catch block.
                Uri uri = new Uri((string)e.NewValue);
                // There is no null check before .Stream, so a null result from the lookup also
                // ends in the catch block rather than in a separate branch. Otherwise the stream
                // is closed without being read.
                Application.GetResourceStream(uri).Stream.Dispose();
            }
            catch (Exception)
            {
            }
        }
    }
}
