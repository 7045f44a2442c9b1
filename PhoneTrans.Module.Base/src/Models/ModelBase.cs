/*
 * Base for selectable, checkable tree nodes. IsSelected and IsChecked each raise a changing event
 * before the new value is stored and a changed event after it. Each event passes the node plus two
 * flags saying whether the change should spread to children and to the parent. Setting a property
 * directly fires both events with both flags true. SetSelected and SetChecked instead apply a
 * value with events off by default, or on with chosen spread flags, and then restore the defaults.
 */
using Prism.Mvvm;
using System;

namespace PhoneTrans.Module.Base.Models
{
    /// <summary>
    /// 树类型模型基类
    /// </summary>
    public abstract class ModelBase : BindableBase
    {
        private bool isSelected;

        private bool _isNewAdd = false;
        /// <summary>
        /// 是否是新增的
        /// </summary>
        public bool IsNewAdd
        {
            get => _isNewAdd;
            set => SetProperty(ref _isNewAdd, value);
        }

        /// <summary>
        /// While false, both property setters still store the value but raise no events.
        /// </summary>
        protected bool IsCanActivatingEvent { get; set; } = true;

        /// <summary>
        /// IsSelected是否变化
        /// </summary>
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (value == isSelected)//属性值未改变时不重复触发事件
                    return;
                if (IsCanActivatingEvent)
                {
                    SelectionChangingEvent?.Invoke(GetArg());
                }
                SetProperty(ref isSelected, value);
                if (IsCanActivatingEvent)
                {
                    SelectionChangedEvent?.Invoke(GetArg());
                }
            }
        }

        private bool _isChangeChild = true;

        private bool _isChangeParent = true;

        /// <summary>
        /// Nullable so a node can hold a third, mixed state; moving from false to null counts as a
        /// change and raises the events.
        /// </summary>
        private bool? isChecked = false;

        public bool? IsChecked
        {
            get => isChecked;
            set
            {
                if (value == isChecked)
                    return;
                if (IsCanActivatingEvent)
                {
                    CheckChangingEvent?.Invoke(GetArg());
                }
                SetProperty(ref isChecked, value);
                if (IsCanActivatingEvent)
                {
                    CheckChangedEvent?.Invoke(GetArg());
                }
            }
        }

        public ModelBase()
        {

        }

        public virtual void OnLanguageChanged()
        {

        }

        private SelectionChagedArg GetArg()
        {
            return new SelectionChagedArg
            {
                Data = this,
                IsChangeChild = _isChangeChild,
                IsChangeParent = _isChangeParent
            };
        }

        /// <summary>
        /// Example: SetSelected(true) selects silently, while SetSelected(true, true, true, false)
        /// raises both events with IsChangeChild true and IsChangeParent false. The defaults are
        /// back afterwards whatever was passed.
        /// </summary>
        public void SetSelected(bool isSelected, bool isPublishEvent = false, bool isChangeChild = false, bool isChangeParent = false)
        {
            IsCanActivatingEvent = isPublishEvent;
            _isChangeChild = isChangeChild;
            _isChangeParent = isChangeParent;
            IsSelected = isSelected;
            IsCanActivatingEvent = true;
            _isChangeChild = true;
            _isChangeParent = true;
        }

        public void SetChecked(bool? isChecked, bool isPublishEvent = false, bool isChangeChild = false, bool isChangeParent = false)
        {
            IsCanActivatingEvent = isPublishEvent;
            _isChangeParent = isChangeParent;
            _isChangeChild = isChangeChild;
            IsChecked = isChecked;
            IsCanActivatingEvent = true;
            _isChangeChild = true;
            _isChangeParent = true;
        }

        public event Action<SelectionChagedArg> SelectionChangingEvent;

        public event Action<SelectionChagedArg> SelectionChangedEvent;

        public event Action<SelectionChagedArg> CheckChangingEvent;

        public event Action<SelectionChagedArg> CheckChangedEvent;
    }

    public class SelectionChagedArg
    {
        public ModelBase Data { get; set; }

        public bool IsHandled { get; set; } = false;

        public bool IsChangeChild { get; set; }

        public bool IsChangeParent { get; set; }
    }
}
