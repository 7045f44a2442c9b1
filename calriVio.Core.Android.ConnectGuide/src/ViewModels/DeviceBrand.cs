/*
 * Holds one brand of the guide: its two logos, its models in display order, the shared click
 * command, and whether it is the default brand.
 */
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace calriVio.Core.Android.ConnectGuide.ViewModels
{
    public class DeviceBrand
    {
        public DeviceBrand()
        {
            BrandTypes = new List<DeviceProduct>();
        }
        public ImageSource Logo { get; set; }
        public ImageSource LogoSmall { get; set; }
        public List<DeviceProduct> BrandTypes { get; private set; }
        public bool IsDefault { get; set; } //默认选中
        public ICommand CommandClick { get; set; }
    }
}
