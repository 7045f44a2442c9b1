/*
 * Turns a call-type enum value into a bitmap icon for WPF bindings, loading each icon from a pack
 * URI in a theme assembly. Any value that is not a CallEnum, or a member with no case below,
 * yields null. ConvertBack throws, so bindings that use this converter must be one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using AppTrans.Interactive.Enums.SocialApp;

namespace AppTrans.Module.Restore.Converter
{
    public class SocialCallTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Each call builds a new BitmapImage, and null stays the result whenever no case
            // assigns it.
            BitmapImage urlImage = null;
            // The type test screens out null and any other type before the cast, so the unboxing
            // cast cannot throw.
            if (value is CallEnum)
            {
                switch ((CallEnum)value)
                {
                    case CallEnum.CallIn:
                        urlImage = new BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/callIn.png"));
                        break;
                    // CallOut falls through to the CallPhone label, so both share the same
                    // outgoing icon.
                    case CallEnum.CallOut:
                    case CallEnum.CallPhone:
                        urlImage = new BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/callOut.png"));
                        break;
                    case CallEnum.MediaCallOut:
                        urlImage = new BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/mediaCallOut.png"));
                        break;
                    // MediaCallIn reuses the same callIn image as CallIn.
                    case CallEnum.MediaCallIn:
                        urlImage = new BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/callIn.png"));
                        break;
                    case CallEnum.MediaCallOut1:
                        urlImage = new BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/mediaCallIn.png"));
                        break;
                    case CallEnum.MediaCallPhone:
                        urlImage = new BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/noPhone.png"));
                        break;
                    case CallEnum.MediaCallNo:
                        urlImage = new BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/mediaCallNo.png"));
                        break;
                    default:
                        break;
                }
            }
            // A null result gives an Image bound to this converter no source, so nothing is drawn.
            return urlImage;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting an image back to a call type is not supported, so this throws.
            throw new NotImplementedException();
        }
    }
}
