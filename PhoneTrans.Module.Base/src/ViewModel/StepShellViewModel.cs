/*
 * Serves as the shared base for a four-step wizard screen. It holds the current step, the step
 * captions, the back-button and step-panel visibility, and the name of the slide animation the
 * view should play. Setting Step to Two or Three publishes true on
 * ModuleNotOptionalStatePubSubEvent, and any other step publishes false, before the new value is
 * stored. Derived classes supply the captions, the region name, and the handlers for the view's
 * Loaded event and for device connect messages.
 */
using calriVio.Analysis.GoogleTracing;
using calriVio.CustomControl.Controls;
using calriVio.MsgModel;
using Prism.Commands;
using Prism.Events;
using System;

namespace PhoneTrans.Module.Base.ViewModel
{
    public abstract class StepShellViewModel:ViewModelBase
    {
        protected static string _leftTransition = "LeftTransition";
        protected static string _rightTransition = "RightTransition";
        /// <summary>
        /// Starts as the left transition. OnBack switches it to the right one, and
        /// TransitionCompletedCommand always puts it back to left, so a backward slide only lasts
        /// until its animation ends.
        /// </summary>
        private string _transition = _leftTransition;
        private Step _step;
        private bool _isEnableBack = true;

        public string Transition
        {
            get { return _transition; }
            set { SetProperty(ref _transition, value); }
        }

        /// <summary>
        /// 当前步骤
        /// </summary>
        public Step Step
        {
            get { return _step; }
            set 
            {
                // The publish runs on every set, even when the step is unchanged, because it comes
                // before SetProperty compares the old and new values.
                if (value==Step.Two || value==Step.Three)
                {
                    EventAggregator.GetEvent<ModuleNotOptionalStatePubSubEvent>().Publish(true);
                }
                else
                {
                    EventAggregator.GetEvent<ModuleNotOptionalStatePubSubEvent>().Publish(false);
                }
                
                SetProperty(ref _step, value); }
        }

        private string _homeTitle;
        /// <summary>
        /// home页面标题设置
        /// </summary>
        public string HomeTitle
        {
            get { return _homeTitle; }
            set { SetProperty(ref _homeTitle, value); }
        }

        /// <summary>
        /// 是否启用back按钮
        /// </summary>
        public bool IsEnableBack
        {
            get { return _isEnableBack; }
            set { SetProperty(ref _isEnableBack, value); }
        }

        private bool isShowStepPanel = true;
        /// <summary>
        /// 是否隐藏步骤界面  默认显示
        /// </summary>
        public bool IsShowStepPanel
        {
            get { return isShowStepPanel; }
            set { SetProperty(ref isShowStepPanel, value); }
        }

        private int panelHeight = 80;
        /// <summary>
        /// 顶部步骤panel高度
        /// </summary>
        public int PanelHeight
        {
            get { return panelHeight; }
            set { SetProperty(ref panelHeight, value); }
        }

        public abstract string Step1 { get; set; }

        public abstract string Step2 { get; set; }

        public abstract string Step3 { get; set; }

        public abstract string Step4 { get; set; }

        public StepShellViewModel()
        {
            BackCommand = new DelegateCommand(OnBack);
            LoadedCommand = new DelegateCommand(OnStepLoaded);
            TransitionCompletedCommand = new DelegateCommand(() => Transition = _leftTransition);
            // Every derived wizard receives device connect messages from construction onward.
            // ThreadOption.UIThread delivers them on the UI thread, so handlers can update bound
            // properties directly.
            EventAggregator.GetEvent<PubSubEvent<DeviceConnectMsg>>().Subscribe(DeviceConnectMsg,ThreadOption.UIThread);
        }

        /// <summary>
        /// Only the animation name is set here; moving to another step is left to overrides.
        /// </summary>
        protected virtual void OnBack()
        {
            Transition = _rightTransition;
        }

        protected abstract void DeviceConnectMsg(DeviceConnectMsg deviceMsg);

        protected abstract void OnStepLoaded();

        public DelegateCommand BackCommand { get; }

        public DelegateCommand LoadedCommand { get; }

        public DelegateCommand TransitionCompletedCommand { get; }

        public abstract string StepRegionName { get; }
    }
}
