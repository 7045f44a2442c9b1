/*
 * Drives a templated panel that shows a device picker. It keeps a collection of CbxBaseData items,
 * and when that collection is replaced or changed, the template is applied, or the DataContext
 * changes, SetNodata decides which of two description text blocks, the combo box and the help
 * button are visible, and which image ModuleImage shows. Template parts are found by name in
 * OnApplyTemplate, so a refresh before that point skips the visual work. A selection in the combo
 * box is re-raised as this control's own bubbling routed event and picks a device image and
 * description text. An empty BackupPath is replaced by a resource string.
 */
using calriVio.Interactive.Models.DeviceModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AppTrans.Theme.Default.Controls
{
    /// <summary>
    /// The template fields start null and are filled only from the applied template. PanelType and
    /// IsTarget should be set before the template is applied, because changing them later does not
    /// refresh the panel.
    /// </summary>
    public class DevicePanel : Control
    {
        static DevicePanel()
        {
            // Makes the theme style keyed by the DevicePanel type, not the base Control style,
            // supply this control's template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DevicePanel), new FrameworkPropertyMetadata(typeof(DevicePanel)));
        }

        public DevicePanel()
        {
            // SetCurrentValue gives each instance its own collection but still lets a later
            // binding or local value replace it. This assignment already runs CollectionChanged,
            // which attaches the change handler before any template exists.
            SetCurrentValue(ModuleCollectionProperty, new ObservableCollection<CbxBaseData>());
        }

        #region 事件注册
        /// <summary>
        /// Registered under the name "select" with bubbling routing. CheckBox_SelectionChanged
        /// raises it with the combo box's removed and added items, so listeners on ancestor
        /// elements receive it too.
        /// </summary>
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent("select", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof(DevicePanel));
        public event SelectionChangedEventHandler SelectionChanged
        {
            add { this.AddHandler(DevicePanel.SelectionChangedEvent, value); }
            remove { this.RemoveHandler(DevicePanel.SelectionChangedEvent, value); }
        }
        #endregion

        #region 属性注册
        /// <summary>
        /// The registered default is null; each DevicePanel gets its own collection in its
        /// constructor.
        /// </summary>
        public static readonly DependencyProperty ModuleCollectionProperty = DependencyProperty.Register("ModuleCollection", typeof(ObservableCollection<CbxBaseData>), typeof(DevicePanel), new PropertyMetadata(null, new PropertyChangedCallback(CollectionChanged)));
        public ObservableCollection<CbxBaseData> ModuleCollection
        {
            get { return (ObservableCollection<CbxBaseData>)GetValue(ModuleCollectionProperty); }
            set { SetValue(ModuleCollectionProperty, value); }
        }

        public static readonly DependencyProperty ModuleImageProperty = DependencyProperty.Register("ModuleImage", typeof(ImageSource), typeof(DevicePanel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public ImageSource ModuleImage
        {
            get { return (ImageSource)GetValue(ModuleImageProperty); }
            set { SetValue(ModuleImageProperty, value); }
        }

        public static readonly DependencyProperty ModuleInfoDescriptionProperty = DependencyProperty.Register("ModuleInfoDescription", typeof(string), typeof(DevicePanel), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        public string ModuleInfoDescription
        {
            get { return (string)GetValue(ModuleInfoDescriptionProperty); }
            set { SetValue(ModuleInfoDescriptionProperty, value); }
        }

        public static readonly DependencyProperty DeviceNameProperty = DependencyProperty.Register("DeviceName", typeof(string), typeof(DevicePanel), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        public string DeviceName
        {
            get { return (string)GetValue(DeviceNameProperty); }
            set { SetValue(DeviceNameProperty, value); }
        }

        /// <summary>
        /// The default "" never reaches OnBcakupPathChanged, because a default value raises no
        /// change callback. Only an explicit set to null or empty is replaced.
        /// </summary>
        public static readonly DependencyProperty BackupPathProperty = DependencyProperty.Register("BackupPath", typeof(string), typeof(DevicePanel), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(OnBcakupPathChanged)));
        public string BackupPath
        {
            get { return (string)GetValue(BackupPathProperty); }
            set { SetValue(BackupPathProperty, value); }
        }

        public static readonly DependencyProperty BackupPathBtnTextProperty = DependencyProperty.Register("BackupPathBtnText", typeof(string), typeof(DevicePanel), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        public string BackupPathBtnText
        {
            get { return (string)GetValue(BackupPathBtnTextProperty); }
            set { SetValue(BackupPathBtnTextProperty, value); }
        }

        private static void OnBcakupPathChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Only null or empty values are replaced. The value that CheckPathNullable sets
            // re-enters this callback, and the property settles after at most one more pass.
            if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
            {
                var curDevicePanel = sender as DevicePanel;
                curDevicePanel.CheckPathNullable();
            }
        }

        private void CheckPathNullable()
        {
            // TryFindResource searches this element's resources upward and returns null when the
            // key is absent, in which case BackupPath becomes null rather than staying empty.
            var defaultVal = TryFindResource("PTP_CD_LeftPanel_Title");
            this.SetCurrentValue(BackupPathProperty, defaultVal?.ToString());
        }

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(DevicePanel), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty HelpCommandProperty = DependencyProperty.Register("HelpCommand", typeof(ICommand), typeof(DevicePanel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(HelpCommandChange)));
        public ICommand HelpCommand
        {
            get { return (ICommand)GetValue(HelpCommandProperty); }
            set
            {
                SetValue(HelpCommandProperty, value);
            }
        }

        private static void HelpCommandChange(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var curPanel = dependencyObject as DevicePanel;
            curPanel.SetHelp();
        }

        private void SetHelp()
        {
            // Before OnApplyTemplate the help button is null, so nothing is assigned here.
            // OnApplyTemplate and the DataContext handler copy HelpCommand onto the button later,
            // so a command set early still takes effect.
            if (_HelpBtn != null)
                _HelpBtn.Command = HelpCommand;
        }

        /// <summary>
        /// These are plain CLR properties, so they cannot be binding targets and changing them does
        /// not refresh the panel. IsTarget picks which flag SetNodata checks: true means
        /// IsTarCheck, false means IsCheck, and null means both.
        /// </summary>
        public bool? IsTarget { get; set; }
        public PanelTypeEnum PanelType { get; set; }
        #endregion

        #region 控件逻辑事件
        /// <summary>
        /// Named parts of the template, null until OnApplyTemplate finds them. SetNodata reads both
        /// text blocks without a null check.
        /// </summary>
        private TextBlock _moduleInfoDescription = null;
        private TextBlock _insideModuleInfoDescription = null;
        private CustomComboBox _CheckBox = null;
        private Button _HelpBtn = null;
        /// <summary>
        /// Runs when ModuleCollection is given a new value; the previous collection is unhooked.
        /// </summary>
        private static void CollectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var curDevicePanel = d as DevicePanel;
            var old = e.OldValue as ObservableCollection<CbxBaseData>;
            if (old != null)
            {
                // Unhooks the replaced collection so that later changes to it no longer refresh
                // this panel.
                old.CollectionChanged -= curDevicePanel.ModuleCollection_CollectionChanged;
            }
            curDevicePanel.CreateChangedEvent();
        }
        private void CreateChangedEvent()
        {
            // 此处需要注意一点： 在ModuleCollectionProperty被重新赋值，因为有关联 属性，该回调事件会立刻执行。但是此时访问 界面中的控件，取到的值为空。
            // 具体请见 Template.FindName函数 内部完成一次模板应用，才能所有控件赋值完成。
            if (this.ModuleCollection != null)
            {
                // Removing before adding keeps a single subscription however often this runs. The
                // same collection can arrive here, in OnApplyTemplate and in the DataContext
                // handler.
                this.ModuleCollection.CollectionChanged -= ModuleCollection_CollectionChanged;
                this.ModuleCollection.CollectionChanged += ModuleCollection_CollectionChanged;
            }
            // Without a template, or before OnApplyTemplate has found the text blocks, there is
            // nothing to refresh. SetNodata then reads the text blocks found in OnApplyTemplate.
            if (this.Template != null && _moduleInfoDescription != null && _insideModuleInfoDescription != null)
            {
                // The combo box is looked up again each time in case the template part was
                // recreated. If the template has no such part, _CheckBox is null and SetNodata
                // skips the combo box.
                _CheckBox = this.Template.FindName("Custom_CBX", this) as CustomComboBox;
                if (_CheckBox != null)
                {
                    // Runs a zero-size measure and a layout pass on the combo box before SetNodata
                    // reads its ChekedItem.
                    _CheckBox.Measure(new Size());
                    _CheckBox.UpdateLayout();
                    _CheckBox.SelectionChanged -= CheckBox_SelectionChanged;
                    _CheckBox.SelectionChanged += CheckBox_SelectionChanged;
                }
                this.SetNodata();
            }
        }
        /// <summary>
        /// 设置属性描述显示
        /// </summary>
        private void SetNodata()
        {
            // A null or empty collection takes the else branch: the outer description is shown,
            // the combo box is hidden, the help button is shown and the no-device image is set.
            if (ModuleCollection != null && ModuleCollection.Any())
            {
                // Shows the outer description when no item carries the flag that IsTarget selects.
                // If IsTarget is true, only the IsTarCheck test remains; if false, only the
                // IsCheck test remains. If null, both tests must find nothing, so a single item
                // with IsCheck true shows the inside description instead.
                if ((IsTarget == false || !ModuleCollection.Any(p => p.IsTarCheck == true)) &&
                  (IsTarget == true || !ModuleCollection.Any(p => p.IsCheck == true)))
                {
                    _moduleInfoDescription.Visibility = Visibility.Visible;
                    _insideModuleInfoDescription.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _moduleInfoDescription.Visibility = Visibility.Collapsed;
                    _insideModuleInfoDescription.Visibility = Visibility.Visible;
                }
                if (_CheckBox != null)
                {
                    // A checked item in the combo box shows the combo box and hides the help
                    // button. With no checked item it does the reverse, and the image falls back
                    // to the no-device resource.
                    if (_CheckBox.ChekedItem != null)
                    {
                        _CheckBox.Visibility = Visibility.Visible;
                        if (_HelpBtn != null)
                            _HelpBtn.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        if (_HelpBtn != null)
                            _HelpBtn.Visibility = Visibility.Visible;
                        _CheckBox.Visibility = Visibility.Collapsed;
                        // 设置为挂载时 图片
                        this.SetCurrentValue(ModuleImageProperty, this.TryFindResource("img_connect_nodevice") as ImageSource);
                    }
                }
            }
            else
            {
                _moduleInfoDescription.Visibility = Visibility.Visible;

                _insideModuleInfoDescription.Visibility = Visibility.Collapsed;
                if (_CheckBox != null)
                {
                    _CheckBox.Visibility = Visibility.Collapsed;
                }
                if (_HelpBtn != null)
                    _HelpBtn.Visibility = Visibility.Visible;
                // 设置为挂载时 图片
                this.SetCurrentValue(ModuleImageProperty, this.TryFindResource("img_connect_nodevice") as ImageSource);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The DataContext handler is attached here, so DataContext changes before the first
            // template application are not observed. Removing then adding keeps a reapplied
            // template from stacking a second handler.
            this.DataContextChanged -= DevicePanel_DataContextChanged;
            this.DataContextChanged += DevicePanel_DataContextChanged;
            // A missing named part yields null. A ConnectBox template needs both text blocks,
            // because SetNodata uses them unchecked.
            _moduleInfoDescription = this.Template.FindName("text_ModuleInfoDescription", this) as TextBlock;
            _insideModuleInfoDescription = this.Template.FindName("text_InsideModuleInfoDescription", this) as TextBlock;
            _HelpBtn = this.Template.FindName("Custom_HelpBtn", this) as Button;
            if (_HelpBtn != null)
                _HelpBtn.Command = HelpCommand;
            // Only ConnectBox panels wire the collection and combo box and then refresh. PathBox
            // and any other value stop once the help button has its command.
            switch (PanelType)
            {
                case PanelTypeEnum.ConnectBox:
                    if (this.ModuleCollection != null)
                    {
                        this.ModuleCollection.CollectionChanged -= ModuleCollection_CollectionChanged;
                        this.ModuleCollection.CollectionChanged += ModuleCollection_CollectionChanged;
                    }
                    // 在改属性修改时 ，如果页面是重新构建，这里也要刷新
                    _CheckBox = this.Template.FindName("Custom_CBX", this) as CustomComboBox;
                    if (_CheckBox != null)
                    {
                        _CheckBox.Measure(new Size());
                        _CheckBox.UpdateLayout();
                        _CheckBox.SelectionChanged -= CheckBox_SelectionChanged;
                        _CheckBox.SelectionChanged += CheckBox_SelectionChanged;
                    }
                    this.SetNodata();
                    break;
                case PanelTypeEnum.PathBox:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Repeats the help-command copy and the ConnectBox refresh from OnApplyTemplate whenever
        /// the DataContext changes. It uses this.Template unchecked, since it is only attached once
        /// a template has been applied.
        /// </summary>
        private void DevicePanel_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_HelpBtn != null)
                _HelpBtn.Command = HelpCommand;
            switch (PanelType)
            {
                case PanelTypeEnum.ConnectBox:
                    if (this.ModuleCollection != null)
                    {
                        this.ModuleCollection.CollectionChanged -= ModuleCollection_CollectionChanged;
                        this.ModuleCollection.CollectionChanged += ModuleCollection_CollectionChanged;
                    }
                    // 在改属性修改时 ，如果页面是重新构建，这里也要刷新
                    _CheckBox = this.Template.FindName("Custom_CBX", this) as CustomComboBox;
                    if (_CheckBox != null)
                    {
                        _CheckBox.Measure(new Size());
                        _CheckBox.UpdateLayout();
                        _CheckBox.SelectionChanged -= CheckBox_SelectionChanged;
                        _CheckBox.SelectionChanged += CheckBox_SelectionChanged;
                    }
                    this.SetNodata();
                    break;
                case PanelTypeEnum.PathBox:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Any add, remove, replace, move or reset of the collection re-evaluates visibility and
        /// image.
        /// </summary>
        private void ModuleCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.SetNodata();
        }

        /// <summary>
        /// 点击设备是，设置对应的图片和说明信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 将下拉框选择事件转发
            var SelectionChangedEventArgs = new SelectionChangedEventArgs(SelectionChangedEvent, e.RemovedItems, e.AddedItems);
            // The forwarded event is raised before SetNodata runs, so its handlers see the panel's
            // visibility and image as they were before this selection.
            this.RaiseEvent(SelectionChangedEventArgs);
            this.SetNodata();
            // 根据选项的不同 设置显示的图片
            foreach (var ext in e.AddedItems)
            {
                var curItem = ext as CbxBaseData;
                if (curItem != null)
                {
                    _insideModuleInfoDescription.Text = curItem.DeviceInfo;
                    switch (curItem.DeviceType)
                    {
                        // iOS, iPhone and Test all share the iPhone image.
                        case AppTrans.Interactive.Enums.DeviceData.DeviceTypeEnum.iOS:
                        case AppTrans.Interactive.Enums.DeviceData.DeviceTypeEnum.iPhone:
                        case AppTrans.Interactive.Enums.DeviceData.DeviceTypeEnum.Test:
                            // 设置电脑端控件的显示  资源中会根据这个值进行搜索
                            this.SetCurrentValue(ModuleImageProperty, this.TryFindResource("img_Connect_iphone") as ImageSource);
                            break;
                        case AppTrans.Interactive.Enums.DeviceData.DeviceTypeEnum.iPad:
                            this.SetCurrentValue(ModuleImageProperty, this.TryFindResource("img_Connect_ipad") as ImageSource);
                            break;
                        case AppTrans.Interactive.Enums.DeviceData.DeviceTypeEnum.Android:
                            // 设置设置资源Key
                            this.SetCurrentValue(ModuleImageProperty, this.TryFindResource("img_Connect_android") as ImageSource);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        #endregion

    }
}
