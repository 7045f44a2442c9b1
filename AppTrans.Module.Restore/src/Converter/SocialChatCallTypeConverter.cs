/*
 * Picks a vector call icon from application resources for two call types and returns null for
 * every other value. The icon is looked up by resource key each time Convert runs.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using AppTrans.Interactive.Enums.SocialApp;

namespace AppTrans.Module.Restore.Converter
{
    public class SocialChatCallTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ImageSource source = null;
            if (value is CallEnum)
            {
                switch ((CallEnum)value)
                {
                    case CallEnum.MediaCallNo:
                        // TryFindResource gives null for a missing key instead of throwing, and
                        // the as cast gives null if the resource is not a DrawingImage.
                        source = Application.Current.TryFindResource("file_callDrawingImage") as DrawingImage;
                        break;
                    case CallEnum.MediaCallPhone:
                        source = Application.Current.TryFindResource("file_callmissDrawingImage") as DrawingImage;
                        break;
                    default:
                        break;
                }
            }
            return source;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported, so this throws.
            throw new NotImplementedException();
        }
    }
}
