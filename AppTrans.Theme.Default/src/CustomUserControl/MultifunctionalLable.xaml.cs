/*
 * Turns the Text string into a row of separately styled pieces. It walks the characters: ^
 * switches between plain and reminder-coloured text, and ~ opens or closes a clickable
 * FontButtonControl. Each piece is recorded with its kind in Contents, and all pieces are added to
 * the root panel afterwards. Every Text change calls OnApplyTemplate, which clears Contents and
 * root and rebuilds them, so the pieces follow the latest Text and ContentStringFormat. Each piece
 * binds its font values to this control, so later changes to Foreground, FontSize, FontWeight or
 * the reminder properties restyle the pieces without a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace AppTrans.Theme.Default.CustomUserControl
{
    /// <summary>
    /// MultifunctionalLable.xaml 的交互逻辑
    /// </summary>
    public partial class MultifunctionalLable : UserControl
    {
        #region Property
        /// <summary>
        /// Brush for text between ^ marks, defaulting to red; it is applied through a binding, so
        /// changing it recolours existing reminder segments.
        /// </summary>
        public static readonly DependencyProperty RemindFontColorProperty = DependencyProperty.Register("RemindFontColor", typeof(Brush), typeof(MultifunctionalLable), new PropertyMetadata(new SolidColorBrush(Colors.Red)));
        /// <summary>
        /// Weight for reminder segments; no default metadata is given here.
        /// </summary>
        public static readonly DependencyProperty RemindFontWeightProperty = DependencyProperty.Register("RemindFontWeight", typeof(FontWeight), typeof(MultifunctionalLable));
        /// <summary>
        /// Style bound onto every button created for a ~ segment.
        /// </summary>
        public static readonly DependencyProperty FontButtonStyleProperty = DependencyProperty.Register("FontButtonStyle", typeof(Style), typeof(MultifunctionalLable));
        /// <summary>
        /// Bubbling routed event raised from a segment's button by FontButton_Click.
        /// </summary>
        public static readonly RoutedEvent FontButtonClickEvent = EventManager.RegisterRoutedEvent("ContentChangeEvent", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventArgs<int>), typeof(MultifunctionalLable));
        /// <summary>
        /// Every change to Text goes through OnTextChangeCallBack and rebuilds all segments.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(MultifunctionalLable), new FrameworkPropertyMetadata(OnTextChangeCallBack));


        /// <summary>
        /// 提示文字颜色属性
        /// </summary>
        public Brush RemindFontColor
        {
            get { return (Brush)GetValue(RemindFontColorProperty); }
            set { SetValue(RemindFontColorProperty, value); }
        }

        /// <summary>
        /// 提示文字加粗属性
        /// </summary>
        public FontWeight RemindFontWeight
        {
            get { return (FontWeight)GetValue(RemindFontWeightProperty); }
            set { SetValue(RemindFontWeightProperty, value); }
        }

        /// <summary>
        /// 提示按钮样式
        /// </summary>
        public Style FontButtonStyle
        {
            get { return (Style)GetValue(FontButtonStyleProperty); }
            set { SetValue(FontButtonStyleProperty, value); }
        }
        /// <summary>
        /// 按钮点击事件
        /// </summary>
        public event RoutedEventHandler FontButtonClick
        {
            add { AddHandler(FontButtonClickEvent, value); }
            remove { RemoveHandler(FontButtonClickEvent, value); }
        }

        /// <summary>
        /// 文本内容 使用^切换提示文字 使用~开启button
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Calls OnApplyTemplate directly, so the parse runs on every Text change and not only when
        /// a template is applied.
        /// </summary>
        private static void OnTextChangeCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MultifunctionalLable)d).OnApplyTemplate();
        }
        #endregion
        #region ContentControl绑定属性
        /// <summary>
        /// Segments in display order. Item1 is the kind ('*' plain, '^' reminder, '~' button) and
        /// Item2 the element shown; the parser reads the kind of the last entry to decide what the
        /// next character does.
        /// </summary>
        public Queue<Tuple<char, UIElement>> Contents { get; } = new Queue<Tuple<char, UIElement>>();

        #endregion
        #region Constructor
        public MultifunctionalLable()
        {
            InitializeComponent();

        }
        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var self = this;
            // Both collections are emptied first so a repeated call replaces the segments instead
            // of appending duplicates.
            this.Contents.Clear();
            self.root.Children.Clear();
            string formcontent = string.Empty;
            // With blank Text, the format string itself is parsed unformatted, or the blank Text
            // when there is no format. Otherwise Text is placed into the format: "Total: ^{0}^"
            // with Text "5" gives "Total: ^5^", whose 5 becomes a reminder segment. A malformed
            // format makes string.Format throw FormatException.
            if (string.IsNullOrWhiteSpace(this.Text))
            {
                formcontent = this.ContentStringFormat != null ? self.ContentStringFormat : this.Text;
            }
            else
            {
                formcontent = this.ContentStringFormat != null ? string.Format(self.ContentStringFormat, this.Text) : this.Text;
            }
            // Blank or whitespace-only content leaves the control with no segments.
            if (!string.IsNullOrWhiteSpace(formcontent))
            {
                // Example: "ab^cd^e~xOK~f" gives plain "ab", reminder "cd", plain "e", a button
                // with caption "OK" and Tag 'x', then plain "f".
                for (int i = 0; i < formcontent.Length; i++)
                {
                    // The first character always starts a plain segment. A leading ^ or ~ leaves
                    // it empty and then switches mode.
                    if (!this.Contents.Any())
                    {
                        TextBlock text = new TextBlock();
                        text.SetBinding(TextBlock.ForegroundProperty, new Binding("Foreground") { Source = self });
                        text.SetBinding(TextBlock.FontSizeProperty, new Binding("FontSize") { Source = self });
                        text.SetBinding(TextBlock.FontWeightProperty, new Binding("FontWeight") { Source = self });
                        text.Text = (formcontent[i] == '^' || formcontent[i] == '~') ? string.Empty : formcontent[i].ToString();
                        this.Contents.Enqueue(new Tuple<char, UIElement>('*', text));
                        if (text.Text.Length > 0)
                            continue;
                    }
                    // The kind of the last segment decides whether a ^ or ~ opens a new mode or
                    // returns to plain text, and where an ordinary character is appended.
                    var endChar = this.Contents.Last().Item1;
                    if (formcontent[i] == '^') //使用^切换提示文字
                    {
                        // A ^ opens a reminder segment from plain or button mode and returns to
                        // plain text from reminder mode. Reminder text takes RemindFontColor and
                        // RemindFontWeight but shares the control's FontSize.
                        if (endChar != '^')
                        {
                            TextBlock text = new TextBlock();
                            text.SetBinding(TextBlock.ForegroundProperty, new Binding("RemindFontColor") { Source = self });
                            text.SetBinding(TextBlock.FontSizeProperty, new Binding("FontSize") { Source = self });
                            text.SetBinding(TextBlock.FontWeightProperty, new Binding("RemindFontWeight") { Source = self });
                            this.Contents.Enqueue(new Tuple<char, UIElement>('^', text));
                        }
                        else
                        {
                            TextBlock text = new TextBlock();
                            text.SetBinding(TextBlock.ForegroundProperty, new Binding("Foreground") { Source = self });
                            text.SetBinding(TextBlock.FontSizeProperty, new Binding("FontSize") { Source = self });
                            text.SetBinding(TextBlock.FontWeightProperty, new Binding("FontWeight") { Source = self });
                            Contents.Enqueue(new Tuple<char, UIElement>('*', text));
                        }
                    }
                    else if (formcontent[i] == '~')
                    {
                        // A ~ in plain or reminder mode opens a button; in button mode it closes
                        // the button and starts a new plain segment.
                        if (endChar != '~')
                        {
                            var btn = CreateReviewBtn();
                            btn.SetBinding(Button.StyleProperty, new Binding("FontButtonStyle") { Source = self });
                            btn.SetBinding(Button.ForegroundProperty, new Binding("Foreground") { Source = self });
                            btn.SetBinding(Button.FontSizeProperty, new Binding("FontSize") { Source = self });
                            btn.SetBinding(Button.FontWeightProperty, new Binding("FontWeight") { Source = self });
                            // The character after an opening ~ becomes the button's Tag and is not
                            // shown. A ~ at the very end leaves the Tag unset.
                            if (i + 1 < formcontent.Length)
                                btn.Tag = formcontent[++i];
                            btn.Click += FontButton_Click;
                            this.Contents.Enqueue(new Tuple<char, UIElement>('~', btn));
                        }
                        else
                        {
                            // This plain segment binds the values like the other plain segments.
                            TextBlock text = new TextBlock();
                            text.SetBinding(TextBlock.ForegroundProperty, new Binding("Foreground") { Source = self });
                            text.SetBinding(TextBlock.FontSizeProperty, new Binding("FontSize") { Source = self });
                            text.SetBinding(TextBlock.FontWeightProperty, new Binding("FontWeight") { Source = self });
                            Contents.Enqueue(new Tuple<char, UIElement>('*', text));
                        }
                    }
                    else if (endChar == '*' || endChar == '^')
                    {
                        // Ordinary characters in plain or reminder mode extend the current
                        // TextBlock one character at a time.
                        if (this.Contents.Last().Item2 is TextBlock)
                        {
                            (this.Contents.Last().Item2 as TextBlock).Text += formcontent[i];
                        }
                    }
                    else
                    {
                        // Here the last kind is '~', so ordinary characters build up the open
                        // button's caption.
                        if (this.Contents.Last().Item2 is Controls.FontButtonControl)
                            (this.Contents.Last().Item2 as Controls.FontButtonControl).ButtonText += formcontent[i];
                    }
                }
                //添加显示内容
                foreach (var item in this.Contents)
                {
                    // Elements are added only after the whole string is parsed, in queue order, so
                    // they appear in the order their text appeared.
                    root.Children.Add(item.Item2);
                }
            }
        }
        #region 事件
        private void FontButton_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            // The button's Tag, the character after the opening ~, is passed as the event's source
            // argument. The event is raised from the button itself so it bubbles up through this
            // control.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(FontButtonClickEvent, button.Tag);
            button.RaiseEvent(newEventArgs);
        }
        #endregion

        #region 函数
        private static Controls.FontButtonControl CreateReviewBtn()
        {
            // Buttons are aligned to the bottom of their slot in root.
            return new Controls.FontButtonControl() { VerticalAlignment = VerticalAlignment.Bottom };
        }
        #endregion
    }
}
