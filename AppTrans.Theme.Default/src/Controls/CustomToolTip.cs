/*
 * Makes a tooltip place itself by its own calculation instead of the built-in placement modes. The
 * constructor switches Placement to Custom and hooks a placement callback. Whenever WPF positions
 * the popup it calls that callback, which passes the popup and target sizes, CPPlacement, CPMargin
 * and the current FlowDirection to Tool.GetPopupPoint. The resulting point becomes the only
 * candidate position.
 */
using AppTrans.Theme.Default.Enum;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace AppTrans.Theme.Default.Controls
{
    public class CustomToolTip : ToolTip
    {
        #region 字段


        #region CPPlacement

        /// <summary>
        /// 位置
        /// </summary>
        public static readonly DependencyProperty CPPlacementProperty =
             DependencyProperty.Register("CPPlacement", typeof(PlacementEnum), typeof(CustomToolTip),
                new PropertyMetadata(PlacementEnum.Right));
        #endregion

        #region CPMargin

        /// <summary>
        /// 外边距
        /// </summary>
        public static readonly DependencyProperty CPMarginProperty =
            DependencyProperty.Register("CPMargin", typeof(Thickness), typeof(CustomToolTip),
                new PropertyMetadata(new Thickness(0)));
        #endregion
        #endregion

        #region 构造函数
        /// <summary>
        /// Placement is set here as a local value. If markup later assigns another Placement mode,
        /// WPF stops calling the callback and CPPlacement and CPMargin no longer have any effect.
        /// </summary>
        public CustomToolTip()
        {

            Placement = PlacementMode.Custom;

            CustomPopupPlacementCallback += new CustomPopupPlacementCallback(CallBackPlacement);
        }

        /// <summary>
        /// 注册 TooTip 自定义位置回调
        /// </summary>
        /// <returns></returns>
        private CustomPopupPlacement[] CallBackPlacement(Size popupSize, Size targetSize, Point offset)
        {
            // Only one candidate is offered, so WPF has no other position to try when this one
            // does not fit on screen.
            CustomPopupPlacement[] customPopupPlacements = new CustomPopupPlacement[1];
            // The returned point is measured from the target's top-left corner. CPPlacement and
            // CPMargin are read here at positioning time, so changing them takes effect the next
            // time the popup is positioned.
            Point p = Tool.GetPopupPoint(popupSize, targetSize, CPPlacement, CPMargin, FlowDirection);
            // With PopupPrimaryAxis.None, WPF gets no preferred direction for adjusting the popup
            // near screen edges.
            customPopupPlacements[0] = new
                            CustomPopupPlacement(p,
                                                 PopupPrimaryAxis.None);
            return customPopupPlacements;
        }

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static CustomToolTip()
        {
            // Makes WPF look up the default template under CustomToolTip rather than under
            // ToolTip.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomToolTip),
                                    new FrameworkPropertyMetadata(
                                    typeof(CustomToolTip)));
        }

        #endregion
        #region 属性

        #region CPPlacement
        /// <summary>
        /// 位置 属性
        /// </summary>
        public PlacementEnum CPPlacement
        {
            get
            {
                return (PlacementEnum)GetValue(CPPlacementProperty);
            }
            set
            {
                SetValue(CPPlacementProperty, value);
            }
        }
        #endregion

        #region CPMargin

        /// <summary>
        /// 外边距 属性
        /// </summary>
        public Thickness CPMargin
        {
            get
            {
                return (Thickness)GetValue(CPMarginProperty);
            }
            set
            {
                SetValue(CPMarginProperty, value);
            }
        }
        #endregion
        #endregion
    }
}
