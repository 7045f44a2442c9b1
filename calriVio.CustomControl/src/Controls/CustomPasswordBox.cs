/*
 * A password field with a show/hide option, built from two template parts, a PasswordBox and a
 * TextBox, that both mirror the Password dependency property. An edit in either part goes through
 * its change handler, which writes Password and the other part. Outside changes to Password reach
 * both parts through the property callback. The _isCanSet flag stops that callback from writing
 * back into the parts while a handler is already syncing them. IsShowPassword and the brush,
 * radius and tip properties have no callbacks here and reach the screen only through the template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace calriVio.CustomControl.Controls
{
    public class CustomPasswordBox : Control
    {
        /// <summary>
        /// 创建模板中的自定义物件
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Parts are found by name; if the template lacks either one, no handlers are attached,
            // nothing is synced, and only base.OnApplyTemplate runs.
            _passwordBox = Template.FindName("PART_Password", this) as PasswordBox;
            _textBox = Template.FindName("PART_Text", this) as TextBox;
            if (_textBox != null && _passwordBox != null)
            {
                // Handlers are attached before the current values are pushed in; the pushes raise
                // change events, but the handlers see a value equal to Password and return at
                // once.
                _passwordBox.PasswordChanged += _passwordBox_PasswordChanged;
                _passwordBox.PasswordChar = PasswordChar;
                _passwordBox.Password = Password;
                _textBox.TextChanged += CustomPasswordBox_TextChanged;
                _textBox.Text = Password;
            }
            else
            {
                base.OnApplyTemplate();
            }
        }
        private void CustomPasswordBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Equality with Password is what ends the echo: when the other handler or the property
            // callback set this text, it already matches and nothing more happens.
            var text = ((TextBox)sender).Text;
            if (text == Password) return;
            // Worked case: typing "ab" here sets Password, whose callback returns early because
            // _isCanSet is false, then copies "ab" into the PasswordBox, whose handler finds it
            // equal to Password and returns; the flag is restored afterward.
            _isCanSet = false;
            Password = text;
            _passwordBox.Password = ((TextBox)sender).Text;
            _isCanSet = true;
        }

        private void _passwordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var pwd = ((PasswordBox)sender).Password;
            if (pwd == Password) return;
            // Same pattern as the text handler, with the PasswordBox as the source and the TextBox
            // as the copy.
            _isCanSet = false;
            Password = pwd;
            _textBox.Text = pwd;
            _isCanSet = true;
        }

        static CustomPasswordBox()
        {
            // Points the default style lookup at this type, which is where the PART_Password and
            // PART_Text parts sought in OnApplyTemplate come from unless a template is set
            // explicitly.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomPasswordBox), new FrameworkPropertyMetadata(typeof(CustomPasswordBox)));
        }

        /// <summary>
        /// 文本框选择文本时背景色画刷
        /// </summary>
        public Brush CPBSelectionBrush
        {
            // Defaults to Blue; like the other CPB properties, it has no callback and does nothing
            // here unless the template binds it.
            get { return (Brush)GetValue(CPBSelectionBrushProperty); }
            set { SetValue(CPBSelectionBrushProperty, value); }
        }
        /// <summary>
        /// 文本框选择文本时背景色画刷属性
        /// </summary>
        public static readonly DependencyProperty CPBSelectionBrushProperty = DependencyProperty.Register("CPBSelectionBrush", typeof(Brush), typeof(CustomPasswordBox), new PropertyMetadata(Brushes.Blue));

        /// <summary>
        /// 密文值
        /// </summary>
        public string Password
        {
            // Defaults to an empty string; every change runs PasswordChanged, which copies the
            // value into both parts unless a part's own handler is the caller.
            get { return (string)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value); }
        }
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register("Password", typeof(string), typeof(CustomPasswordBox), new PropertyMetadata(string.Empty, PasswordChanged));
        /// <summary>
        /// 是否显示密码
        /// </summary>
        public bool IsShowPassword
        {
            // Has no callback here, so switching between hidden and visible text is left to the
            // template; both parts hold the same text either way.
            get { return (bool)GetValue(IsShowPasswordProperty); }
            set { SetValue(IsShowPasswordProperty, value); }
        }
        public static readonly DependencyProperty IsShowPasswordProperty = DependencyProperty.Register("IsShowPassword", typeof(bool), typeof(CustomPasswordBox), new PropertyMetadata(false));

        /// <summary>
        /// 密文字符
        /// </summary>
        public char PasswordChar
        {
            get { return (char)GetValue(PasswordCharProperty); }
            set { SetValue(PasswordCharProperty, value); }
        }
        /// <summary>
        /// Defaults to '*'; PasswordCharChanged forwards changes to the PasswordBox once it exists,
        /// and OnApplyTemplate pushes the current value when the template arrives.
        /// </summary>
        public static readonly DependencyProperty PasswordCharProperty = DependencyProperty.Register("PasswordChar", typeof(char), typeof(CustomPasswordBox), new PropertyMetadata('*', PasswordCharChanged));

        /// <summary>
        /// 内容控件的外边框圆角
        /// </summary>
        public CornerRadius CPBBorderCornerRadius
        {
            get { return (CornerRadius)GetValue(CPBBorderCornerRadiusProperty); }
            set { SetValue(CPBBorderCornerRadiusProperty, value); }
        }
        public static readonly DependencyProperty CPBBorderCornerRadiusProperty = DependencyProperty.Register("CPBBorderCornerRadius", typeof(CornerRadius), typeof(CustomPasswordBox), new PropertyMetadata(new CornerRadius(0, 0, 0, 0)));


        #region 外边框画刷
        /// <summary>
        /// 普通状态外边框画刷
        /// </summary>
        public Brush CPBBorderBrushNormal
        {
            get { return (Brush)GetValue(CPBBorderBrushNormalProperty); }
            set { SetValue(CPBBorderBrushNormalProperty, value); }
        }
        /// <summary>
        /// The four border brushes are for the normal, hover, focused and disabled states and all
        /// default to Gray; choosing among them is left to the style.
        /// </summary>
        public static readonly DependencyProperty CPBBorderBrushNormalProperty = DependencyProperty.Register("CPBBorderBrushNormal", typeof(Brush), typeof(CustomPasswordBox), new PropertyMetadata(Brushes.Gray));

        /// <summary>
        /// 鼠标悬停状态外边框画刷
        /// </summary>
        public Brush CPBBorderBrushHover
        {
            get { return (Brush)GetValue(CPBBorderBrushHoverProperty); }
            set { SetValue(CPBBorderBrushHoverProperty, value); }
        }
        public static readonly DependencyProperty CPBBorderBrushHoverProperty = DependencyProperty.Register("CPBBorderBrushHover", typeof(Brush), typeof(CustomPasswordBox), new PropertyMetadata(Brushes.Gray));

        /// <summary>
        /// 焦点状态外边框画刷
        /// </summary>
        public Brush CPBBorderBrushFocused
        {
            get { return (Brush)GetValue(CPBBorderBrushFocusedProperty); }
            set { SetValue(CPBBorderBrushFocusedProperty, value); }
        }
        public static readonly DependencyProperty CPBBorderBrushFocusedProperty = DependencyProperty.Register("CPBBorderBrushFocused", typeof(Brush), typeof(CustomPasswordBox), new PropertyMetadata(Brushes.Gray));

        /// <summary>
        /// 禁用状态外边框画刷
        /// </summary>
        public Brush CPBBorderBrushDisabled
        {
            get { return (Brush)GetValue(CPBBorderBrushDisabledProperty); }
            set { SetValue(CPBBorderBrushDisabledProperty, value); }
        }
        public static readonly DependencyProperty CPBBorderBrushDisabledProperty = DependencyProperty.Register("CPBBorderBrushDisabled", typeof(Brush), typeof(CustomPasswordBox), new PropertyMetadata(Brushes.Gray));
        #endregion

        #region 背景画刷
        /// <summary>
        /// 普通状态背景色画刷
        /// </summary>
        public Brush CPBBackgroundNormal
        {
            get { return (Brush)GetValue(CPBBackgroundNormalProperty); }
            set { SetValue(CPBBackgroundNormalProperty, value); }
        }
        /// <summary>
        /// The state background brushes mirror the border set but default to Transparent.
        /// </summary>
        public static readonly DependencyProperty CPBBackgroundNormalProperty = DependencyProperty.Register("CPBBackgroundNormal", typeof(Brush), typeof(CustomPasswordBox), new PropertyMetadata(Brushes.Transparent));

        /// <summary>
        /// 鼠标悬停状态背景色画刷
        /// </summary>
        public Brush CPBBackgroundHover
        {
            get { return (Brush)GetValue(CPBBackgroundHoverProperty); }
            set { SetValue(CPBBackgroundHoverProperty, value); }
        }
        public static readonly DependencyProperty CPBBackgroundHoverProperty = DependencyProperty.Register("CPBBackgroundHover", typeof(Brush), typeof(CustomPasswordBox), new PropertyMetadata(Brushes.Transparent));

        /// <summary>
        /// 焦点状态背景色画刷
        /// </summary>
        public Brush CPBBackgroundFocused
        {
            get { return (Brush)GetValue(CPBBackgroundFocusedProperty); }
            set { SetValue(CPBBackgroundFocusedProperty, value); }
        }
        public static readonly DependencyProperty CPBBackgroundFocusedProperty = DependencyProperty.Register("CPBBackgroundFocused", typeof(Brush), typeof(CustomPasswordBox), new PropertyMetadata(Brushes.Transparent));

        /// <summary>
        /// 禁用状态背景色画刷
        /// </summary>
        public Brush CPBBackgroundDisabled
        {
            get { return (Brush)GetValue(CPBBackgroundDisabledProperty); }
            set { SetValue(CPBBackgroundDisabledProperty, value); }
        }
        public static readonly DependencyProperty CPBBackgroundDisabledProperty = DependencyProperty.Register("CPBBackgroundDisabled", typeof(Brush), typeof(CustomPasswordBox), new PropertyMetadata(Brushes.Transparent));

        #endregion

        /// <summary>
        /// 输入提示文本
        /// </summary>
        public string CPBTextInputTip
        {
            get { return (string)GetValue(CPBTextInputTipProperty); }
            set { SetValue(CPBTextInputTipProperty, value); }
        }
        /// <summary>
        /// Defaults to empty, and nothing in this class reads it.
        /// </summary>
        public static readonly DependencyProperty CPBTextInputTipProperty = DependencyProperty.Register("CPBTextInputTip", typeof(string), typeof(CustomPasswordBox), new PropertyMetadata(""));

        /// <summary>
        /// 输入提示文本颜色
        /// </summary>
        public Brush CPBTextInputTipForeground
        {
            get { return (Brush)GetValue(CPBTextInputTipForegroundProperty); }
            set { SetValue(CPBTextInputTipForegroundProperty, value); }
        }
        public static readonly DependencyProperty CPBTextInputTipForegroundProperty = DependencyProperty.Register("CPBTextInputTipForeground", typeof(Brush), typeof(CustomPasswordBox), new PropertyMetadata(Brushes.Gray));

        #region 私有方法
        private static void PasswordCharChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (CustomPasswordBox)d;
            // Takes the first character of the new value's text, or '*' if the value is null;
            // before the template is applied _passwordBox is null, and OnApplyTemplate picks the
            // value up later.
            if (null != control?._passwordBox) control._passwordBox.PasswordChar = (null == e.NewValue ? '*' : e.NewValue.ToString().ToCharArray()[0]);
        }

        private static void PasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (CustomPasswordBox)d;
            // While a part's handler is syncing, _isCanSet is false, and the callback must not
            // write back into the parts.
            if (!control._isCanSet) return;
            // Each part is written only if it was found, so setting Password before the template
            // exists just stores the value, which OnApplyTemplate later copies in.
            if (null != control._passwordBox) control._passwordBox.Password = e.NewValue?.ToString();
            if (null != control._textBox) control._textBox.Text = e.NewValue?.ToString();
        }
        #endregion

        #region 私有变量
        /// <summary>
        /// 密文输入框
        /// </summary>
        private PasswordBox _passwordBox;
        /// <summary>
        /// 明文输入框
        /// </summary>
        private TextBox _textBox;

        /// <summary>
        /// 是否可以设置_PasswordBox和_Textbox的值，当只需要设置一个时使用
        /// </summary>
        private bool _isCanSet = true;
        #endregion
    }
}
