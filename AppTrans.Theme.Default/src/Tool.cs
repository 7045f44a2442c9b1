/*
 * Reads the screen DPI through Win32 GDI calls and uses it to place popups around a target.
 * GetPopupPoint asks GetCurrentDpiScale for the horizontal scale, scales the thickness by it, then
 * picks an offset for the requested placement and flow direction. GetCurrentDpiScale makes the
 * whole process DPI aware as a side effect each time it runs.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using AppTrans.Theme.Default.Enum;

namespace AppTrans.Theme.Default
{
    public static class Tool
    {
        #region Dll
        // Win32 函数声明
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);//用来获取显示设备的信息

        // Win32 函数声明
        [DllImport("user32.dll")]
        public static extern bool SetProcessDPIAware();//设置进程DPI感知

        // Win32 函数声明
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr ptr);//用来获取显示设备的信息

        // Win32 函数声明
        [DllImport("user32.dll")]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);//释放设备上下文

        /// <summary>
        /// GetDeviceCaps indexes for logical pixels per inch along the screen width and height.
        /// </summary>
        private const int LOGPIXELSX = 88;
        private const int LOGPIXELSY = 90;
        #endregion

        #region 获取当前DPI
        /// <summary>
        /// Returns each axis's DPI divided by 96; for example 144 DPI gives 1.5. If any call
        /// throws, (1, 1) is returned.
        /// </summary>
        public static PointF GetCurrentDpiScale()
        {
            PointF dpiScale = new PointF(1, 1);
            try
            {
                // Marks the process as DPI aware before reading, so GetDeviceCaps reports the real
                // screen DPI. This setting affects the whole process, not just this call.
                SetProcessDPIAware();
                // IntPtr.Zero asks for the device context of the entire screen; it is released
                // after both reads.
                IntPtr hDc = GetDC(IntPtr.Zero);
                int dpiX = GetDeviceCaps(hDc, LOGPIXELSX);
                int dpiY = GetDeviceCaps(hDc, LOGPIXELSY);
                // Dividing by the float 96f keeps fractions, so 120 DPI gives 1.25 instead of 1.
                dpiScale.X = dpiX / 96f;
                dpiScale.Y = dpiY / 96f;
                ReleaseDC(IntPtr.Zero, hDc);

                return dpiScale;
            }
            catch (Exception e)
            {

            }
            return dpiScale;
        }
        #endregion

        #region Popup方向
        /// <summary>
        /// Returns the popup's offset from the target for the given placement. In left-to-right
        /// flow, for a 100x40 target and a 60x20 popup with zero thickness, Center gives (20, 10),
        /// Top (0, -20), Right (100, 0) and BottomCenter (20, 40). Y never depends on flow
        /// direction.
        /// </summary>
        public static System.Windows.Point GetPopupPoint(System.Windows.Size popupSize, System.Windows.Size targetSize, PlacementEnum placement, Thickness thickness, FlowDirection flowDirection)
        {
            // Only the X scale is read, and it scales all four sides of the thickness. Every
            // placement call re-queries the screen DPI through GetCurrentDpiScale.
            float dpi = GetCurrentDpiScale().X;
            thickness = new Thickness(thickness.Left * dpi, thickness.Top * dpi, thickness.Right*dpi, thickness.Bottom * dpi);
            System.Windows.Point p = new System.Windows.Point();
            // In right-to-left flow each X equals minus the sum of the left-to-right X and the
            // popup width, with thickness.Right in place of thickness.Left. For the sizes above,
            // Center gives -((100 + 60) / 2) = -80, and Left gives 0.
            switch (placement)
            {
                case PlacementEnum.Center:
                    {
                        if (flowDirection == FlowDirection.RightToLeft)
                        {
                            p.X = -((targetSize.Width + popupSize.Width) / 2 + thickness.Right) ;
                            p.Y = (targetSize.Height - popupSize.Height) / 2 - thickness.Top ;
                        }
                        else
                        {
                            // The scaled Left and Top thickness are subtracted, moving the popup
                            // left and up by that amount; for example Left 4 at scale 1.5 shifts X
                            // by -6.
                            p.X = (targetSize.Width -  popupSize.Width) / 2 - thickness.Left;
                            p.Y = (targetSize.Height - popupSize.Height) / 2 - thickness.Top ;
                        }

                    }
                    break;
                case PlacementEnum.Top:
                    {
                        if (flowDirection == FlowDirection.RightToLeft)
                        {
                            p.X = -(popupSize.Width+ thickness.Right);
                            p.Y = -popupSize.Height - thickness.Top ;
                        }
                        else
                        {
                            p.X = -thickness.Left  ;
                            p.Y = -popupSize.Height - thickness.Top ;
                        }
                    }

                    break;
                case PlacementEnum.TopCenter:
                    {
                        if (flowDirection == FlowDirection.RightToLeft)
                        {
                            p.X = -(( targetSize.Width + popupSize.Width)/2 + thickness.Right);
                            p.Y = -popupSize.Height - thickness.Top ;
                        }
                        else
                        {
                            p.X = (targetSize.Width - popupSize.Width) / 2 - thickness.Left;
                            p.Y = -popupSize.Height - thickness.Top ;
                        }
                    }

                    break;
                case PlacementEnum.Left:
                    {
                        if (flowDirection == FlowDirection.RightToLeft)
                        {
                            p.X = -thickness.Right  ;
                            p.Y = -thickness.Top  ;
                        }
                        else
                        {
                            // Left placement puts the popup's right edge at the target's left
                            // edge, so X is minus the popup width.
                            p.X = -(popupSize.Width + thickness.Left);
                            p.Y = -thickness.Top ;
                        }
                    }
                    break;
                case PlacementEnum.LeftCenter:
                    {
                        if (flowDirection == FlowDirection.RightToLeft)
                        {
                            p.X = -thickness.Right ;
                            p.Y = (targetSize.Height - popupSize.Height) / 2 - thickness.Top ;
                        }
                        else
                        {
                            p.X = -(popupSize.Width + thickness.Left);
                            p.Y = (targetSize.Height - popupSize.Height) / 2 - thickness.Top ;
                        }
                    }
                    break;
                case PlacementEnum.Right:
                    {
                        if (flowDirection == FlowDirection.RightToLeft)
                        {
                            p.X = -(targetSize.Width + thickness.Right + popupSize.Width);
                            p.Y = -thickness.Top ;
                        }
                        else
                        {
                            // Right placement starts the popup at the target's right edge, so X is
                            // the target width.
                            p.X = targetSize.Width  - thickness.Left;
                            p.Y = -thickness.Top ;
                        }
                    }
                    break;
                case PlacementEnum.RightCenter:
                    {
                        if (flowDirection == FlowDirection.RightToLeft)
                        {
                            p.X = -(targetSize.Width + thickness.Right + popupSize.Width);
                            p.Y = (targetSize.Height - popupSize.Height) / 2 - thickness.Top ;
                        }
                        else
                        {
                            p.X = targetSize.Width  - thickness.Left;
                            p.Y = (targetSize.Height - popupSize.Height) / 2 - thickness.Top ;
                        }
                    }
                    break;
                case PlacementEnum.Bottom:
                    {
                        if (flowDirection == FlowDirection.RightToLeft)
                        {
                            p.X = -(popupSize.Width + thickness.Right);
                            // Bottom placements start the popup at the target's bottom edge in
                            // both flow directions.
                            p.Y = targetSize.Height  - thickness.Top;
                        }
                        else
                        {
                            p.X = -thickness.Left  ;
                            p.Y = targetSize.Height  - thickness.Top;
                        }
                    }
                    break;
                case PlacementEnum.BottomCenter:
                    {
                        if (flowDirection == FlowDirection.RightToLeft)
                        {
                            p.X = -((targetSize.Width + popupSize.Width) / 2 + thickness.Right);
                            p.Y = targetSize.Height  - thickness.Top;
                        }
                        else
                        {
                            p.X = (targetSize.Width - popupSize.Width) / 2 - thickness.Left;
                            p.Y = targetSize.Height  - thickness.Top;
                        }
                    }
                    break;
                // Placements not listed return (0, 0).
                default:
                    break;
            }
            return p;
        }
        #endregion
    }
}
