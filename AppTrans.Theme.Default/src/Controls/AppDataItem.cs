/*
 * A CheckBox-derived item whose extra dependency properties hold display values for its control
 * template to bind to: sizes, an icon, a name, button text, a version, a brush and a visibility.
 * Its one piece of behaviour is passing VertifyCommand to a CustomButton named CB_Vertify inside
 * the template. The property-changed callback passes it on when the command changes, and
 * OnApplyTemplate passes it on when the template is applied, so the button gets the command
 * whichever happens first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AppTrans.Theme.Default.Controls
{
    /// <summary>
    /// Checked state and click handling come from CheckBox; nothing here overrides them.
    /// </summary>
    public class AppDataItem : CheckBox
    {
        public AppDataItem()
        {
        }
        /// <summary>
        /// 文件大小
        /// </summary>
        public static readonly DependencyProperty DocumentSizeProperty =
                DependencyProperty.Register("DocumentSize", typeof(string), typeof(AppDataItem),
                    new PropertyMetadata(string.Empty));

        /// <summary>
        /// 文件大小
        /// </summary>
        public string DocumentSize
        {
            // Like the other string properties here, this defaults to an empty string rather than
            // null, so template bindings show nothing until a value is set.
            get { return (string)GetValue(DocumentSizeProperty); }
            set { SetValue(DocumentSizeProperty, value); }
        }

        /// <summary>
        /// 数据图标
        /// </summary>
        public static readonly DependencyProperty IcoSourceProperty =
            DependencyProperty.Register("IcoSource", typeof(ImageSource), typeof(AppDataItem),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// 数据图标
        /// </summary>
        public ImageSource IcoSource
        {
            // Defaults to null, so no image is shown until a source is supplied.
            get { return (ImageSource)GetValue(IcoSourceProperty); }
            set { SetValue(IcoSourceProperty, value); }
        }

        /// <summary>
        /// 安装进度
        /// </summary>
        public static readonly DependencyProperty APKLoadColorProperty =
            DependencyProperty.Register("APKLoadColor", typeof(System.Windows.Media.Brush), typeof(AppDataItem),
                new PropertyMetadata(System.Windows.Media.Brushes.Transparent))
            ;
        /// <summary>
        /// 安装进度
        /// </summary>
        public Brush APKLoadColor
        {
            // Defaults to a transparent brush, so whatever the template paints with it stays
            // invisible until another brush is set.
            get { return (Brush)GetValue(APKLoadColorProperty); }
            set { SetValue(APKLoadColorProperty, value); }
        }

        /// <summary>
        /// 数据名称
        /// </summary>
        public static readonly DependencyProperty AppNameProperty =
        DependencyProperty.Register("AppName", typeof(string), typeof(AppDataItem), new PropertyMetadata(string.Empty));
        /// <summary>
        /// 数据名称
        /// </summary>
        public string AppName
        {
            get { return (string)GetValue(AppNameProperty); }
            set { SetValue(AppNameProperty, value); }
        }

        /// <summary>
        /// 按钮文本
        /// </summary>
        public static readonly DependencyProperty CommandBtnTextProperty =
       DependencyProperty.Register("CommandBtnText", typeof(string), typeof(AppDataItem), new PropertyMetadata(string.Empty));

        /// <summary>
        /// 按钮文本
        /// </summary>
        public string CommandBtnText
        {
            get { return (string)GetValue(CommandBtnTextProperty); }
            set { SetValue(CommandBtnTextProperty, value); }
        }

        /// <summary>
        /// 程序大小
        /// </summary>
        public static readonly DependencyProperty AppSizeProperty =
                DependencyProperty.Register("AppSize", typeof(string), typeof(AppDataItem),
                    new PropertyMetadata(string.Empty));

        /// <summary>
        /// 程序大小
        /// </summary>
        public string AppSize
        {
            get { return (string)GetValue(AppSizeProperty); }
            set { SetValue(AppSizeProperty, value); }
        }

        /// <summary>
        /// 程序版本
        /// </summary>
        public static readonly DependencyProperty VersionProperty =
            DependencyProperty.Register("Version", typeof(string), typeof(AppDataItem),
                new PropertyMetadata(string.Empty));

        /// <summary>
        /// 程序版本
        /// </summary>
        public string Version
        {
            get { return (string)GetValue(VersionProperty); }
            set { SetValue(VersionProperty, value); }
        }

        /// <summary>
        /// 验证按钮可视化
        /// </summary>
        public static readonly DependencyProperty VertifyButtonVisibilityProperty =
            DependencyProperty.Register("VertifyButtonVisibility", typeof(Visibility), typeof(AppDataItem),
                new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 验证按钮可视化
        /// </summary>
        public Visibility VertifyButtonVisibility
        {
            // Defaults to Visible; setting Collapsed or Hidden hides whatever the template binds
            // to this value.
            get { return (Visibility)GetValue(VertifyButtonVisibilityProperty); }
            set { SetValue(VertifyButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// 验证命令
        /// </summary>
        public static readonly DependencyProperty VertifyCommandProperty =
           DependencyProperty.Register("VertifyCommand", typeof(System.Windows.Input.ICommand), typeof(AppDataItem),
               new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, HelpCommandChange));
        /// <summary>
        /// 验证命令
        /// </summary>
        public System.Windows.Input.ICommand VertifyCommand
        {
            // Registered with AffectsRender and a changed callback. Once the template has been
            // applied, the callback is what pushes a new command into CB_Vertify.
            get { return (System.Windows.Input.ICommand)GetValue(VertifyCommandProperty); }
            set { SetValue(VertifyCommandProperty, value); }
        }
        /// <summary>
        /// Static property-changed callback: casts the owner to AppDataItem and calls SetVeritify,
        /// so that instance's cached button picks up the new value.
        /// </summary>
        private static void HelpCommandChange(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            (dependencyObject as AppDataItem).SetVeritify();
        }

        /// <summary>
        /// Cached template part. It stays null until OnApplyTemplate finds it and is looked up
        /// again each time OnApplyTemplate runs.
        /// </summary>
        private CustomButton CB_Vertify;

        /// <summary>
        /// Copies the current VertifyCommand onto the cached button. Before the template is applied
        /// the field is null and the copy is skipped; OnApplyTemplate does it later instead.
        /// </summary>
        private void SetVeritify()
        {
            if (CB_Vertify != null)
            {
                CB_Vertify.Command = VertifyCommand;
            }
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The part is found by the name CB_Vertify and must be a CustomButton. A template
            // without such an element leaves the field null, and the command is then not
            // forwarded.
            CB_Vertify = Template.FindName("CB_Vertify", this) as CustomButton;
            if (CB_Vertify != null)
            {
                // Example: if VertifyCommand was set in XAML before the template loaded,
                // SetVeritify found no button, so this is where that command first reaches it.
                CB_Vertify.Command = VertifyCommand;
            }
        }
    }
}
