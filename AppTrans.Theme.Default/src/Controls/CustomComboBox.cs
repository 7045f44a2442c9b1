/*
 * A combo box that keeps one chosen CbxBaseData per side, source or target, chosen by IsTarget,
 * out of a shared ChekedItems collection. The control's own ItemsSource is the whole collection.
 * The template part PART_ListBox lists only the items not chosen on this side. Picks in that list,
 * flag changes on items, and collection edits all go through the same steps: InitSelectItem
 * chooses the current item and sets ChekedItem, and CreateOtherList rebuilds the list and switches
 * the check-box and text-block visibilities. Items are tied together by SerialNumber, and
 * OpreateSend records which side made the last pick.
 */
namespace AppTrans.Theme.Default.Controls
{
    using calriVio.Interactive.Models.DeviceModel;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;

    public class CustomComboBox : ComboBox
    {
        private ListBox _ListBox;

        public CustomComboBox()
        {
            // Setting the value here fires OnPropertyChanged, which unhooks the shared default
            // collection and calls ReBindingListBox before any template exists, so only the
            // collection handler and ItemsSource are set up at this point.
            SetCurrentValue(ChekedItemsProperty, new ObservableCollection<CbxBaseData>());
        }

        /// <summary>
        /// The default collection is one shared instance, so each control replaces it with its own
        /// in the constructor.
        /// </summary>
        public static readonly DependencyProperty ChekedItemsProperty = DependencyProperty.Register("ChekedItems", typeof(ObservableCollection<CbxBaseData>), typeof(CustomComboBox), new PropertyMetadata(new ObservableCollection<CbxBaseData>(), new PropertyChangedCallback(CustomComboBox.OnPropertyChanged)));
        /// <summary>
        /// Each change raises the control's SelectionChanged event through RiseEnent.
        /// </summary>
        public static readonly DependencyProperty ChekedItemProperty = DependencyProperty.Register("ChekedItem", typeof(CbxBaseData), typeof(CustomComboBox), new PropertyMetadata(null, new PropertyChangedCallback(CustomComboBox.OnChekedItemChanged)));
        /// <summary>
        /// Visibility of the multi-item view, switched by CreateOtherList.
        /// </summary>
        public static readonly DependencyProperty IsCheckBoxVisialProperty = DependencyProperty.Register("IsCheckBoxVisial", typeof(Visibility), typeof(CustomComboBox), new PropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// Opposite of IsCheckBoxVisial, also switched by CreateOtherList.
        /// </summary>
        public static readonly DependencyProperty IsTextBlockVisialProperty = DependencyProperty.Register("IsTextBlockVisial", typeof(Visibility), typeof(CustomComboBox), new PropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Chooses the side: true uses IsTarCheck and "Tar", false or null uses IsCheck and "Sou".
        /// Null also changes the fallback in InitSelectItem and the visibility threshold in
        /// CreateOtherList.
        /// </summary>
        public static readonly DependencyProperty IsTargetProperty = DependencyProperty.Register("IsTarget", typeof(bool?), typeof(CustomComboBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public ObservableCollection<CbxBaseData> ChekedItems
        {
            get { return (ObservableCollection<CbxBaseData>)GetValue(ChekedItemsProperty); }
            set { SetValue(ChekedItemsProperty, value); }
        }

        public CbxBaseData ChekedItem
        {
            get { return (CbxBaseData)GetValue(ChekedItemProperty); }
            set
            {
                SetValue(ChekedItemProperty, value);
            }
        }

        public Visibility IsCheckBoxVisial
        {
            get { return (Visibility)GetValue(IsCheckBoxVisialProperty); }
            set { SetValue(IsCheckBoxVisialProperty, value); }
        }

        public Visibility IsTextBlockVisial
        {
            get { return (Visibility)GetValue(IsTextBlockVisialProperty); }
            set { SetValue(IsTextBlockVisialProperty, value); }
        }

        private static void OnChekedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CustomComboBox myc = d as CustomComboBox;
            myc.RiseEnent(e);
        }

        public bool? IsTarget
        {
            get { return (bool?)GetValue(IsTargetProperty); }
            set { SetValue(IsTargetProperty, value); }
        }

        /// <summary>
        /// Closes the drop-down, then reports the change as a SelectionChangedEventArgs. A null new
        /// value lists the old item as removed. Any other value lists only the new item as added,
        /// and the old one is not reported as removed.
        /// </summary>
        private void RiseEnent(DependencyPropertyChangedEventArgs e)
        {
            IsDropDownOpen = false;
            var added = new List<object>();
            var removed = new List<object>();

            if (e.NewValue == null)
            {
                removed.Add(e.OldValue);
            }
            else
            {
                added.Add(e.NewValue);
            }
            this.RaiseEvent(new SelectionChangedEventArgs(SelectionChangedEvent, removed, added));
        }
        /// <summary>
        /// Runs when ChekedItems is replaced. It unhooks the collection and item handlers from the
        /// old collection so it no longer drives this control, then wires the new one.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CustomComboBox myc = d as CustomComboBox;
            var oldItems = e.OldValue as ObservableCollection<CbxBaseData>;
            if (oldItems != null)
            {
                oldItems.CollectionChanged -= myc.ChekedItems_CollectionChanged;
                foreach (var p in oldItems)
                {
                    p.PropertyChanged -= myc.P_PropertyChanged;
                }
            }
            myc.ReBindingListBox();
        }

        /// <summary>
        /// Template is null-checked because this can run from the constructor, before a template is
        /// applied. In that case _ListBox is null and only the selection and ItemsSource are
        /// updated.
        /// </summary>
        private void ReBindingListBox()
        {
            // Each call adds one more handler; OnPropertyChanged has already removed those on the
            // previous collection.
            ChekedItems.CollectionChanged += ChekedItems_CollectionChanged;
            Name = "adg";
            // FindName needs this control as the templated parent to resolve the part name.
            _ListBox = Template?.FindName("PART_ListBox", this) as ListBox;
            InitSelectItem();
            if (_ListBox != null)
            {
                _ListBox.ItemsSource = CreateOtherList();
                _ListBox.SelectionChanged += _ListBoxV_SelectionChanged;
                // Measuring with a zero size and forcing a layout pass makes the list box process
                // its new items right away instead of at the next layout pass.
                _ListBox.Measure(default(Size));
                _ListBox.UpdateLayout();
            }
            CreateCheckItem();
            if (_ListBox != null)
            {
                _ListBox.Measure(default(Size));
                _ListBox.UpdateLayout();
            }
        }


        /// <summary>
        /// Runs once the template exists, so this is the first point where PART_ListBox can be
        /// found and filled.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            IsVisibleChanged += CustomComboBox_IsVisibleChanged;
            ChekedItems.CollectionChanged += ChekedItems_CollectionChanged;
            Name = "adg";
            _ListBox = Template.FindName("PART_ListBox", this) as ListBox;
            InitSelectItem();
            if (_ListBox != null)
            {
                _ListBox.ItemsSource = CreateOtherList();
                _ListBox.SelectionChanged += _ListBoxV_SelectionChanged;
                _ListBox.Measure(default(Size));
                _ListBox.UpdateLayout();
            }
            CreateCheckItem();
        }

        /// <summary>
        /// Chooses the current item for this side. It first takes the item already flagged for this
        /// side (IsTarCheck when IsTarget is true, otherwise IsCheck). Failing that, it takes the
        /// first item when IsTarget is null, or else the first item flagged on neither side.
        /// Example: IsTarget false, items A(IsCheck false, IsTarCheck true) and B(false, false): no
        /// IsCheck item exists, so B is chosen, B.IsCheck is set true and ChekedItem becomes B. An
        /// empty collection, or no match, sets ChekedItem to null.
        /// </summary>
        private void InitSelectItem()
        {
            if (ChekedItems.Count > 0)
            {
                // Removing before adding keeps a single P_PropertyChanged subscription per item,
                // however often this runs.
                ChekedItems.ToList().ForEach(p =>
                {
                    p.PropertyChanged -= P_PropertyChanged;
                    p.PropertyChanged -= P_PropertyChanged;
                    p.PropertyChanged += P_PropertyChanged;
                });
                var item = ChekedItems.FirstOrDefault(p => (IsTarget == true ? p.IsTarCheck : p.IsCheck));
                if (item == null)
                {
                    item = ChekedItems.FirstOrDefault(p => IsTarget == null ? true : !p.IsCheck && !p.IsTarCheck);
                }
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

        /// <summary>
        /// Returns the items not chosen on this side, for PART_ListBox. The threshold is 0 when
        /// IsTarget is null and 1 otherwise. Example: IsTarget true and three items, one with
        /// IsTarCheck, gives a list of 2; 2 &gt; 1, so the check box shows and the text block
        /// hides. With two items the list is 1, so the text block shows. An empty collection
        /// returns an empty list and leaves both visibilities unchanged.
        /// </summary>
        private IEnumerable CreateOtherList()
        {
            var list = new List<CbxBaseData>();
            if (ChekedItems.Count > 0)
            {
                var number = IsTarget == null ? 0 : 1;
                list = ChekedItems.ToList().FindAll(p => IsTarget == true ? !p.IsTarCheck : !p.IsCheck);

                IsCheckBoxVisial = list.Count() > number ? Visibility.Visible : Visibility.Collapsed;
                IsTextBlockVisial = list.Count() > number ? Visibility.Collapsed : Visibility.Visible;
            }

            return list;
        }

        /// <summary>
        /// 选中种的数据发生checked变化时响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void P_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the flag that belongs to this side is handled: IsCheck when IsTarget is not
            // true, IsTarCheck when it is true. Changes to the other flag are ignored here.
            var item = sender as CbxBaseData;
            if (item != null)
            {
                if (e.PropertyName.Equals("IsCheck"))
                {
                    if (IsTarget != true)
                    {
                        // A newly checked item loses the other side's flag, so it is never flagged
                        // for both sides. It then becomes ChekedItem and leaves the "other" list.
                        if (item.IsCheck)
                        {
                            item.IsTarCheck = false;
                            ChekedItem = item;
                            if (_ListBox != null)
                            {
                                _ListBox.ItemsSource = CreateOtherList();
                            }
                        }
                        else
                        {
                            // An item unchecked during a target-side pick (OpreateSend "Tar") is
                            // replaced by the first item not flagged as target, which gets
                            // IsCheck.
                            if (item.OpreateSend != null && item.OpreateSend.Equals("Tar"))
                            {
                                var tarItem = ChekedItems.FirstOrDefault(p => !p.IsTarCheck);
                                if (tarItem != null)
                                {
                                    tarItem.IsCheck = true;
                                }
                            }
                        }
                    }
                }
                else if (e.PropertyName.Equals("IsTarCheck"))
                {
                    if (IsTarget == true)
                    {
                        if (item.IsTarCheck)
                        {
                            item.IsCheck = false;
                            ChekedItem = item;
                            if (_ListBox != null)
                            {
                                _ListBox.ItemsSource = CreateOtherList();
                            }
                        }
                        else
                        {
                            // Mirror of the source branch: after a source-side pick ("Sou"), the
                            // first item without IsCheck receives IsTarCheck.
                            if (item.OpreateSend != null && item.OpreateSend.Equals("Sou"))
                            {
                                var tarItem = ChekedItems.FirstOrDefault(p => !p.IsCheck);
                                if (tarItem != null)
                                {
                                    tarItem.IsTarCheck = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void CustomComboBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Setting a different path first makes the assignment of "ViewName" count as a
            // property change, even when the path was already "ViewName".
            if (Items.Count == 1 && SelectedItem == null)
            {
                DisplayMemberPath = "IsCheck";
                DisplayMemberPath = "ViewName";
            }
        }

        /// <summary>
        /// Overridden without calling the base implementation, so ItemsSource assignments from
        /// CreateCheckItem run no base handling here.
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
        }

        /// <summary>
        /// Removed items are unhooked here. Items still present, or newly added, are hooked again
        /// by InitSelectItem, which also chooses the current item again before the list is rebuilt.
        /// </summary>
        private void ChekedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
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

        /// <summary>
        /// The combo box itself shows the full collection, while PART_ListBox shows only the
        /// unchosen items.
        /// </summary>
        private void CreateCheckItem()
        {
            ItemsSource = ChekedItems;
        }

        /// <summary>
        /// Returns the value of the first public string property whose lower-cased name contains
        /// "serialnumber", or an empty string if there is none.
        /// </summary>
        private string MapDeviceName(object viewName)
        {
            foreach (PropertyInfo p in viewName.GetType().GetProperties())
            {
                if (p.Name.ToLower().Contains("serialnumber") && p.PropertyType.Equals(typeof(string)))
                {
                    return p.GetValue(viewName).ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// The first added item is matched back into ChekedItems by SerialNumber. That item gets
        /// this side's flag, and every other item has the flag cleared. Every item is stamped with
        /// OpreateSend so that P_PropertyChanged knows which side made the pick.
        /// </summary>
        private void _ListBoxV_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var checkedItem = e.AddedItems[0] as CbxBaseData;
                if (IsTarget == true)
                {
                    var item = ChekedItems.FirstOrDefault(p => p.SerialNumber == checkedItem.SerialNumber);
                    item.OpreateSend = "Tar";
                    item.IsTarCheck = true;
                    ChekedItems.ToList().FindAll(p => p.SerialNumber != checkedItem.SerialNumber).ForEach(p =>
                    {
                        p.OpreateSend = "Tar";
                        p.IsTarCheck = false;
                    });
                }
                else
                {
                    var item = ChekedItems.FirstOrDefault(p => p.SerialNumber == checkedItem.SerialNumber);
                    item.OpreateSend = "Sou";
                    item.IsCheck = true;
                    ChekedItems.ToList().FindAll(p => p.SerialNumber != checkedItem.SerialNumber).ForEach(p =>
                    {
                        p.OpreateSend = "Sou";
                        p.IsCheck = false;
                    });
                }
                if (_ListBox != null)
                {
                    _ListBox.ItemsSource = CreateOtherList();
                }
            }

            // The drop-down closes even when the change only removed items.
            IsDropDownOpen = false;
        }
     }


}
