/*
 * Builds the text blocks that view models hand to their views, and finds controls in the visual
 * tree. In a click text block each place holder in the text (such as "XXXX") is replaced by a
 * button that shows its own text and runs its command; a colour text block shows the place holder
 * as coloured text instead. Text without the place holder stays plain text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using calriVio.Utilities.WPF.ResourcesContorler;

namespace calriVio.Utilities.WPF.UI
{
    public static class UITool
    {
        /// <summary>
        /// 创建文本
        /// </summary>
        public static TextBlock CreateTextBlock(string text, Brush foreground, bool isWrap = false)
        {
            return new TextBlock
            {
                Text = text,
                Foreground = foreground,
                TextWrapping = isWrap ? TextWrapping.Wrap : TextWrapping.NoWrap
            };
        }

        /// <summary>
        /// 创建带点击按钮的文本，replaceText处替换为按钮
        /// </summary>
        public static TextBlock CreateClickTextBlock(string text, Brush foreground, string replaceText, string buttonText, ICommand command, string buttonStyleKey = null)
        {
            return CreateClickTextBlock(text, foreground, new[] { replaceText }, new[] { buttonText }, new[] { command }, buttonStyleKey);
        }

        /// <summary>
        /// 创建带多个点击按钮的文本，replaceTexts[i]处替换为按钮buttonTexts[i]，执行commands[i]
        /// </summary>
        public static TextBlock CreateClickTextBlock(string text, Brush foreground, string[] replaceTexts, string[] buttonTexts, ICommand[] commands, string buttonStyleKey = null)
        {
            var textBlock = new TextBlock { Foreground = foreground };
            var style = string.IsNullOrEmpty(buttonStyleKey) ? null : ResourceManager.GetResourceObject(buttonStyleKey) as Style;
            AddInlines(textBlock, text, replaceTexts, i => new InlineUIContainer(new Button
            {
                Content = buttonTexts[i],
                Command = commands[i],
                Style = style
            }));
            return textBlock;
        }

        /// <summary>
        /// 创建部分高亮的文本，replaceText处显示为colorBrush颜色的colorText
        /// </summary>
        public static TextBlock CreateColorTextBlock(string text, Brush foreground, Brush colorBrush, string replaceText, string colorText, double fontSize)
        {
            var textBlock = new TextBlock { Foreground = foreground, FontSize = fontSize, TextWrapping = TextWrapping.Wrap };
            AddInlines(textBlock, text, new[] { replaceText }, i => new Run(colorText) { Foreground = colorBrush });
            return textBlock;
        }

        /// <summary>
        /// 查找第一个类型为T的子元素
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? FindVisualChild<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Splits the text at each place holder, earliest first, and puts the inline made for that
        /// place holder between the pieces.
        /// </summary>
        private static void AddInlines(TextBlock textBlock, string text, string[] replaceTexts, Func<int, Inline> createInline)
        {
            text = text ?? string.Empty;
            var start = 0;
            while (true)
            {
                int index = -1, which = -1;
                for (var i = 0; i < replaceTexts.Length; i++)
                {
                    var at = string.IsNullOrEmpty(replaceTexts[i]) ? -1 : text.IndexOf(replaceTexts[i], start, StringComparison.Ordinal);
                    if (at >= 0 && (index < 0 || at < index))
                    {
                        index = at;
                        which = i;
                    }
                }
                if (which < 0)
                {
                    break;
                }
                if (index > start)
                {
                    textBlock.Inlines.Add(new Run(text.Substring(start, index - start)));
                }
                textBlock.Inlines.Add(createInline(which));
                start = index + replaceTexts[which].Length;
            }
            if (start < text.Length)
            {
                textBlock.Inlines.Add(new Run(text.Substring(start)));
            }
        }
    }
}
