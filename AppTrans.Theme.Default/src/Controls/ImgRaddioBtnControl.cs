/*
 * Defines a radio button whose look is driven by dependency properties: an image size, four image
 * paths for the normal, hover, pressed and disabled states, a dot brush and a dot visibility. The
 * static constructor points WPF at a style keyed to this type, so a theme style for this type is
 * the one that can read these values. Each image path change runs one shared callback that tries
 * to open the named resource and then disposes it. Nothing from that lookup is stored, and the
 * control keeps only the string.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AppTrans.Theme.Default.Controls
{
    public class ImgRaddioBtnControl : RadioButton{

        /// <summary>
        /// Width and height default to 0.0 and are flagged AffectsRender, so setting either one
        /// invalidates the control's rendering.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.Register("ImageWidth", typeof(double), typeof(ImgRaddioBtnControl), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

       
        public static readonly DependencyProperty ImageHeightProperty =
           DependencyProperty.Register("ImageHeight", typeof(double), typeof(ImgRaddioBtnControl), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// All four state image properties share the ImageSourceChanged callback. WPF runs it only
        /// when the value actually changes, so the default empty string on its own never reaches
        /// the Uri constructor.
        /// </summary>
        public static readonly DependencyProperty NormalImageProperty =
       DependencyProperty.Register("NormalImage", typeof(string), typeof(ImgRaddioBtnControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
        public static readonly DependencyProperty HoverImageProperty =

            DependencyProperty.Register("HoverImage", typeof(string), typeof(ImgRaddioBtnControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
        public static readonly DependencyProperty PressedImageProperty =
            DependencyProperty.Register("PressedImage", typeof(string), typeof(ImgRaddioBtnControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
        public static readonly DependencyProperty DisabledImageProperty =
       DependencyProperty.Register("DisabledImage", typeof(string), typeof(ImgRaddioBtnControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));

        /// <summary>
        /// The default brush is parsed once, when the type is initialised. Every instance that does
        /// not set its own DotClolor therefore shares that one Brush object.
        /// </summary>
        public static readonly DependencyProperty DotClolorProperty =
       DependencyProperty.Register("DotClolor", typeof(Brush), typeof(ImgRaddioBtnControl), new FrameworkPropertyMetadata((Brush)new BrushConverter().ConvertFromString("#32B1FA"), FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Typed as Visibility rather than bool, so it can be bound directly to a Visibility
        /// property. It starts as Collapsed.
        /// </summary>
        public static readonly DependencyProperty IsShowDotProperty =
       DependencyProperty.Register("IsShowDot", typeof(Visibility), typeof(ImgRaddioBtnControl), new FrameworkPropertyMetadata(Visibility.Collapsed, FrameworkPropertyMetadataOptions.AffectsRender));

        static ImgRaddioBtnControl()
        {
           
            // Makes WPF look up the default style under this type's key instead of RadioButton's.
            // Without it, the inherited RadioButton style would be used.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImgRaddioBtnControl), new FrameworkPropertyMetadata(typeof(ImgRaddioBtnControl)));
        }

        public double ImageWidth
        {
            get { return (double)this.GetValue(ImageWidthProperty); }
            set { this.SetValue(ImageWidthProperty, value); }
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

        public Brush DotClolor
        {
            get { return (Brush)this.GetValue(DotClolorProperty); }
            set { this.SetValue(DotClolorProperty, value); }
        }
        public Visibility IsShowDot
        {
            get { return (Visibility)this.GetValue(IsShowDotProperty); }
            set { this.SetValue(IsShowDotProperty, value); }
        }
      

        /// <summary>
        /// Only probes the new path and closes the returned stream. Any exception is caught, so
        /// setting the property never throws. That includes a string the Uri constructor rejects
        /// and a failure in the resource lookup.
        /// </summary>
        static void ImageSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                
                // Uri(string) accepts only an absolute URI, so a relative path or a null value
                // throws here and ends in the catch block below.
                Uri uri = new Uri(e.NewValue as string);
                 System.Windows.Resources.StreamResourceInfo info = Application.GetResourceStream(uri);
                 // The stream is opened only to see whether the lookup succeeds, so it is disposed
                 // at once without being read.
                 if (info != null && info.Stream != null) info.Stream.Dispose();
            }
            catch (Exception)
            {
            }
        }
    }
}
