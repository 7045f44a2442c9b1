/*
 * Keeps one CbxBaseData device picked as the source (IsCheck) or, when IsTarget is true, as the
 * target (IsTarCheck), and lists the devices still free to pick. When the template is applied or
 * ChekedItems is replaced, it runs the same steps in order: InitSelectItem chooses the picked
 * item, CreateOtherList fills the template's PART_ListBox with the unpicked ones, and
 * CreateCheckItem binds the ComboBox's own items to the whole collection. Clicks in that list,
 * flag changes on any item and collection changes all come back through these helpers. Every
 * change of ChekedItem is raised as a SelectionChanged event.
 */
using calriVio.Interactive.Models.DeviceModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media.Animation;


namespace calriVio.CustomControl.Controls
{
    public class CustomComboBox : System.Windows.Controls.ComboBox
    {
        /// <summary>
        /// Template part named PART_ListBox; it stays null when the template has no part of that
        /// name.
        /// </summary>
        private System.Windows.Controls.ListBox _ListBox;

        /// <summary>
        /// 初始化必用CheckBox类型集合
        /// </summary>
        public ObservableCollection<CbxBaseData> ChekedItems
        {
            get { return (ObservableCollection<CbxBaseData>)GetValue(ChekedItemsProperty); }
            set { SetValue(ChekedItemsProperty, value); }
        }

        public CustomComboBox()
        {
            SetCurrentValue(ChekedItemsProperty, new ObservableCollection<CbxBaseData>());
        }

        /// <summary>
        /// The default is one collection created at registration, so each instance replaces it
        /// with its own in the constructor. Assigning a new collection runs OnPropertyChanged,
        /// which rebuilds the list for it.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ChekedItemsProperty = System.Windows.DependencyProperty.Register(
            "ChekedItems", typeof(ObservableCollection<CbxBaseData>), typeof(CustomComboBox),
            new System.Windows.PropertyMetadata(new ObservableCollection<CbxBaseData>(), OnPropertyChanged));

        public CbxBaseData ChekedItem
        {
            get { return (CbxBaseData)GetValue(ChekedItemProperty); }
            set { SetValue(ChekedItemProperty, value); }
        }

        /// <summary>
        /// Every change of this value, including a change to null, goes through OnChekedItemChanged
        /// and raises SelectionChanged.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ChekedItemProperty = System.Windows.DependencyProperty.Register(
            "ChekedItem", typeof(CbxBaseData), typeof(CustomComboBox),
            new System.Windows.PropertyMetadata(null, OnChekedItemChanged));

        public System.Windows.Visibility IsCheckBoxVisial
        {
            get { return (System.Windows.Visibility)GetValue(IsCheckBoxVisialProperty); }
            set { SetValue(IsCheckBoxVisialProperty, value); }
        }

        /// <summary>
        /// CreateOtherList sets this to Visible when more unpicked items remain than its threshold;
        /// IsTextBlockVisial always gets the opposite value there.
        /// </summary>
        public static readonly System.Windows.DependencyProperty IsCheckBoxVisialProperty = System.Windows.DependencyProperty.Register(
            "IsCheckBoxVisial", typeof(System.Windows.Visibility), typeof(CustomComboBox),
            new System.Windows.PropertyMetadata(System.Windows.Visibility.Collapsed));

        public System.Windows.Visibility IsTextBlockVisial
        {
            get { return (System.Windows.Visibility)GetValue(IsTextBlockVisialProperty); }
            set { SetValue(IsTextBlockVisialProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty IsTextBlockVisialProperty = System.Windows.DependencyProperty.Register(
            "IsTextBlockVisial", typeof(System.Windows.Visibility), typeof(CustomComboBox),
            new System.Windows.PropertyMetadata(System.Windows.Visibility.Visible));

        private static void OnChekedItemChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var ch = d as CustomComboBox;
            ch.RiseEnent(e);
        }

        public bool? IsTarget
        {
            get { return (bool?)GetValue(IsTargetProperty); }
            set { SetValue(IsTargetProperty, value); }
        }
        /// <summary>
        /// True makes the control work on IsTarCheck instead of IsCheck. Null also alters the
        /// fallback pick in InitSelectItem and lowers the visibility threshold in CreateOtherList
        /// from 1 to 0.
        /// </summary>
        public static readonly System.Windows.DependencyProperty IsTargetProperty =
            DependencyProperty.Register("IsTarget", typeof(bool?), typeof(CustomComboBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// 触发SelectionChanged事件
        /// </summary>
        private void RiseEnent(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Closes the drop-down, then reports the change as a SelectionChanged event. A null
            // new value is reported as the old item removed; any other value as the new item
            // added, with nothing removed, so switching from A to B reports only B.
            IsDropDownOpen = false;
            var addItems = new List<object>();
            var moveItems = new List<object>();
            if (e.NewValue == null)
            {
                moveItems.Add(e.OldValue);
            }
            else
            {
                addItems.Add(e.NewValue);
            }
            var changedItem = new SelectionChangedEventArgs(Selector.SelectionChangedEvent, moveItems, addItems);
            RaiseEvent(changedItem);
        }

        static void OnPropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var ch = d as CustomComboBox;
            var oldItems = e.OldValue as ObservableCollection<CbxBaseData>;
            if (oldItems != null)
            {
                oldItems.CollectionChanged -= ch.ChekedItems_CollectionChanged;
                foreach (var p in oldItems)
                {
                    p.PropertyChanged -= ch.P_PropertyChanged;
                }
            }
            ch.ReBindingListBox();
        }

        private void ReBindingListBox()
        {
            // Runs the same steps as OnApplyTemplate for the newly assigned collection, then
            // measures and lays out the list a second time after the ComboBox items are rebound.
            ChekedItems.CollectionChanged += ChekedItems_CollectionChanged;
            this.Name = "adg";
            _ListBox = this.Template?.FindName("PART_ListBox", this) as System.Windows.Controls.ListBox;
            InitSelectItem();
            if (_ListBox != null)
            {
                _ListBox.ItemsSource = CreateOtherList();
                _ListBox.SelectionChanged += _ListBoxV_SelectionChanged;
                _ListBox.Measure(new Size());
                _ListBox.UpdateLayout();
            }
            CreateCheckItem();
            if (_ListBox != null)
            {
                _ListBox.Measure(new Size());
                _ListBox.UpdateLayout();
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // InitSelectItem must run before CreateOtherList, because the list is filtered on the
            // flags that InitSelectItem has just set.
            IsVisibleChanged += CustomComboBox_IsVisibleChanged;
            ChekedItems.CollectionChanged += ChekedItems_CollectionChanged;
            this.Name = "adg";
            _ListBox = this.Template.FindName("PART_ListBox", this) as System.Windows.Controls.ListBox;
            InitSelectItem();
            if (_ListBox != null)
            {
                _ListBox.ItemsSource = CreateOtherList();
                _ListBox.SelectionChanged += _ListBoxV_SelectionChanged;
                _ListBox.Measure(new Size());
                _ListBox.UpdateLayout();
            }
            CreateCheckItem();
        }

        private void InitSelectItem()
        {
            // Picks the item for this side. It first takes an item already flagged for this side.
            // Otherwise, with IsTarget null it takes the first item of any kind, and with IsTarget
            // true or false the first item flagged for neither side. Example: IsTarget true, A has
            // IsCheck, B has no flags; neither has IsTarCheck, so B is chosen and gets IsTarCheck.
            if (ChekedItems.Count > 0)
            {
                ChekedItems.ToList().ForEach(p =>
                {
                    // Removing the handler before adding it keeps a single subscription per item,
                    // however often this runs.
                    p.PropertyChanged -= P_PropertyChanged;
                    p.PropertyChanged -= P_PropertyChanged;
                    p.PropertyChanged += P_PropertyChanged;
                });
                var item = ChekedItems
                    .FirstOrDefault(p => IsTarget == true ? p.IsTarCheck : p.IsCheck);
                if (item == null)
                {
                    item = ChekedItems
                    .FirstOrDefault(p => IsTarget == null ? true : !p.IsCheck && !p.IsTarCheck);
                }

                // Every item is taken by the other side, so nothing is picked here.
                if (item == null)
                {
                    ChekedItem = null;
                    return;
                }
                if (IsTarget == true)
                {
                    item.IsTarCheck = true;
                }
                else
                {
                    item.IsCheck = true;
                }
                ChekedItem = item;

            }
            else
            {
                ChekedItem = null;
            }
        }

        private IEnumerable CreateOtherList()
        {
            var itemList = new List<CbxBaseData>();
            if (ChekedItems.Count > 0)
            {
                // The check boxes show only when more unpicked items remain than len. Example:
                // three devices, one is the source; two remain, and 2 > 1 shows them. With an
                // empty collection, the visibility values are left unchanged and an empty list is
                // returned.
                var len = IsTarget == null ? 0 : 1;
                itemList = ChekedItems
                .ToList().FindAll(p => IsTarget == true ? !p.IsTarCheck : !p.IsCheck);
                IsCheckBoxVisial = itemList.Count() > len ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                IsTextBlockVisial = itemList.Count() > len ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            }
            return itemList;
        }

        /// <summary>
        /// Reacts to flag changes on items of the shared collection. When this side's flag turns
        /// on, the item loses the other side's flag, becomes ChekedItem and the list is rebuilt.
        /// When it turns off after a click from the other side (OpreateSend holds the other side's
        /// tag), the first item free of the other flag gets this side's flag as a replacement.
        /// </summary>
        private void P_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var member = sender as CbxBaseData;
            if (member != null)
            {
                if (e.PropertyName.Equals("IsCheck") && IsTarget != true)
                {
                    if (member.IsCheck == true)
                    {
                        member.IsTarCheck = false;
                        ChekedItem = member;
                        if (_ListBox != null)
                        {
                            _ListBox.ItemsSource = CreateOtherList();
                        }
                    }
                    else
                    {
                        if (member.OpreateSend != null && member.OpreateSend.Equals("Tar"))
                        {
                            var p = ChekedItems.FirstOrDefault(q => !q.IsTarCheck);
                            if (p != null)
                            {
                                p.IsCheck = true;
                            }
                        }
                    }
                }
                else if (e.PropertyName.Equals("IsTarCheck") && IsTarget == true)
                {
                    if (member.IsTarCheck == true)
                    {
                        member.IsCheck = false;
                        ChekedItem = member;
                        if (_ListBox != null)
                        {
                            _ListBox.ItemsSource = CreateOtherList();
                        }
                    }
                    else
                    {
                        if (member.OpreateSend != null && member.OpreateSend.Equals("Sou"))
                        {
                            var p = ChekedItems.FirstOrDefault(q => q.IsCheck == false);
                            if (p != null)
                            {
                                p.IsTarCheck = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With one item and nothing selected, DisplayMemberPath is first set to another value, so
        /// that assigning ViewName is a real change of the property.
        /// </summary>
        private void CustomComboBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.Items.Count == 1 && this.SelectedItem == null)
            {
                this.DisplayMemberPath = "IsCheck";
                this.DisplayMemberPath = "ViewName";
            }
        }

        /// <summary>
        /// Nothing is done here, so the base ComboBox handling of an ItemsSource change does not
        /// run.
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
        }

        /// <summary>
        /// Items were added to or removed from the collection: pick again, rebuild the unpicked
        /// list and close the drop-down.
        /// </summary>
        private void ChekedItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (CbxBaseData p in e.OldItems)
                {
                    p.PropertyChanged -= P_PropertyChanged;
                }
            }
            InitSelectItem();
            if (_ListBox != null)
            {
                _ListBox.ItemsSource = CreateOtherList();
            }
            IsDropDownOpen = false;
        }

        private void CreateCheckItem()
        {
            // The ComboBox's own items are the whole collection, while PART_ListBox holds only the
            // unpicked ones.
            this.ItemsSource = ChekedItems;
        }

        /// <summary>
        /// Returns the value of the first string property whose name contains "serialnumber" in any
        /// case; otherwise it returns an empty string.
        /// </summary>
        private string MapDeviceName(object viewName)
        {
            var ps = viewName.GetType().GetProperties();
            foreach (var item in ps)
            {
                if (item.Name.ToLower().Contains("serialnumber") && item.PropertyType.Equals(typeof(string)))
                {
                    return item.GetValue(viewName).ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// A click flags the clicked device for this side, matched by SerialNumber, and clears that
        /// flag on every other device. Each one is tagged "Tar" or "Sou" so that P_PropertyChanged
        /// can tell which side acted. Setting the flag on the clicked device runs
        /// P_PropertyChanged, which makes it ChekedItem and rebuilds the list.
        /// </summary>
        private void _ListBoxV_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var lti = e.AddedItems[0] as CbxBaseData;
                if (IsTarget == true)
                {
                    var p = ChekedItems.FirstOrDefault(q => q.SerialNumber == lti.SerialNumber);
                    p.OpreateSend = "Tar";
                    p.IsTarCheck = true;
                    ChekedItems.ToList().FindAll(q => q.SerialNumber != lti.SerialNumber).ForEach(z =>
                    {
                        z.OpreateSend = "Tar";
                        z.IsTarCheck = false;
                    });
                }
                else
                {
                    var p = ChekedItems.FirstOrDefault(q => q.SerialNumber == lti.SerialNumber);
                    p.OpreateSend = "Sou";
                    p.IsCheck = true;
                    ChekedItems.ToList().FindAll(q => q.SerialNumber != lti.SerialNumber).ForEach(z =>
                    {
                        z.OpreateSend = "Sou";
                        z.IsCheck = false;
                    });
                }
                if (_ListBox != null)
                {
                    _ListBox.ItemsSource = CreateOtherList();
                }
            }

            // Events with no added item, such as a cleared selection, only close the drop-down.
            IsDropDownOpen = false;
        }
    }
}
