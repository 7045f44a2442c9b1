/*
 * Defines a button with a title, a tip text and an ImageSource image, all plain dependency
 * properties that a style can bind to. It has no default style key of its own, and the constructor
 * switches off the theme style. Its look therefore comes only from a style applied to it directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace AppTrans.Theme.Default.Controls
{
    public class MainButtonControl : Button
    {

        public static readonly DependencyProperty ButtonTitleProperty =
           DependencyProperty.Register("ButtonTitle", typeof(string), typeof(MainButtonControl), new PropertyMetadata(""));

        public static readonly DependencyProperty ButtonTipProperty =
           DependencyProperty.Register("ButtonTip", typeof(string), typeof(MainButtonControl), new PropertyMetadata(""));


        public static readonly DependencyProperty ButtonImageProperty =
         DependencyProperty.Register("ButtonImage", typeof(ImageSource), typeof(MainButtonControl), new PropertyMetadata(null));


        public MainButtonControl()
        {
            // With this set to true, the theme style is skipped, so an instance shown without an
            // explicit style has no template.
            this.OverridesDefaultStyle = true;
        }

        public string ButtonTitle
        {
            get { return (string)GetValue(ButtonTitleProperty); }
            set { SetValue(ButtonTitleProperty, value); }
        }

        public string ButtonTip
        {
            get { return (string)GetValue(ButtonTipProperty); }
            set { SetValue(ButtonTipProperty, value); }
        }

        public ImageSource ButtonImage
        {
            get { return (ImageSource)GetValue(ButtonImageProperty); }
            set { SetValue(ButtonImageProperty, value); }
        }
    }
}
