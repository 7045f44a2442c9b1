/*
 * A Button that adds three dependency properties for a template or binding to read: a shadow
 * opacity (default 0.14), a device name and a device icon (default null). It adds no behaviour of
 * its own, so clicks and commands work as for any Button. No DefaultStyleKey override is made
 * here, so theme-style lookup keeps the key inherited from Button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AppTrans.Theme.Default.Controls
{
    public class DeviceConnectGuideControl : Button
    {

        public double ShaowOpacity
        {
            get { return (double)GetValue(ShaowOpacityProperty); }
            set { SetValue(ShaowOpacityProperty, value); }
        }

        /// <summary>
        /// The default must stay a double literal such as 0.14 to match the registered type.
        /// </summary>
        public static readonly DependencyProperty ShaowOpacityProperty =
            DependencyProperty.Register("ShaowOpacity", typeof(double), typeof(DeviceConnectGuideControl), new PropertyMetadata(0.14));



        public string DeviceName
        {
            get { return (string)GetValue(DeviceNameProperty); }
            set { SetValue(DeviceNameProperty, value); }
        }

        public static readonly DependencyProperty DeviceNameProperty =
            DependencyProperty.Register("DeviceName", typeof(string), typeof(DeviceConnectGuideControl), new PropertyMetadata(""));


        public ImageSource DeviceIcon
        {
            get { return (ImageSource)GetValue(DeviceIconProperty); }
            set { SetValue(DeviceIconProperty, value); }
        }

        public static readonly DependencyProperty DeviceIconProperty =
            DependencyProperty.Register("DeviceIcon", typeof(ImageSource), typeof(DeviceConnectGuideControl), new PropertyMetadata(null));


    }
}
