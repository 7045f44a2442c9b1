/*
 * A context menu that places itself through a custom popup callback. The point comes from
 * Tool.GetPopupPoint, which is given the CMPlacement and CMMargin properties and the flow
 * direction. The static constructor registers the four CM properties and points the default style
 * key at this type. The instance constructor switches Placement to Custom so that the callback is
 * used.
 */
namespace AppTrans.Theme.Default.Controls
{
    using AppTrans.Theme.Default.Enum;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Effects;

    public class CustomMenu : System.Windows.Controls.ContextMenu
    {
        public static readonly DependencyProperty CMCornerRadiusProperty;
        public static readonly DependencyProperty CMEffectProperty;
        public static readonly DependencyProperty CMMarginProperty;
        public static readonly DependencyProperty CMPlacementProperty;

        static CustomMenu()
        {

            CMCornerRadiusProperty = DependencyProperty.Register("CMCornerRadius", typeof(CornerRadius), typeof(CustomMenu), new PropertyMetadata(new CornerRadius(0.0)));
            CMEffectProperty = DependencyProperty.Register("CMEffect", typeof(Effect), typeof(CustomMenu), new PropertyMetadata((System.Windows.PropertyChangedCallback)null));
            CMMarginProperty = DependencyProperty.Register("CMMargin", typeof(Thickness), typeof(CustomMenu), new PropertyMetadata(new Thickness(0.0, 0.0, 0.0, 0.0)));
            CMPlacementProperty = DependencyProperty.Register("CMPlacement", typeof(PlacementEnum), typeof(CustomMenu), new PropertyMetadata(PlacementEnum.Center));
            // Makes WPF look up the default style keyed by CustomMenu instead of the one for
            // ContextMenu.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomMenu), new FrameworkPropertyMetadata(typeof(CustomMenu)));
        }

        public CustomMenu()
        {
            this.Placement = PlacementMode.Custom;
            // Combining with any existing delegate keeps it attached. A combined delegate returns
            // only the last result, which is CallBackPlacement's.
            this.CustomPopupPlacementCallback = CustomPopupPlacementCallback + CallBackPlacement;
        }

        /// <summary>
        /// Returns a single placement. PopupPrimaryAxis.None gives the popup no preferred axis to
        /// shift along when it does not fit.
        /// </summary>
        private CustomPopupPlacement[] CallBackPlacement(Size popupSize, Size targetSize, Point offset)
        {
            return new CustomPopupPlacement[1]
            {
                new CustomPopupPlacement(Tool.GetPopupPoint(popupSize, targetSize, this.CMPlacement, this.CMMargin, this.FlowDirection), PopupPrimaryAxis.None)
            };
        }

        public CornerRadius CMCornerRadius
        {
            get
            {
                return (CornerRadius)this.GetValue(CustomMenu.CMCornerRadiusProperty);
            }
            set
            {
                this.SetValue(CustomMenu.CMCornerRadiusProperty, (object)value);
            }
        }

        public Effect CMEffect
        {
            get
            {
                return (Effect)this.GetValue(CustomMenu.CMEffectProperty);
            }
            set
            {
                this.SetValue(CustomMenu.CMEffectProperty, (object)value);
            }
        }

        public Thickness CMMargin
        {
            get
            {
                return (Thickness)this.GetValue(CustomMenu.CMMarginProperty);
            }
            set
            {
                this.SetValue(CustomMenu.CMMarginProperty, (object)value);
            }
        }

        /// <summary>
        /// Default Center. It is read each time the popup is placed, so a change takes effect the
        /// next time the menu opens.
        /// </summary>
        public PlacementEnum CMPlacement
        {
            get
            {
                return (PlacementEnum)this.GetValue(CustomMenu.CMPlacementProperty);
            }
            set
            {
                this.SetValue(CustomMenu.CMPlacementProperty, (object)value);
            }
        }
    }
}
