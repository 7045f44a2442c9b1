/*
 * Extends Button with four state brushes and a separate text property, all plain dependency
 * properties with no logic here, for a style or template to read.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AppTrans.Theme.Default.Controls
{
    public class FontButtonControl : Button
    {
        public FontButtonControl()
            : base()
        {
            // With OverridesDefaultStyle true, the theme style for Button is not applied, so the
            // look comes only from a style set on the control or found in resources.
            this.OverridesDefaultStyle = true;
        }

        #region ClickForegroundNormal
        /// <summary>
        /// Each state brush defaults to Transparent, so a template that uses an unset brush draws
        /// nothing visible with it. This class reads none of them and leaves the mapping of normal,
        /// hover, pressed and disabled states to the template.
        /// </summary>
        public static readonly DependencyProperty ClickForegroundNormalProperty =
                    DependencyProperty.Register("ClickForegroundNormal", typeof(Brush), typeof(FontButtonControl), new PropertyMetadata(Brushes.Transparent));

        public Brush ClickForegroundNormal
        {
            get { return (Brush)GetValue(ClickForegroundNormalProperty); }
            set { SetValue(ClickForegroundNormalProperty, value); }
        }
        #endregion

        #region ClickForegroundHover
        public static readonly DependencyProperty ClickForegroundHoverProperty =
                    DependencyProperty.Register("ClickForegroundHover", typeof(Brush), typeof(FontButtonControl), new PropertyMetadata(Brushes.Transparent));

        public Brush ClickForegroundHover
        {
            get { return (Brush)GetValue(ClickForegroundHoverProperty); }
            set { SetValue(ClickForegroundHoverProperty, value); }
        }
        #endregion

        #region ClickForegroundPressed
        public static readonly DependencyProperty ClickForegroundPressedProperty =
                    DependencyProperty.Register("ClickForegroundPressed", typeof(Brush), typeof(FontButtonControl), new PropertyMetadata(Brushes.Transparent));

        public Brush ClickForegroundPressed
        {
            get { return (Brush)GetValue(ClickForegroundPressedProperty); }
            set { SetValue(ClickForegroundPressedProperty, value); }
        }
        #endregion

        #region ClickForegroundDisabled
        public static readonly DependencyProperty ClickForegroundDisabledProperty =
                    DependencyProperty.Register("ClickForegroundDisabled", typeof(Brush), typeof(FontButtonControl), new PropertyMetadata(Brushes.Transparent));

        public Brush ClickForegroundDisabled
        {
            get { return (Brush)GetValue(ClickForegroundDisabledProperty); }
            set { SetValue(ClickForegroundDisabledProperty, value); }
        }
        #endregion

        #region ButtonText
        /// <summary>
        /// Defaults to an empty string and is independent of Button.Content; nothing here copies
        /// one to the other.
        /// </summary>
        public static readonly DependencyProperty ButtonTextProperty =
            DependencyProperty.Register("ButtonText", typeof(string), typeof(FontButtonControl), new PropertyMetadata(""));

        public string ButtonText
        {
            get { return (string)GetValue(ButtonTextProperty); }
            set { SetValue(ButtonTextProperty, value); }
        }
        #endregion
    }
}
