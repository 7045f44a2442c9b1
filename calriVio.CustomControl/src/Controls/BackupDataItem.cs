/*
 * A check box for one backup category that adds an icon, a count, a cloud marker, a loading flag
 * and a cloud tip as dependency properties. None of them has a change callback and the class has
 * no logic of its own, so how each one appears depends entirely on the style found through its
 * default style key.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace calriVio.CustomControl.Controls
{
    /// <summary>
    ///BackupDataItem 的概述：
    /// BackupDataItem 是一个拥有图片、CheckBox功能和数量显示功能的控件。
    ///此可以通过 IsShowCloud 属性设置是否显示云图标，
    ///此可以通过 Count 属性设置设置显示的数量是多少
    /// </summary>
    public class BackupDataItem : CheckBox
    {
        /// <summary>
        /// 图片资源地址属性
        /// </summary>
        public static readonly DependencyProperty IcoSourceProperty = DependencyProperty.Register("IcoSource", typeof(ImageSource), typeof(BackupDataItem), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// 设置是否显示云图标属性
        /// </summary>
        public static readonly DependencyProperty IsShowCloudProperty = DependencyProperty.Register("IsShowCloud", typeof(bool), typeof(BackupDataItem), new PropertyMetadata(false));

        /// <summary>
        /// 设置是否显示CheckBox属性
        /// </summary>
        public static readonly DependencyProperty IsShowCheckBoxProperty = DependencyProperty.Register("IsShowCheckBox", typeof(bool), typeof(BackupDataItem), new PropertyMetadata(true));


        /// <summary>
        /// 数量属性
        /// </summary>
        public static readonly DependencyProperty CountProperty = DependencyProperty.Register("Count", typeof(string), typeof(BackupDataItem), new PropertyMetadata("0"));

        /// <summary>
        /// 是否正在加载属性
        /// </summary>
        public static readonly DependencyProperty IsLoadingProperty = DependencyProperty.Register("IsLoading", typeof(bool), typeof(BackupDataItem), new PropertyMetadata(false));

        /// <summary>
        /// 云提示属性
        /// </summary>
        public static readonly DependencyProperty CloudTipProperty = DependencyProperty.Register("CloudTip", typeof(string), typeof(BackupDataItem), new PropertyMetadata(""));

        static BackupDataItem()
        {
            // Makes WPF look up a style keyed by BackupDataItem instead of reusing the CheckBox
            // style; without it the added properties would have no template to appear in.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BackupDataItem), new FrameworkPropertyMetadata(typeof(BackupDataItem)));
        }


        /// <summary>
        /// 图片资源地址
        /// </summary>
        public ImageSource IcoSource
        {
            // Null by default, so an item with no icon set has no image source.
            get { return (ImageSource)GetValue(IcoSourceProperty); }
            set { SetValue(IcoSourceProperty, value); }
        }

        /// <summary>
        /// 是否显示云图标
        /// </summary>
        public bool IsShowCloud
        {
            get { return (bool)GetValue(IsShowCloudProperty); }
            set { SetValue(IsShowCloudProperty, value); }
        }

        /// <summary>
        /// 是否显示CheckBox
        /// </summary>
        public bool IsShowCheckBox
        {
            // Defaults to true, unlike the other flags, so this is the only flag that starts on.
            get { return (bool)GetValue(IsShowCheckBoxProperty); }
            set { SetValue(IsShowCheckBoxProperty, value); }
        }

        /// <summary>
        /// 显示的数量
        /// </summary>
        public string Count
        {
            // Count is text, not a number, and defaults to "0"; callers format it themselves, and
            // nothing here checks that it is numeric.
            get { return (string)GetValue(CountProperty); }
            set { SetValue(CountProperty, value); }
        }

        /// <summary>
        /// 是否正在加载
        /// </summary>
        public bool IsLoading
        {
            // Defaults to false and, like the other properties, only changes what a bound template
            // sees.
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }

        /// <summary>
        /// 云提示
        /// </summary>
        public string CloudTip
        {
            // Defaults to an empty string rather than null.
            get { return (string)GetValue(CloudTipProperty); }
            set { SetValue(CloudTipProperty, value); }
        }
    }
}
