/*
 * Extends the tree view item with a set of brushes, one per named state (Normal, Hover, Selected,
 * Disabled, NotActivate), for each of background, foreground and border. It also adds an expander
 * style and a row height. All of these are plain dependency properties stored for a template or
 * binding to read. Code pushes only two of them into the control itself: the Normal foreground and
 * Normal border brush are copied into Foreground and BorderBrush whenever their values change. The
 * static constructor redirects default-style lookup to this type, so its appearance comes from a
 * style keyed by CustomTreeViewItem.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AppTrans.Theme.Default.Controls
{
    public class CustomTreeViewItem : TreeViewItem
    {
        #region 构造函数
        /// <summary>
        /// Runs once before the first instance is created. After this override, a style targeting
        /// plain TreeViewItem in the theme resources is no longer picked up as the default for this
        /// type.
        /// </summary>
        static CustomTreeViewItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomTreeViewItem), new FrameworkPropertyMetadata(typeof(CustomTreeViewItem)));
        }
        #endregion
        #region 附加属性

        #region CTVIBackgroundNormal

        /// <summary>
        /// Normal背景色
        /// </summary>
        public static readonly DependencyProperty CTVIBackgroundNormalProperty =
        DependencyProperty.Register("CTVIBackgroundNormal", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Transparent));
        #endregion

        #region CTVIBackgroundHover

        /// <summary>
        /// Hover背景色
        /// </summary>
        public static readonly DependencyProperty CTVIBackgroundHoverProperty =
        DependencyProperty.Register("CTVIBackgroundHover", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Transparent));
        #endregion

        #region CTVIBackgroundSelected

        /// <summary>
        /// Selected背景色
        /// </summary>
        public static readonly DependencyProperty CTVIBackgroundSelectedProperty =
        DependencyProperty.Register("CTVIBackgroundSelected", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Transparent));
        #endregion

        #region CTVIBackgroundDisabled

        /// <summary>
        /// Disabled背景色
        /// </summary>
        public static readonly DependencyProperty CTVIBackgroundDisabledProperty =
        DependencyProperty.Register("CTVIBackgroundDisabled", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Transparent));
        #endregion

        #region CTVIBackgroundNotActivate

        /// <summary>
        /// NotActivate背景色
        /// </summary>
        public static readonly DependencyProperty CTVIBackgroundNotActivateProperty =
        DependencyProperty.Register("CTVIBackgroundNotActivate", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Transparent));
        #endregion

        #region CTVIForegroundNormal

        /// <summary>
        /// Normal前景色
        /// </summary>
        public static readonly DependencyProperty CTVIForegroundNormalProperty =
        DependencyProperty.Register("CTVIForegroundNormal", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Black, OnForegroundNormalChanged));
        #endregion

        #region CTVIForegroundHover

        /// <summary>
        /// Hover前景色
        /// </summary>
        public static readonly DependencyProperty CTVIForegroundHoverProperty =
        DependencyProperty.Register("CTVIForegroundHover", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.White));
        #endregion

        #region CTVIForegroundSelected

        /// <summary>
        /// Selected前景色
        /// </summary>
        public static readonly DependencyProperty CTVIForegroundSelectedProperty =
        DependencyProperty.Register("CTVIForegroundSelected", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.White));
        #endregion

        #region CTVIForegroundDisabled

        /// <summary>
        /// Disabled前景色
        /// </summary>
        public static readonly DependencyProperty CTVIForegroundDisabledProperty =
        DependencyProperty.Register("CTVIForegroundDisabled", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Gray));
        #endregion

        #region CTVIForegroundNotActivite

        /// <summary>
        /// NotActivate前景色
        /// </summary>
        public static readonly DependencyProperty CTVIForegroundNotActiviteProperty =
        DependencyProperty.Register("CTVIForegroundNotActivite", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Gray));
        #endregion

        #region CTVIBorderBrushNormal

        /// <summary>
        /// Normal边框色
        /// </summary>
        public static readonly DependencyProperty CTVIBorderBrushNormalProperty =
        DependencyProperty.Register("CTVIBorderBrushNormal", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Transparent, OnBorderBrushNormalChanged));
        #endregion

        #region CTVIBorderBrushHover

        /// <summary>
        /// Hover边框色
        /// </summary>
        public static readonly DependencyProperty CTVIBorderBrushHoverProperty =
        DependencyProperty.Register("CTVIBorderBrushHover", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Transparent));
        #endregion

        #region CTVIBorderBrushSelected

        /// <summary>
        /// Selected边框色
        /// </summary>
        public static readonly DependencyProperty CTVIBorderBrushSelectedProperty =
        DependencyProperty.Register("CTVIBorderBrushSelected", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Transparent));
        #endregion

        #region CTVIBorderBrushDisabled

        /// <summary>
        /// Disabled边框色
        /// </summary>
        public static readonly DependencyProperty CTVIBorderBrushDisabledProperty =
        DependencyProperty.Register("CTVIBorderBrushDisabled", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Transparent));
        #endregion

        #region CTVIBorderBrushNotActivate

        /// <summary>
        /// NotActivate边框色
        /// </summary>
        public static readonly DependencyProperty CTVIBorderBrushNotActivateProperty =
        DependencyProperty.Register("CTVIBorderBrushNotActivate", typeof(Brush), typeof(CustomTreeViewItem), new PropertyMetadata(Brushes.Transparent));
        #endregion

        #region CTVIExpanderStyle
        /// <summary>
        /// 展开样式
        /// </summary>
        public static readonly DependencyProperty CTVIExpanderStyleProperty =
            DependencyProperty.Register("CTVIExpanderStyle", typeof(Style), typeof(CustomTreeViewItem), new PropertyMetadata(null));
        #endregion

        #region CTVIItemHeight

        /// <summary>
        /// The default is written as 24.0 because metadata defaults must match the registered type
        /// double; an int literal would throw when the type is first initialized.
        /// </summary>
        public static readonly DependencyProperty CTVIItemHeightProperty =
            DependencyProperty.Register("CTVIItemHeight", typeof(double), typeof(CustomTreeViewItem), new PropertyMetadata(24.0));
        #endregion
        #endregion
        #region 属性

        #region CTVIBackgroundNormal属性

        /// <summary>
        /// Normal背景色
        /// </summary>
        public Brush CTVIBackgroundNormal
        {
            get
            {
                // GetValue returns the effective value after local values, style setters and
                // triggers are resolved. The cast cannot fail, since only a Brush or null can be
                // stored under this registration.
                return (Brush)GetValue(CTVIBackgroundNormalProperty);
            }
            set
            {
                // This stores a local value, which ranks above Style setters and Style triggers. A
                // style therefore cannot change this brush on this item until ClearValue removes
                // the local value.
                SetValue(CTVIBackgroundNormalProperty, value);
            }
        }
        #endregion

        #region CTVIBackgroundHover属性

        /// <summary>
        /// Hover背景色
        /// </summary>
        public Brush CTVIBackgroundHover
        {
            get
            {
                // Unless assigned, this returns the shared Brushes.Transparent, like the other
                // background and border defaults.
                return (Brush)GetValue(CTVIBackgroundHoverProperty);
            }
            set
            {
                SetValue(CTVIBackgroundHoverProperty, value);
            }
        }
        #endregion

        #region CTVIBackgroundSelected属性

        /// <summary>
        /// Selected背景色
        /// </summary>
        public Brush CTVIBackgroundSelected
        {
            get
            {
                // There is no change callback for this state, so assigning it only updates the
                // stored value; nothing in this class copies it onto Background.
                return (Brush)GetValue(CTVIBackgroundSelectedProperty);
            }
            set
            {
                SetValue(CTVIBackgroundSelectedProperty, value);
            }
        }
        #endregion

        #region CTVIBackgroundDisabled属性

        /// <summary>
        /// Disabled背景色
        /// </summary>
        public Brush CTVIBackgroundDisabled
        {
            get
            {
                // Values set through SetValue with a non-Brush object are rejected by WPF's type
                // check before they reach this getter.
                return (Brush)GetValue(CTVIBackgroundDisabledProperty);
            }
            set
            {
                SetValue(CTVIBackgroundDisabledProperty, value);
            }
        }
        #endregion

        #region CTVIBackgroundNotActivate属性

        /// <summary>
        /// NotActivate背景色
        /// </summary>
        public Brush CTVIBackgroundNotActivate
        {
            get
            {
                // Defaults to transparent; the item looks the same in this state as in Normal
                // unless one of the two is changed.
                return (Brush)GetValue(CTVIBackgroundNotActivateProperty);
            }
            set
            {
                SetValue(CTVIBackgroundNotActivateProperty, value);
            }
        }
        #endregion

        #region CTVIForegroundNormal属性

        /// <summary>
        /// Normal前景色
        /// </summary>
        public Brush CTVIForegroundNormal
        {
            get
            {
                return (Brush)GetValue(CTVIForegroundNormalProperty);
            }
            set
            {
                SetValue(CTVIForegroundNormalProperty, value);
            }
        }

        /// <summary>
        /// This is the change callback for CTVIForegroundNormal, and keeps Foreground equal to it.
        /// WPF calls it only when the effective value changes, not for the registered default. A
        /// new item therefore starts with the Foreground it inherits or gets from its style, not
        /// Black, until CTVIForegroundNormal is first assigned. Example: setting it to Brushes.Red
        /// calls this method, and Foreground becomes Red.
        /// </summary>
        private static void OnForegroundNormalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var treeViewItem = d as CustomTreeViewItem;
            // Any DependencyObject can hold this property through SetValue, so the cast may yield
            // null; in that case nothing is copied.
            if (treeViewItem != null)
            {
                // This reads through the wrapper, which returns the same value as e.NewValue at
                // this point. Foreground receives a local value, so style setters and triggers on
                // Foreground no longer apply to this item afterwards.
                treeViewItem.Foreground = treeViewItem.CTVIForegroundNormal;
            }
        }
        #endregion

        #region CTVIForegroundHover属性

        /// <summary>
        /// Hover前景色
        /// </summary>
        public Brush CTVIForegroundHover
        {
            get
            {
                // This has no callback, unlike the Normal foreground; the Hover brush (default
                // white) is only stored.
                return (Brush)GetValue(CTVIForegroundHoverProperty);
            }
            set
            {
                SetValue(CTVIForegroundHoverProperty, value);
            }
        }
        #endregion

        #region CTVIForegroundSelected属性

        /// <summary>
        /// Selected前景色
        /// </summary>
        public Brush CTVIForegroundSelected
        {
            get
            {
                // The default is white, the same as the Hover brush.
                return (Brush)GetValue(CTVIForegroundSelectedProperty);
            }
            set
            {
                SetValue(CTVIForegroundSelectedProperty, value);
            }
        }
        #endregion

        #region CTVIForegroundDisabled属性

        /// <summary>
        /// Disabled前景色
        /// </summary>
        public Brush CTVIForegroundDisabled
        {
            get
            {
                // The default is gray, which is also the NotActivite foreground default.
                return (Brush)GetValue(CTVIForegroundDisabledProperty);
            }
            set
            {
                SetValue(CTVIForegroundDisabledProperty, value);
            }
        }
        #endregion

        #region CTVIForegroundNotActivite属性

        /// <summary>
        /// NotActivate前景色
        /// </summary>
        public Brush CTVIForegroundNotActivite
        {
            get
            {
                // The property is registered under the name CTVIForegroundNotActivite, so XAML and
                // bindings must use that exact spelling to reach it.
                return (Brush)GetValue(CTVIForegroundNotActiviteProperty);
            }
            set
            {
                SetValue(CTVIForegroundNotActiviteProperty, value);
            }
        }
        #endregion

        #region CTVIBorderBrushNormal属性

        /// <summary>
        /// Normal边框色
        /// </summary>
        public Brush CTVIBorderBrushNormal
        {
            get
            {
                // Reading this does not trigger the change callback below; only assigning a
                // different value does.
                return (Brush)GetValue(CTVIBorderBrushNormalProperty);
            }
            set
            {
                SetValue(CTVIBorderBrushNormalProperty, value);
            }
        }
        /// <summary>
        /// This mirrors OnForegroundNormalChanged for the border. Each time CTVIBorderBrushNormal
        /// changes, its value is copied into BorderBrush. The transparent default never triggers
        /// the copy, so BorderBrush keeps its prior value until the first assignment.
        /// </summary>
        private static void OnBorderBrushNormalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var treeViewItem = d as CustomTreeViewItem;
            // The null check is the same guard as in the foreground callback: it skips objects
            // that are not this type.
            if (treeViewItem != null)
            {
                // This gives BorderBrush a local value, which from then on takes precedence over
                // any BorderBrush setter in a style.
                treeViewItem.BorderBrush = treeViewItem.CTVIBorderBrushNormal;
            }
        }
        #endregion

        #region CTVIBorderBrushHover属性

        /// <summary>
        /// Hover边框色
        /// </summary>
        public Brush CTVIBorderBrushHover
        {
            get
            {
                // The Hover, Selected, Disabled and NotActivate border brushes all default to
                // transparent.
                return (Brush)GetValue(CTVIBorderBrushHoverProperty);
            }
            set
            {
                SetValue(CTVIBorderBrushHoverProperty, value);
            }
        }
        #endregion

        #region CTVIBorderBrushSelected属性

        /// <summary>
        /// Selected边框色
        /// </summary>
        public Brush CTVIBorderBrushSelected
        {
            get
            {
                return (Brush)GetValue(CTVIBorderBrushSelectedProperty);
            }
            set
            {
                SetValue(CTVIBorderBrushSelectedProperty, value);
            }
        }
        #endregion

        #region CTVIBorderBrushDisabled属性

        /// <summary>
        /// Disabled边框色
        /// </summary>
        public Brush CTVIBorderBrushDisabled
        {
            get
            {
                return (Brush)GetValue(CTVIBorderBrushDisabledProperty);
            }
            set
            {
                SetValue(CTVIBorderBrushDisabledProperty, value);
            }
        }
        #endregion

        #region CTVIBorderBrushNotActivate属性

        /// <summary>
        /// NotActivate边框色
        /// </summary>
        public Brush CTVIBorderBrushNotActivate
        {
            get
            {
                return (Brush)GetValue(CTVIBorderBrushNotActivateProperty);
            }
            set
            {
                SetValue(CTVIBorderBrushNotActivateProperty, value);
            }
        }
        #endregion

        #region CTVIExpanderStyle

        /// <summary>
        /// 展开样式
        /// </summary>
        public Style CTVIExpanderStyle
        {
            get
            {
                // Returns null until a style is assigned, because the registered default is null.
                return (Style)GetValue(CTVIExpanderStyleProperty);
            }
            set
            {
                SetValue(CTVIExpanderStyleProperty, value);
            }
        }
        #endregion

        #region CTVIItemHeight
        public double CTVIItemHeight
        {
            // Unboxes to double; the registered default guarantees a value even when nothing was
            // set.
            get { return (double)GetValue(CTVIItemHeightProperty); }
            // Through this wrapper an int converts implicitly to double. Passing a boxed int
            // straight to SetValue would throw, because the registration requires double.
            set { SetValue(CTVIItemHeightProperty, value); }
        }
        #endregion


        #endregion
    }
}
