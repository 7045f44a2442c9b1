/*
 * Shortens text that is too wide by cutting out its middle and putting "..." in its place,
 * measured in pixels with the TextBlock's own font. The binding passes the TextBlock as values[0]
 * and the text as values[1], and the parameter holds the maximum width. If the text is wider than
 * that, findPosition runs twice: once on the text to count the leading characters that fit, and
 * once on the reversed text to count the trailing ones. Each side may take half the width minus
 * 10.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace AppTrans.Module.Restore.Converter
{
    public class TextWrapTrimmingConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string _TextStr = "";
            TextBlock _TextBlock = values[0] as TextBlock;
            if (_TextBlock != null)
            {
                string str = values[1] as string;
                if (str != null)
                {
                    // Convert.ToInt32 turns a null parameter into 0, but it throws on text that is
                    // not numeric.
                    var maxWidth = System.Convert.ToInt32(parameter);
                    Typeface typeface = new Typeface(_TextBlock.FontFamily, _TextBlock.FontStyle, _TextBlock.FontWeight, _TextBlock.FontStretch);
                    FormattedText ft = new FormattedText(str, Thread.CurrentThread.CurrentCulture, _TextBlock.FlowDirection, typeface, _TextBlock.FontSize, _TextBlock.Foreground);
                    // 如果超出
                    if (ft.Width > maxWidth)
                    {
                        // 计算字符串应该截取的位置
                        string left = str;
                        int leftPos = findPosition(left, typeface, _TextBlock, maxWidth);
                        // Reversing the text lets the same prefix search count how many characters
                        // from the end fit.
                        string rightTmp = new string(left.ToCharArray().Reverse().ToArray());
                        int rightPos = findPosition(rightTmp, typeface, _TextBlock, maxWidth);
                        _TextStr = str.Substring(0, leftPos) + "..." + str.Substring(str.Length - rightPos, rightPos);
                    }
                    else
                    {
                        _TextStr = str;
                    }
                }
            }
            return _TextStr;
        }

        /// <summary>
        /// Binary search over prefix lengths 0 to length-1 for the longest prefix whose measured
        /// width is within (maxWidth-10)/2. For example, with maxWidth 110 the limit is 50, so if a
        /// 7-character prefix measures 48 and an 8-character one measures 55, low stops at 8 and
        /// the method returns 7. Because high starts at length-1, the full string is never
        /// measured.
        /// </summary>
        private int findPosition(string str, Typeface typeface, TextBlock textBlock, int maxWidth)
        {
            var low = 0;
            int length = str.Length;
            var high = length - 1;
            while (low <= high)
            {
                int middle = (low + high) / 2;
                string strInner = str.Substring(0, middle);
                FormattedText ft1 = new FormattedText(strInner, Thread.CurrentThread.CurrentCulture, textBlock.FlowDirection, typeface, textBlock.FontSize, textBlock.Foreground);
                // 这里减10是因为需要考虑省略号...的长度
                if (ft1.Width <= (maxWidth - 10) / 2)
                {
                    low = middle + 1;
                }
                else
                {
                    high = middle - 1;
                }
            }
            // low stays 0 only when even the empty prefix fails, which needs a negative limit.
            if (low == 0)
            {
                return -1;
            }
            return low - 1;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
