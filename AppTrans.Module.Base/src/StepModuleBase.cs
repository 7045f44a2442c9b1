/*
 * Abstract base for step-based view models, built on DeviceModuleBase, that drives the Back, Home
 * and Loaded commands and the visibility and enabled state of the navigation chrome. Going home or
 * jumping back publishes a RegionSwitchEvent with the right-hand transition. It then spins on the
 * calling thread until a subscriber sets IsHanlded on the message. Only after that does jumping
 * back run ToNextPageCallback and navigate the "Main" region. Derived classes supply OnLoaded,
 * HomeTitle and CurrentStep, and can use the two helpers that build localized "selected of total"
 * text.
 */
using Prism.Commands;
using AppTrans.Module.Base.Model;
using calriVio.Utilities.Extensions;
using System.Windows;
using AppTrans.Interactive.EventMessage;
using AppTrans.Theme.Default.Controls;
using AppTrans.Interactive.EventMessage.Models;

namespace AppTrans.Module.Base
{
    public abstract class StepModuleBase : DeviceModuleBase
    {
        public string Step1 { get; } = "ATP_Step_SystemApp_ContentTransfer";
        public string Step2 { get; } = "ATP_Step_SystemApp_SelectData";
        public string Step3 { get; } = "ATP_Step_SystemApp_Transfer";
        public string Step4 { get; } = "ATP_Step_SystemApp_Complete";

        private Visibility _homeVisibility;
        private Visibility _backVisibility;
        private Visibility _boderVisibility;

        private bool isBackEnable = true;
        private bool isHomeEnable = true;

        /// <summary>
        /// The commands are get-only properties, so they can only be created here; each derived
        /// view model gets them bound to its own overrides of OnBack, OnHome and OnLoaded.
        /// </summary>
        protected StepModuleBase()
        {
            BackCommand = new DelegateCommand(OnBack);
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);
            HomeCommand = new DelegateCommand(OnHome);
        }

        #region BaseCommand 令

        public DelegateCommand BackCommand { get; }

        public DelegateCommand HomeCommand { get; }
        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; }
        #endregion

        #region BaseMethod 方法

        public virtual void OnHome()
        {
            // The loop holds the caller until the event handler flags the message as handled, so
            // nothing after OnHome runs before the transition has been taken up.
            SetTransitionInfo setTransitionInfo = new SetTransitionInfo { Transition = _rightTransition };
            EventAggregator.GetEvent<RegionSwitchEvent>().Publish(setTransitionInfo);
            while (!setTransitionInfo.IsHanlded) { }
        }

        public abstract void OnLoaded(RoutedEventArgs routedEventArgs);

        /// <summary>
        /// Order matters: the transition is published and acknowledged, ToNextPageCallback runs,
        /// and only then is navigation requested; a null parameters argument uses the overload
        /// without parameters.
        /// </summary>
        public void OnSpanBack(string regionName, Prism.Regions.NavigationParameters parameters = null) {
            SetTransitionInfo setTransitionInfo = new SetTransitionInfo { Transition = _rightTransition };
            EventAggregator.GetEvent<RegionSwitchEvent>().Publish(setTransitionInfo);
            while (!setTransitionInfo.IsHanlded) { }
            ToNextPageCallback();
            if (parameters == null) {
                RegionManager.RequestNavigate("Main", regionName);
            } else {
                RegionManager.RequestNavigate("Main", regionName, parameters);
            }
        }

        /// <summary>
        /// Calls the base back handling with true and then stops device monitoring; an override
        /// that skips this method leaves monitoring running.
        /// </summary>
        public virtual void OnBack()
        {
            base.OnBack(true);
            StopMonitorDevice();
        }
        #endregion

        #region Base 属性
        public Visibility HomeVisibility
        {
            get { return _homeVisibility; }
            set
            {
                // Collapsing Home also collapses the border, but making Home visible again does
                // not show the border, so BoderVisibility must be set separately.
                if (value==Visibility.Collapsed&&value==Visibility.Collapsed)
                {
                    BoderVisibility = Visibility.Collapsed;
                }
                SetProperty(ref _homeVisibility , value);
            }
        }
        public Visibility BackVisibility
        {
            get { return _backVisibility; }
            set
            {
                // Same rule as HomeVisibility: collapsing Back collapses the border, and showing
                // Back leaves the border as it was.
                if (value == Visibility.Collapsed)
                {
                    BoderVisibility = Visibility.Collapsed;
                }
                SetProperty(ref _backVisibility , value);
            }
        }

        public Visibility BoderVisibility
        {
            get { return _boderVisibility; }
            set { SetProperty(ref _boderVisibility , value); }
        }

        public abstract string HomeTitle { get; set; }
        public abstract Step CurrentStep { get; }

        public bool IsBackEnable
        {
            get { return isBackEnable; }
            set { SetProperty(ref isBackEnable, value); }
        }

        public bool IsHomeEnable
        {
            get { return isHomeEnable; }
            set { SetProperty(ref this.isHomeEnable, value); }
        }

        #endregion

        #region Others

        /// <summary>
        /// Checks run in order, so selectedCount 1 wins over selectedCount == totalCount. (0,1)
        /// gives T_App with 1; (0,5) gives T_Apps with 5; (1,1) and (1,5) give
        /// T_UnSelectApps_Totals; (5,5) gives T_SelectApps_Totals; (3,5) gives T_SelectApps_App.
        /// </summary>
        protected string GetSelectAppCountDescription(int selectedCount, int totalCount) {
            if (selectedCount==0) {
                return totalCount==1?StringExtension.Format(GetResourceValue("T_App"), new object[] { totalCount }):StringExtension.Format(GetResourceValue("T_Apps"), new object[] { totalCount });
            }
            if (selectedCount==1) {
                return StringExtension.Format(GetResourceValue("T_UnSelectApps_Totals"), new object[] { selectedCount , totalCount });
            } else if (selectedCount==totalCount) {
                return StringExtension.Format(GetResourceValue("T_SelectApps_Totals"), new object[] { selectedCount , totalCount });
            }
            return StringExtension.Format(GetResourceValue("T_SelectApps_App"), new object[] { selectedCount , totalCount });
        }

        /// <summary>
        /// Same branching for generic items: (0,1) gives T_Item, (0,4) gives T_Items, (1,4) gives
        /// T_Select_Totals, (4,4) gives T_Selects_Totals, and (2,4) gives T_Selects_Total.
        /// </summary>
        protected string GetSelectDescription(int selectedCount, int totalCount) {
            if (selectedCount == 0) {
                return totalCount == 1 ? StringExtension.Format(GetResourceValue("T_Item"), new object[] { totalCount }) : StringExtension.Format(GetResourceValue("T_Items"), new object[] { totalCount });
            }
            if (selectedCount == 1) {
                return StringExtension.Format(GetResourceValue("T_Select_Totals"), new object[] { selectedCount, totalCount });
            } else if (selectedCount == totalCount) {
                return StringExtension.Format(GetResourceValue("T_Selects_Totals"), new object[] { selectedCount, totalCount });
            }
            return StringExtension.Format(GetResourceValue("T_Selects_Total"), new object[] { selectedCount, totalCount });
        }
        #endregion
    }
}
