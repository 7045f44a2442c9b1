/*
 * Context menu that always opens at a computed position. The constructor switches Placement to
 * Custom and hooks a callback that asks Tool.GetPopupPoint for one point, from the popup and
 * target sizes, CMPlacement, CMMargin and the flow direction. CMCornerRadius and CMEffect are
 * stored for use by the style; this class itself reads neither of them.
 */
using AppTrans.Theme.Default;
using AppTrans.Theme.Default.Enum;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;

namespace calriVio.CustomControl.Controls
{
    public class CustomMenu : ContextMenu
    {
        public static readonly DependencyProperty CMCornerRadiusProperty;
        /// <summary>
        /// 窗口边框的圆角半径
        /// </summary>
        public CornerRadius CMCornerRadius
        {
            get { return (CornerRadius)GetValue(CMCornerRadiusProperty); }
            set { SetValue(CMCornerRadiusProperty, value); }
        }

        public static readonly DependencyProperty CMEffectProperty;
        /// <summary>
        /// 窗体边框的特效
        /// </summary>
        public Effect CMEffect
        {
            get { return (Effect)GetValue(CMEffectProperty); }
            set { SetValue(CMEffectProperty, value); }
        }

        public static readonly DependencyProperty CMMarginProperty;
        /// <summary>
        /// 窗口边缘
        /// </summary>
        public Thickness CMMargin
        {
            get { return (Thickness)GetValue(CMMarginProperty); }
            set { SetValue(CMMarginProperty, value); }
        }

        public static readonly DependencyProperty CMPlacementProperty;
        /// <summary>
        /// 弹出窗口的停靠位置
        /// </summary>
        public PlacementEnum CMPlacement
        {
            get { return (PlacementEnum)GetValue(CMPlacementProperty); }
            set { SetValue(CMPlacementProperty, value); }
        }

        static CustomMenu()
        {
            // Defaults are a zero radius, no effect, a zero margin and Center placement.
            CMCornerRadiusProperty = DependencyProperty.Register("CMCornerRadius", typeof(CornerRadius),
               typeof(CustomMenu), new PropertyMetadata(new CornerRadius(0)));
            CMEffectProperty = DependencyProperty.Register("CMEffect", typeof(Effect),
              typeof(CustomMenu),new PropertyMetadata(null));
            CMMarginProperty = DependencyProperty.Register("CMMargin", typeof(Thickness), typeof(CustomMenu),
                new PropertyMetadata(new Thickness(0, 0, 0, 0)));
            CMPlacementProperty = System.Windows.DependencyProperty.Register("CMPlacement", typeof(PlacementEnum),
              typeof(CustomMenu), new System.Windows.PropertyMetadata(PlacementEnum.Center));
            // Makes the control look up a default style keyed by CustomMenu instead of inheriting
            // the ContextMenu style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomMenu),new FrameworkPropertyMetadata(typeof(CustomMenu)));
        }

        public CustomMenu(): base()
        {
            // Only with Custom placement does WPF call CustomPopupPlacementCallback when the menu
            // opens. Without it, CMPlacement and CMMargin would have no effect on position.
            this.Placement = System.Windows.Controls.Primitives.PlacementMode.Custom;
            this.CustomPopupPlacementCallback += CallBackPlacement;
        }

        /// <summary>
        /// 根据停靠位置计算坐标
        /// </summary>
        private CustomPopupPlacement[] CallBackPlacement(Size popupSize, Size targetSize, Point offset)
        {
            // Returns a single candidate position with PopupPrimaryAxis.None. The offset argument
            // is not passed on to the point calculation.
            var ps = new CustomPopupPlacement[1];
            var p = Tool.GetPopupPoint(popupSize, targetSize, CMPlacement, CMMargin, this.FlowDirection);
            ps[0] = new CustomPopupPlacement(p, PopupPrimaryAxis.None);
            return ps;
        }
    }
}
