/*
 * Provides a popup that places itself next to its target through a custom placement callback,
 * using a side choice and a margin, and that can follow its host window when that window is moved
 * or resized. On Loaded, and again whenever IsPositionUpdate changes, it finds the enclosing
 * Window and subscribes to that window's LocationChanged and SizeChanged, or unsubscribes from
 * them. Those events make WPF recompute an open popup's position through Popup's non-public
 * UpdatePosition, which is invoked by reflection.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using AppTrans.Theme.Default;
using AppTrans.Theme.Default.Enum;

namespace calriVio.CustomControl.Controls
{
    public class CustomPopup : Popup
    {
        static CustomPopup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomPopup), new FrameworkPropertyMetadata(typeof(CustomPopup)));
        }
        public CustomPopup()
        {
            // Custom placement makes WPF ask CallBackPlacement for the position instead of using a
            // built-in mode.
            Placement = PlacementMode.Custom;
            CustomPopupPlacementCallback += CallBackPlacement;
            // Window hooks need the visual tree, which is only available once the popup has
            // loaded.
            Loaded += pup_Loaded;
            Unloaded += pup_Unloaded;
        }

        /// <summary>
        /// 更新位置 true的时候跟随主窗口更新 false不跟随
        /// </summary>
        public bool IsPositionUpdate
        {
            get { return (bool)GetValue(IsPositionUpdateProperty); }
            set { SetValue(IsPositionUpdateProperty, value); }
        }
        public static readonly DependencyProperty IsPositionUpdateProperty =
            DependencyProperty.Register("IsPositionUpdate", typeof(bool), typeof(CustomPopup), new PropertyMetadata(true, IsPositionUpdateChanged));

        /// <summary>
        /// Reruns the window hookup so that toggling the flag at run time attaches or detaches the
        /// handlers at once.
        /// </summary>
        private static void IsPositionUpdateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as CustomPopup).pup_Loaded(d as CustomPopup, null);
        }
        /// <summary>
        /// Climbs the visual parents until it reaches a Window; if there is none, no handler is
        /// attached. It always detaches first, so repeated calls leave at most one subscription per
        /// event.
        /// </summary>
        private void pup_Loaded(object sender, RoutedEventArgs e)
        {
            DependencyObject winobj = VisualTreeHelper.GetParent(sender as Popup);
            while(winobj!=null &&!(winobj is Window))
            {
                winobj = VisualTreeHelper.GetParent(winobj);
            }
            if(winobj is Window)
            {
                (winobj as Window).LocationChanged -= PositionChanged;
                (winobj as Window).SizeChanged -= PositionChanged;
                _hostWindow = winobj as Window;
                if(IsPositionUpdate)
                {
                    (winobj as Window).LocationChanged += PositionChanged;
                    (winobj as Window).SizeChanged += PositionChanged;
                }
            }
        }

        private Window _hostWindow;

        /// <summary>
        /// Detaches the window handlers when the popup leaves the tree; Loaded attaches them again.
        /// </summary>
        private void pup_Unloaded(object sender, RoutedEventArgs e)
        {
            if(_hostWindow != null)
            {
                _hostWindow.LocationChanged -= PositionChanged;
                _hostWindow.SizeChanged -= PositionChanged;
                _hostWindow = null;
            }
        }
        /// <summary>
        /// 更新位置
        /// </summary>
        private void PositionChanged(object sender, EventArgs e)
        {
            try
            {
                // UpdatePosition is non-public on Popup, so it is reached through reflection; any
                // failure in the lookup or the invoke is swallowed, and the popup simply stays
                // where it was.
                MethodInfo minfo = typeof(Popup).GetMethod("UpdatePosition", BindingFlags.NonPublic | BindingFlags.Instance);
                // A closed popup has no position to refresh, so window moves are ignored until it
                // opens.
                if(IsOpen)
                {
                    minfo.Invoke(this, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 定位委托函数
        /// popupSize 弹出框的大小
        /// targetSize 目标（传入元素的大小）
        /// offset 弹出框的偏移量
        /// </summary>
        private CustomPopupPlacement[] CallBackPlacement(Size popupSize, Size targetSize, Point offset)
        {
            // Offers exactly one candidate, so WPF has no alternative position to choose from.
            CustomPopupPlacement[] arr = new CustomPopupPlacement[1];
            // Tool.GetPopupPoint turns the sizes, side, margin and FlowDirection into the popup's
            // top-left offset relative to the target.
            Point pt = Tool.GetPopupPoint(popupSize, targetSize, CPPlacement, CPMargin, FlowDirection);
            arr[0] = new CustomPopupPlacement(pt, PopupPrimaryAxis.None);
            return arr;
        }
        #region QT依赖项属性
        /// <summary>
        /// 弹出框弹出位置
        /// </summary>
        public PlacementEnum CPPlacement
        {
            get { return (PlacementEnum)GetValue(CPPlacementProperty); }
            set { SetValue(CPPlacementProperty, value); }
        }
        public static readonly DependencyProperty CPPlacementProperty =
            DependencyProperty.Register("CPPlacement", typeof(PlacementEnum), typeof(CustomPopup), new PropertyMetadata(PlacementEnum.Right));



        /// <summary>
        /// 弹出框的外边距
        /// </summary>
        public Thickness CPMargin
        {
            get { return (Thickness)GetValue(CPMarginProperty); }
            set { SetValue(CPMarginProperty, value); }
        }
        public static readonly DependencyProperty CPMarginProperty =
            DependencyProperty.Register("CPMargin", typeof(Thickness), typeof(CustomPopup), new PropertyMetadata(new Thickness(0)));
        #endregion
    }
}
