/*
 * Defines a menu item whose look is driven by sets of state-specific values: a background,
 * foreground, left icon image and right-hand "next" geometry for each of the normal, hover,
 * checked and disabled states, plus icon sizing and submenu margin, effect and placement. Apart
 * from the normal foreground, every value is only stored as a dependency property and is read by
 * the item's style. The normal foreground alone is copied into the inherited Foreground when it
 * changes. The static constructor makes WPF resolve the default style by this type rather than by
 * MenuItem.
 */
using AppTrans.Theme.Default.Enum;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace calriVio.CustomControl.Controls
{
    /// <summary>
    /// Adds only dependency properties and a change callback to MenuItem; opening, checking and
    /// command behaviour stay the base class's.
    /// </summary>
    public class CustomMenuItem : MenuItem
    {
        static CustomMenuItem()
        {
            // Without this override the item would take the stock MenuItem style, and none of the
            // CMI properties below would appear anywhere.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomMenuItem),new FrameworkPropertyMetadata(typeof(CustomMenuItem)));
        }

        #region Background
        /// <summary>
        /// Background for the idle state; like the other state brushes it is a plain stored value
        /// that this class never copies into Background.
        /// </summary>
        public Brush CMIBackgroundNormal
        {
            get { return (Brush)GetValue(CMIBackgroundNormalProperty); }
            set { SetValue(CMIBackgroundNormalProperty, value); }
        }
        /// <summary>
        /// Brushes.White is a frozen shared brush, so the one default instance can serve every item
        /// without being cloned.
        /// </summary>
        public static readonly DependencyProperty CMIBackgroundNormalProperty =
            DependencyProperty.Register("CMIBackgroundNormal", typeof(Brush), typeof(CustomMenuItem), new PropertyMetadata(Brushes.White));

        public Brush CMIBackgroundHover
        {
            get { return (Brush)GetValue(CMIBackgroundHoverProperty); }
            set { SetValue(CMIBackgroundHoverProperty, value); }
        }
        public static readonly DependencyProperty CMIBackgroundHoverProperty =
            DependencyProperty.Register("CMIBackgroundHover", typeof(Brush), typeof(CustomMenuItem), new PropertyMetadata(Brushes.White));

        public Brush CMIBackgroundChecked
        {
            get { return (Brush)GetValue(CMIBackgroundCheckedProperty); }
            set { SetValue(CMIBackgroundCheckedProperty, value); }
        }
        public static readonly DependencyProperty CMIBackgroundCheckedProperty =
            DependencyProperty.Register("CMIBackgroundChecked", typeof(Brush), typeof(CustomMenuItem), new PropertyMetadata(Brushes.White));

        public Brush CMIBackgroundDisabled
        {
            get { return (Brush)GetValue(CMIBackgroundDisabledProperty); }
            set { SetValue(CMIBackgroundDisabledProperty, value); }
        }
        /// <summary>
        /// Disabled is the only background whose default is gray rather than white, so a disabled
        /// item differs visibly even when nothing is set.
        /// </summary>
        public static readonly DependencyProperty CMIBackgroundDisabledProperty =
            DependencyProperty.Register("CMIBackgroundDisabled", typeof(Brush), typeof(CustomMenuItem), new PropertyMetadata(Brushes.Gray));
        #endregion

        #region Foreground
        public Brush CMIForegroundNormal
        {
            get { return (Brush)GetValue(CMIForegroundNormalProperty); }
            set { SetValue(CMIForegroundNormalProperty, value); }

        }
        /// <summary>
        /// The change callback runs only when the value really changes, so an item left at the
        /// default Black keeps whatever Foreground it inherits.
        /// </summary>
        public static readonly DependencyProperty CMIForegroundNormalProperty =
            DependencyProperty.Register("CMIForegroundNormal", typeof(Brush), typeof(CustomMenuItem), new PropertyMetadata(Brushes.Black,OnNormalForegroundChanged));
        /// <summary>
        /// Pushes the normal foreground into Foreground so that content using the inherited
        /// Foreground, such as plain header text, gets the same colour. The copy runs one way only:
        /// a later direct Foreground assignment is not written back, and it stays until
        /// CMIForegroundNormal changes again.
        /// </summary>
        private static void OnNormalForegroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as CustomMenuItem;
            // The callback is registered only on this type, so the cast is expected to succeed;
            // the null check just turns a mismatched sender into a no-op.
            if (item != null)
            {
                item.Foreground= item.CMIForegroundNormal;
            }
        }

        /// <summary>
        /// The hover, checked and disabled foregrounds have no callback; unlike the normal one,
        /// they never reach Foreground from this class.
        /// </summary>
        public Brush CMIForegroundHover
        {
            get { return (Brush)GetValue(CMIForegroundHoverProperty); }
            set { SetValue(CMIForegroundHoverProperty, value); }
        }
        public static readonly DependencyProperty CMIForegroundHoverProperty =
            DependencyProperty.Register("CMIForegroundHover", typeof(Brush), typeof(CustomMenuItem), new PropertyMetadata(Brushes.Black));

        public Brush CMIForegroundChecked
        {
            get { return (Brush)GetValue(CMIForegroundCheckedProperty); }
            set { SetValue(CMIForegroundCheckedProperty, value); }
        }
        public static readonly DependencyProperty CMIForegroundCheckedProperty =
            DependencyProperty.Register("CMIForegroundChecked", typeof(Brush), typeof(CustomMenuItem), new PropertyMetadata(Brushes.Black));

        public Brush CMIForegroundDisabled
        {
            get { return (Brush)GetValue(CMIForegroundDisabledProperty); }
            set { SetValue(CMIForegroundDisabledProperty, value); }
        }
        public static readonly DependencyProperty CMIForegroundDisabledProperty =
            DependencyProperty.Register("CMIForegroundDisabled", typeof(Brush), typeof(CustomMenuItem), new PropertyMetadata(Brushes.Gray));
        #endregion

        #region Icon
        public Visibility CMIIconVisibility
        {
            get { return (Visibility)GetValue(CMIIconVisibilityProperty); }
            set { SetValue(CMIIconVisibilityProperty, value); }
        }
        /// <summary>
        /// Defaults to Collapsed, so the icon images below are not seen until this is set to
        /// Visible, even when they are assigned.
        /// </summary>
        public static readonly DependencyProperty CMIIconVisibilityProperty =
            DependencyProperty.Register("CMIIconVisibility", typeof(Visibility), typeof(CustomMenuItem), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Starts at 0.0, so the icon column takes no space beyond what its image needs; setting it
        /// gives icon-less items the same indent as those with icons.
        /// </summary>
        public double CMIIconMinWidth
        {
            get { return (double)GetValue(CMIIconMinWidthProperty); }
            set { SetValue(CMIIconMinWidthProperty, value); }
        }
        /// <summary>
        /// Registered with a double literal, because a boxed int default would fail the
        /// double-typed registration at type initialisation.
        /// </summary>
        public static readonly DependencyProperty CMIIconMinWidthProperty =
            DependencyProperty.Register("CMIIconMinWidth", typeof(double), typeof(CustomMenuItem), new PropertyMetadata(0.0));

        public Thickness CMIIconMargin
        {
            get { return (Thickness)GetValue(CMIIconMarginProperty); }
            set { SetValue(CMIIconMarginProperty, value); }
        }
        public static readonly DependencyProperty CMIIconMarginProperty =
            DependencyProperty.Register("CMIIconMargin", typeof(Thickness), typeof(CustomMenuItem), new PropertyMetadata(new Thickness(0)));

        /// <summary>
        /// The icon images default to null, and each state is set on its own; nothing here falls
        /// back to the normal image when a state image is missing.
        /// </summary>
        public ImageSource CMIIconNormal
        {
            get { return (ImageSource)GetValue(CMIIconNormalProperty); }
            set { SetValue(CMIIconNormalProperty, value); }
        }
        public static readonly DependencyProperty CMIIconNormalProperty =
            DependencyProperty.Register("CMIIconNormal", typeof(ImageSource), typeof(CustomMenuItem), new PropertyMetadata(null));

        public ImageSource CMIIconHover
        {
            get { return (ImageSource)GetValue(CMIIconHoverProperty); }
            set { SetValue(CMIIconHoverProperty, value); }
        }
        public static readonly DependencyProperty CMIIconHoverProperty =
            DependencyProperty.Register("CMIIconHover", typeof(ImageSource), typeof(CustomMenuItem), new PropertyMetadata(null));

        public ImageSource CMIIconChecked
        {
            get { return (ImageSource)GetValue(CMIIconCheckedProperty); }
            set { SetValue(CMIIconCheckedProperty, value); }
        }
        public static readonly DependencyProperty CMIIconCheckedProperty =
            DependencyProperty.Register("CMIIconChecked", typeof(ImageSource), typeof(CustomMenuItem), new PropertyMetadata(null));

        public ImageSource CMIIconDisabled
        {
            get { return (ImageSource)GetValue(CMIIconDisabledProperty); }
            set { SetValue(CMIIconDisabledProperty, value); }
        }
        public static readonly DependencyProperty CMIIconDisabledProperty =
            DependencyProperty.Register("CMIIconDisabled", typeof(ImageSource), typeof(CustomMenuItem), new PropertyMetadata(null));
        #endregion

        #region NextIcon
        /// <summary>
        /// The "next" set describes the marker drawn for items that own a submenu, given as vector
        /// Geometry rather than bitmaps so it scales without blurring.
        /// </summary>
        public Thickness CMINextIconMargin
        {
            get { return (Thickness)GetValue(CMINextIconMarginProperty); }
            set { SetValue(CMINextIconMarginProperty, value); }
        }
        public static readonly DependencyProperty CMINextIconMarginProperty =
            DependencyProperty.Register("CMINextIconMargin", typeof(Thickness), typeof(CustomMenuItem), new PropertyMetadata(new Thickness(0)));

        /// <summary>
        /// Null by default, so no marker shape exists until one of these geometries is assigned.
        /// </summary>
        public Geometry CMINextIconNormal
        {
            get { return (Geometry)GetValue(CMINextIconNormalProperty); }
            set { SetValue(CMINextIconNormalProperty, value); }
        }
        public static readonly DependencyProperty CMINextIconNormalProperty =
            DependencyProperty.Register("CMINextIconNormal", typeof(Geometry), typeof(CustomMenuItem), new PropertyMetadata(null));

        public Geometry CMINextIconHover
        {
            get { return (Geometry)GetValue(CMINextIconHoverProperty); }
            set { SetValue(CMINextIconHoverProperty, value); }
        }
        public static readonly DependencyProperty CMINextIconHoverProperty =
            DependencyProperty.Register("CMINextIconHover", typeof(Geometry), typeof(CustomMenuItem), new PropertyMetadata(null));

        public Geometry CMINextIconChecked
        {
            get { return (Geometry)GetValue(CMINextIconCheckedProperty); }
            set { SetValue(CMINextIconCheckedProperty, value); }
        }
        public static readonly DependencyProperty CMINextIconCheckedProperty =
            DependencyProperty.Register("CMINextIconChecked", typeof(Geometry), typeof(CustomMenuItem), new PropertyMetadata(null));

        public Geometry CMINextIconDisabled
        {
            get { return (Geometry)GetValue(CMINextIconDisabledProperty); }
            set { SetValue(CMINextIconDisabledProperty, value); }
        }
        public static readonly DependencyProperty CMINextIconDisabledProperty =
            DependencyProperty.Register("CMINextIconDisabled", typeof(Geometry), typeof(CustomMenuItem), new PropertyMetadata(null));
        #endregion

        #region CMINextMenu
        /// <summary>
        /// Settings for the child popup that holds the submenu items: its margin, an optional drop
        /// effect such as a shadow, and which side of the item it opens on.
        /// </summary>
        public Thickness CMINextMenuMargin
        {
            get { return (Thickness)GetValue(CMINextMenuMarginProperty); }
            set { SetValue(CMINextMenuMarginProperty, value); }
        }
        public static readonly DependencyProperty CMINextMenuMarginProperty =
            DependencyProperty.Register("CMINextMenuMargin", typeof(Thickness), typeof(CustomMenuItem), new PropertyMetadata(new Thickness(0)));

        public Effect CMINextMenuEffect
        {
            get { return (Effect)GetValue(CMINextMenuEffectProperty); }
            set { SetValue(CMINextMenuEffectProperty, value); }
        }
        /// <summary>
        /// A null default means no effect, so the submenu has no shadow unless one is supplied.
        /// </summary>
        public static readonly DependencyProperty CMINextMenuEffectProperty =
            DependencyProperty.Register("CMINextMenuEffect", typeof(Effect), typeof(CustomMenuItem), new PropertyMetadata(null));

        /// <summary>
        /// Uses the same PlacementEnum as CustomPopup.CPPlacement, and both default to Right.
        /// </summary>
        public PlacementEnum CMINextMenuPlacement
        {
            get { return (PlacementEnum)GetValue(CMINextMenuPlacementProperty); }
            set { SetValue(CMINextMenuPlacementProperty, value); }
        }
        public static readonly DependencyProperty CMINextMenuPlacementProperty =
            DependencyProperty.Register("CMINextMenuPlacement", typeof(PlacementEnum), typeof(CustomMenuItem), new PropertyMetadata(PlacementEnum.Right));
        #endregion

    }
}
