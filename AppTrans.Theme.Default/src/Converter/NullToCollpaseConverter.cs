using System;
using System.Windows;
using System.Windows.Data;

using System.Globalization;

namespace AppTrans.Theme.Default.Converter
{
    /// <summary>
    /// NullToCollpaseConverter 的摘要说明
    /// </summary>
    public class NullToCollpaseConverter : IValueConverter
    {
        /// <summary>
        /// With no parameter or a parameter that is not "true", null gives Collapsed and non-null
        /// gives Visible. A parameter of "true" inverts this.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility visibility = Visibility.Collapsed;
            bool hasValue = (value != null);
            bool result = false;
            bool.TryParse(parameter?.ToString(), out result);
            if (result)
            {
                visibility = hasValue ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                visibility = hasValue ? Visibility.Visible : Visibility.Collapsed;
            }

            return visibility;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
