/*
 * Converts a device type value into the image shown for it in a WPF binding, looking each image up
 * by resource key. The three device families each get their own image. All iPhone variants share
 * one image. None and any unlisted value give null, so no image appears. The conversion only runs
 * one way, because ConvertBack throws.
 */
using AppTrans.Interactive.Enums.DeviceData;
using calriVio.Utilities.WPF.ResourcesContorler;
using System;
using System.Windows.Data;

namespace AppTrans.Module.Install.ViewModels
{
    public class DeviceTypeToSource : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed straight to the enum, so a null or a boxed value of another
            // type makes this cast throw rather than fall through to null.
            DeviceTypeEnum type = (DeviceTypeEnum)value;
            switch (type)
            {
                case DeviceTypeEnum.None:
                    return null;
                // The four iPhone cases all resolve the same "mac" image key, so a new iPhone
                // model needs its own case here to get that image.
                case DeviceTypeEnum.iPhone:
                    return ResourceManager.GetImageSourceValue("IMG_Main_AppInstall_mac");
                case DeviceTypeEnum.IPhone4:
                    return ResourceManager.GetImageSourceValue("IMG_Main_AppInstall_mac");
                case DeviceTypeEnum.IPhone4s:
                    return ResourceManager.GetImageSourceValue("IMG_Main_AppInstall_mac");
                case DeviceTypeEnum.IPhone5:
                    return ResourceManager.GetImageSourceValue("IMG_Main_AppInstall_mac");
                case DeviceTypeEnum.IPad:
                    return ResourceManager.GetImageSourceValue("IMG_Main_AppInstall_IPad");
                case DeviceTypeEnum.Android:
                    return ResourceManager.GetImageSourceValue("IMG_Main_AppInstall_android");
                // Enum values with no case here, such as ones added later, return null just like
                // None.
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings can use this converter.
            throw new NotSupportedException();
        }
    }
}
