/*
 * Looks resources up by key in the running WPF application's resources: the strings of the
 * current language, and the images, brushes and styles of the theme. They are the dictionaries
 * merged into Application.Resources (the language dictionary is the one LanguageSwitchTool swaps),
 * so a key resolves here as it does for a DynamicResource in a view. A missing key, or no running
 * application, gives an empty string or null and a warning in the log.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;

namespace calriVio.Utilities.WPF.ResourcesContorler
{
    public static class ResourceManager
    {
        /// <summary>
        /// 获取资源
        /// </summary>
        public static object GetResourceObject(string rescourceKey)
        {
            if (string.IsNullOrEmpty(rescourceKey))
            {
                return null;
            }
            var value = Application.Current?.TryFindResource(rescourceKey);
            if (value == null)
            {
                Trace.TraceWarning("Resource not found: " + rescourceKey);
            }
            return value;
        }

        /// <summary>
        /// 获取当前语言的字符串
        /// </summary>
        public static string GetResourceValue(string rescourceKey)
        {
            return GetResourceObject(rescourceKey) as string ?? string.Empty;
        }

        public static ImageSource GetImageSourceValue(string rescourceKey)
        {
            return GetResourceObject(rescourceKey) as ImageSource;
        }

        public static Brush GetBrushValue(string rescourceKey)
        {
            return GetResourceObject(rescourceKey) as Brush;
        }
    }
}
