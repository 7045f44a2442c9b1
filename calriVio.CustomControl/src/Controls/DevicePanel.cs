/*
 * A templated WPF control that shows one side of a transfer: a device image, two description text
 * blocks, a combo box of modules and a help button. It switches their visibility by whether the
 * bound module collection has items and whether anything is checked or selected. Applying the
 * template, changing the DataContext or replacing ModuleCollection each look up the named template
 * parts, hook the collection's and combo box's change events, and then call SetNodata to refresh
 * the view. A selection in the inner combo box is re-raised as this control's own bubbling
 * SelectionChanged event and picks the device image from resources by DeviceType. The image and
 * BackupPath are written with SetCurrentValue, so a binding on them is not replaced.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using calriVio.Interactive.Models.DeviceModel;
using AppTrans.Interactive.Enums.DeviceData;
using AppTrans.Theme.Default.Controls;

namespace calriVio.CustomControl.Controls
{
    /// <summary>
    /// Templates must provide the two description text blocks whenever a Device-type panel
    /// refreshes, because SetNodata uses them without null checks; the combo box and help button
    /// are optional and are checked for null.
    /// </summary>
    public class DevicePanel : Control
    {        
        /// <summary>
        /// Shown when the collection is empty or nothing counts as checked; the inside description
        /// is shown otherwise and receives the selected device's DeviceInfo.
        /// </summary>
        private TextBlock _moduleInfoDescription;
        private TextBlock _insideModuleInfoDescription;

        /// <summary>
        /// Registered under the name "select" with bubbling, so ancestors can handle it; it is
        /// raised only from CheckBox_SelectionChanged and carries the inner combo box's removed and
        /// added items.
        /// </summary>
        public static readonly RoutedEvent SelectionChangedEvent =
            EventManager.RegisterRoutedEvent("select", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler),
                typeof(DevicePanel));

        public event SelectionChangedEventHandler SelectionChanged
        {
            add
            {
                AddHandler(SelectionChangedEvent, value);
            }
            remove
            {
                RemoveHandler(SelectionChangedEvent, value);
            }
        }

        /// <summary>
        /// The registered default is null; each DevicePanel gets its own collection in its
        /// constructor. The callback runs only when the property
        /// value is replaced, not when items are added; item changes reach SetNodata through
        /// ModuleCollection_CollectionChanged.
        /// </summary>
        public static readonly DependencyProperty ModuleCollectionProperty = DependencyProperty.Register(
            "ModuleCollection", typeof(ObservableCollection<CbxBaseData>),
            typeof(DevicePanel), new PropertyMetadata(null, CollectionChanged));

        public ObservableCollection<CbxBaseData> ModuleCollection
        {
            get { return (ObservableCollection<CbxBaseData>) GetValue(ModuleCollectionProperty); }
            set { SetValue(ModuleCollectionProperty, value); }
        }

        /// <summary>
        /// Written by SetNodata with the no-device image and by CheckBox_SelectionChanged with a
        /// per-type image; callers may also bind or set it directly.
        /// </summary>
        public static readonly DependencyProperty ModuleImageProperty = DependencyProperty.Register("ModuleImage",
            typeof(ImageSource),
            typeof(DevicePanel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public ImageSource ModuleImage
        {
            get { return (ImageSource) GetValue(ModuleImageProperty); }
            set { SetValue(ModuleImageProperty, value); }
        }

        public static readonly DependencyProperty ModuleInfoDescriptionProperty = DependencyProperty.Register(
            "ModuleInfoDescription", typeof(string), typeof(DevicePanel), new FrameworkPropertyMetadata("",
                FrameworkPropertyMetadataOptions.AffectsRender));

        public string ModuleInfoDescription
        {
            get { return (string) GetValue(ModuleInfoDescriptionProperty); }
            set { SetValue(ModuleInfoDescriptionProperty, value); }
        }
        public static readonly DependencyProperty DeviceNameProperty = DependencyProperty.Register("DeviceName", typeof(string),
            typeof(DevicePanel), new FrameworkPropertyMetadata("",FrameworkPropertyMetadataOptions.AffectsRender));

        public string DeviceName
        {
            get { return (string) GetValue(DeviceNameProperty); }
            set { SetValue(DeviceNameProperty, value); }
        }     
            
        /// <summary>
        /// A null or empty value is swapped for the PTP_CD_LeftPanel_Title resource text by
        /// OnBcakupPathChanged.
        /// </summary>
        public static readonly DependencyProperty BackupPathProperty = DependencyProperty.Register("BackupPath",
            typeof(string),
            typeof(DevicePanel), new FrameworkPropertyMetadata("",FrameworkPropertyMetadataOptions.AffectsRender,OnBcakupPathChanged));

        /// <summary>
        /// The default empty string does not raise this callback, so the fallback applies only
        /// after an explicit null or empty assignment. The SetCurrentValue inside re-enters this
        /// callback, and a non-empty resource string makes the check fail, which ends the chain.
        /// </summary>
        private static void OnBcakupPathChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue ==null || string.IsNullOrEmpty(e.NewValue.ToString()))
            {
                var pl = sender as DevicePanel;
                pl.CheckPathNullable();
            }                
        }

        private void CheckPathNullable()
        {
            // TryFindResource searches the element tree and application resources; a missing key
            // yields null, and the ?. then writes null.
            this.SetCurrentValue(BackupPathProperty, TryFindResource("PTP_CD_LeftPanel_Title")?.ToString());
        }

        public string BackupPath
        {
            get { return (string) GetValue(BackupPathProperty); }
            set { SetValue(BackupPathProperty, value); }
        }

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string),
            typeof(DevicePanel), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));

        public string Title
        {
            get { return (string) GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty HelpCommandProperty =
            DependencyProperty.Register("HelpCommand", typeof(ICommand),
                typeof(DevicePanel),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, HelpCommandChange));

        public ICommand HelpCommand
        {
            get { return (ICommand)GetValue(HelpCommandProperty); }
            set { SetValue(HelpCommandProperty, value); }
        }

        /// <summary>
        /// Runs whenever HelpCommand changes. If the template is not applied yet, _HelpBtn is null,
        /// and OnApplyTemplate copies the command onto the button later.
        /// </summary>
        private static void HelpCommandChange(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var panel = (DevicePanel)dependencyObject;
            panel.SetHelp();
        }


        private void SetHelp()
        {
            if (_HelpBtn != null)
            {
                _HelpBtn.Command = this.HelpCommand;
            }
        }

        /// <summary>
        /// Template part Custom_CBX, looked up again on every hookup path. Its ChekedItem decides
        /// whether the combo box or the help button is shown.
        /// </summary>
        private CustomComboBox _CheckBox;
        private FontButtonControl _HelpBtn;

        /// <summary>
        /// Read only by SetNodata to pick which item flag counts as checked. True uses IsTarCheck,
        /// false uses IsCheck, and null requires both to be unset for the outer description to
        /// show.
        /// </summary>
        public bool? IsTarget { get; set; }

        /// <summary>
        /// A plain CLR property, so it must be set before the template is applied. Only Device
        /// makes the template and DataContext paths track the collection and combo box.
        /// </summary>
        public PanelTypeEnum PanelType { get; set; }

        /// <summary>
        /// Makes WPF look up the default style keyed by this type, so the theme must supply a
        /// template containing the named parts.
        /// </summary>
        static DevicePanel()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DevicePanel),
                new FrameworkPropertyMetadata(typeof(DevicePanel)));
        }

        public DevicePanel()
        {
            SetCurrentValue(ModuleCollectionProperty, new ObservableCollection<CbxBaseData>());
        }

        /// <summary>
        /// Unlike OnApplyTemplate and the DataContext path, this path runs for every PanelType.
        /// </summary>
        private static void CollectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pl = d as DevicePanel;
            var old = e.OldValue as ObservableCollection<CbxBaseData>;
            if (old != null)
            {
                old.CollectionChanged -= pl.ModuleCollection_CollectionChanged;
            }
            pl.CreateChangedEvent();
        }

        private void CreateChangedEvent()
        {
            if (this.ModuleCollection != null)
            {
                this.ModuleCollection.CollectionChanged -= ModuleCollection_CollectionChanged;
                this.ModuleCollection.CollectionChanged += ModuleCollection_CollectionChanged;
            }
            // Before a template is applied only the collection handler is attached; the part
            // lookups and the refresh wait for OnApplyTemplate.
            if (Template != null && _moduleInfoDescription != null && _insideModuleInfoDescription != null)
            {
                _CheckBox = Template.FindName("Custom_CBX", this) as CustomComboBox;
                if (_CheckBox != null)
                {
                    _CheckBox.Measure(new Size());
                    _CheckBox.UpdateLayout();
                    _CheckBox.SelectionChanged -= CheckBox_SelectionChanged;
                    _CheckBox.SelectionChanged += CheckBox_SelectionChanged;
                }
                SetNodata();
            }
        }



        /// <summary>
        /// Recomputes which description block, the combo box or the help button is visible, and
        /// falls back to the img_connect_nodevice image when no device is shown. It is called after
        /// every hookup, collection change and selection change.
        /// </summary>
        private void SetNodata()
        {
            // A null or empty collection takes the else branch: outer description and help button
            // visible, combo box hidden, no-device image.
            if (ModuleCollection != null && this.ModuleCollection.Any())
            {
                // Traced by IsTarget: true shows the outer description when no item has
                // IsTarCheck; false shows it when no item has IsCheck; null shows it only when no
                // item has either flag.
                if ((IsTarget == false ||
                    this.ModuleCollection.Any(p=>p.IsTarCheck)==false) &&
                    (IsTarget == true || this.ModuleCollection.Any(p => p.IsCheck) == false))
                {
                    _moduleInfoDescription.Visibility = Visibility.Visible;
                    _insideModuleInfoDescription.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _moduleInfoDescription.Visibility = Visibility.Collapsed;
                    _insideModuleInfoDescription.Visibility = Visibility.Visible;
                }             
                // After the description choice, a non-null ChekedItem shows the combo box and
                // hides help. A null one shows help, hides the combo box and resets the image.
                if (_CheckBox != null)
                {
                    if (_CheckBox.ChekedItem != null)
                    {
                        _CheckBox.Visibility = Visibility.Visible;
                        if (_HelpBtn != null)
                        {
                            _HelpBtn.Visibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        if (_HelpBtn != null)
                        {
                            _HelpBtn.Visibility = Visibility.Visible;
                        }
                        _CheckBox.Visibility = Visibility.Collapsed;
                        //设置默认device图片
                        this.SetCurrentValue(ModuleImageProperty,TryFindResource("img_connect_nodevice") as ImageSource);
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
                {
                    _HelpBtn.Visibility = Visibility.Visible;
                }
                this.SetCurrentValue(ModuleImageProperty, TryFindResource("img_connect_nodevice") as ImageSource);
            }
        }

        /// <summary>
        /// Finds the named parts for every PanelType but runs the collection and combo box hookup
        /// only for Device panels.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            DataContextChanged -= DevicePanel_DataContextChanged;
            DataContextChanged += DevicePanel_DataContextChanged;
            _moduleInfoDescription = Template.FindName("text_ModuleInfoDescription", this) as TextBlock;
            _insideModuleInfoDescription = Template.FindName("text_InsideModuleInfoDescription", this) as TextBlock;
            // The help button exists only after the template is applied, so any HelpCommand set
            // earlier is copied onto it here.
            _HelpBtn = Template.FindName("Custom_HelpBtn", this) as FontButtonControl;
            if (_HelpBtn != null)
            {
                _HelpBtn.Command = this.HelpCommand;
            }
            // Devices and PC panels keep whatever visibility their template gives the parts, since
            // SetNodata is not called for them here.
            if (PanelType == PanelTypeEnum.Device)
            {
                if (this.ModuleCollection != null)
                {
                    this.ModuleCollection.CollectionChanged -= ModuleCollection_CollectionChanged;
                    this.ModuleCollection.CollectionChanged += ModuleCollection_CollectionChanged;
                }

                _CheckBox = Template.FindName("Custom_CBX", this) as CustomComboBox;
                if (_CheckBox != null)
                {
                    _CheckBox.Measure(new Size());
                    _CheckBox.UpdateLayout();
                    _CheckBox.SelectionChanged -= CheckBox_SelectionChanged;
                    _CheckBox.SelectionChanged += CheckBox_SelectionChanged;
                }
                SetNodata();
            }
        }

        /// <summary>
        /// Repeats the template-time setup after a DataContext change, when bound values such as
        /// HelpCommand or ModuleCollection may resolve to new objects.
        /// </summary>
        private void DevicePanel_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_HelpBtn != null)
            {
                _HelpBtn.Command = this.HelpCommand;
            }
            if (PanelType == PanelTypeEnum.Device)
            {
                if (this.ModuleCollection != null)
                {
                    this.ModuleCollection.CollectionChanged -= ModuleCollection_CollectionChanged;
                    this.ModuleCollection.CollectionChanged += ModuleCollection_CollectionChanged;
                }

                _CheckBox = Template.FindName("Custom_CBX", this) as CustomComboBox;
                if (_CheckBox != null)
                {
                    _CheckBox.Measure(new Size());
                    _CheckBox.UpdateLayout();
                    _CheckBox.SelectionChanged -= CheckBox_SelectionChanged;
                    _CheckBox.SelectionChanged += CheckBox_SelectionChanged;
                }
                SetNodata();
            }
        }

        /// <summary>
        /// Any add, remove, replace or reset in the collection refreshes visibility through
        /// SetNodata.
        /// </summary>
        private void ModuleCollection_CollectionChanged(object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            SetNodata();
        }

        /// <summary>
        /// Re-raises the selection first, then refreshes visibility, then sets the description and
        /// image from the added items. For example, selecting an item whose DeviceType is iPad sets
        /// img_Connect_ipad. A DeviceType outside the listed cases leaves the image as SetNodata
        /// left it, and with several added items the last match wins.
        /// </summary>
        private void CheckBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The new args use this control's event, so handlers of DevicePanel.SelectionChanged
            // see this panel as the source. The combo box's own event is not marked handled here
            // and keeps bubbling as well.
            RaiseEvent(new SelectionChangedEventArgs(SelectionChangedEvent, e.RemovedItems, e.AddedItems));
            SetNodata();
            
            foreach (var item in e.AddedItems)
            {
                var device = item as CbxBaseData;
                if (device != null)
                {
                    _insideModuleInfoDescription.Text = device.DeviceInfo;
                    // iPhone4, iPhone5 and iPhone10 share one image; iPad and Android each have
                    // their own.
                    switch (device.DeviceType)
                    {
                        case DeviceTypeEnum.iPhone4:
                        case DeviceTypeEnum.iPhone5:
                        case DeviceTypeEnum.iPhone10:
                        {
                            this.SetCurrentValue(ModuleImageProperty,
                                TryFindResource("img_Connect_iphone") as ImageSource);
                            break;
                        }
                        case DeviceTypeEnum.iPad:
                        {
                            this.SetCurrentValue(ModuleImageProperty, TryFindResource("img_Connect_ipad") as ImageSource);
                            break;
                        }
                        case DeviceTypeEnum.Android:
                        {
                            this.SetCurrentValue(ModuleImageProperty,
                                TryFindResource("img_Connect_android") as ImageSource);
                            break;
                        }
                    }
                }             
            }
        }

    }
    /// <summary>
    /// Only Device switches on collection and selection tracking in DevicePanel; Devices and PC
    /// have no behavior in this file.
    /// </summary>
    public enum PanelTypeEnum
    {
        Device,
        Devices,
        PC,
    }
}
