/*
 * A tooltip that places itself using its CPPlacement and CPMargin properties instead of the
 * standard placement modes. The constructor switches Placement to Custom and hooks
 * CallBackPlacement. That callback passes the popup and target sizes, the two properties and the
 * flow direction to Tool.GetPopupPoint and returns the single point it gets back.
 */
using AppTrans.Theme.Default;
using AppTrans.Theme.Default.Enum;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace calriVio.CustomControl.Controls
{
    /// <summary>
    /// 扩展ToolTip控件，可自定义每个ToolTip的位置
    /// </summary>
    public class CustomToolTip : ToolTip
    {
        /// <summary>
        /// 显示位置
        /// </summary>
        public PlacementEnum CPPlacement
        {
            // Defaults to Right; it is read each time the popup is placed, so a change takes
            // effect the next time the tooltip opens.
            get { return (PlacementEnum)GetValue(CPPlacementProperty); }
            set { SetValue(CPPlacementProperty, value); }
        }
        /// <summary>
        /// 显示模式的属性
        /// </summary>
        public static readonly DependencyProperty CPPlacementProperty = DependencyProperty.Register("CPPlacement", typeof(PlacementEnum), typeof(CustomToolTip), new PropertyMetadata(PlacementEnum.Right));


        /// <summary>
        ///  相对目标控件的偏移量
        /// </summary>
        public Thickness CPMargin
        {
            // Defaults to zero on all sides, so the tooltip gets no extra offset unless this is
            // set.
            get { return (Thickness)GetValue(CPMarginProperty); }
            set { SetValue(CPMarginProperty, value); }
        }
        /// <summary>
        ///  相对目标控件的偏移量属性
        /// </summary> 
        public static readonly DependencyProperty CPMarginProperty = DependencyProperty.Register("CPMargin", typeof(Thickness), typeof(CustomToolTip), new PropertyMetadata(new Thickness(0, 0, 0, 0)));

        static CustomToolTip()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomToolTip), new FrameworkPropertyMetadata(typeof(CustomToolTip)));
        }

        public CustomToolTip()
        {
            // Custom mode is what makes WPF call CustomPopupPlacementCallback; setting any other
            // Placement later would bypass CPPlacement and CPMargin.
            Placement = PlacementMode.Custom;
            CustomPopupPlacementCallback += CallBackPlacement;
        }
        /// <summary>
        /// 回调方式
        /// </summary>
        /// <param name="popupSize">切换内容的大小</param>
        /// <param name="targetSize">切换内容之前的大小</param>
        /// <param name="offset">偏移量</param>
        /// <returns></returns>
        private CustomPopupPlacement[] CallBackPlacement(Size popupSize, Size targetSize, Point offset)
        {
            // Only one candidate is returned, with no primary axis, so WPF has no other position
            // to choose between.
            var cpp = new CustomPopupPlacement[1];
            var p = Tool.GetPopupPoint(popupSize, targetSize, CPPlacement, CPMargin, FlowDirection);
            cpp[0] = new CustomPopupPlacement(p, PopupPrimaryAxis.None);
            return cpp;
        }
    }
}
