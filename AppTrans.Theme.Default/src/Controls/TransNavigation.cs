/*
 * Defines a navigation bar control with a title, back and home buttons, and a four-step progress
 * strip, each exposed as dependency properties. When the template is applied, OnApplyTemplate
 * finds the named buttons and check boxes. It wires the buttons' clicks to raise this control's
 * own bubbling Back and Home routed events, and checks the step boxes up to CurrentStep.
 * Containers can listen for Back and Home on this control instead of reaching into its inner
 * buttons. The step boxes are set only in that method, so they show the CurrentStep value as it
 * was when the template was applied.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace AppTrans.Theme.Default.Controls
{
    /// <summary>
    /// 导航栏控件
    /// </summary>
    public class TransNavigation : Control
    {
        /// <summary>
        /// These are template parts looked up in OnApplyTemplate; they stay null until then.
        /// </summary>
        Button _buttonBack;

        Button _buttonHome;

        /// <summary>
        /// step1 to step4 mark progress in order, and OnApplyTemplate checks a leading run of them.
        /// </summary>
        CheckBox _step1;

        CheckBox _step2;

        CheckBox _step3;

        CheckBox _step4;




        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return (string)this.GetValue(TitleProperty); }

            set { this.SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(TransNavigation), new PropertyMetadata(string.Empty));




        /// <summary>
        /// 当前步骤
        /// </summary>
        public Step CurrentStep
        {
            get { return (Step)this.GetValue(CurrentStepProperty); }

            set { this.SetValue(CurrentStepProperty, value); }
        }

        /// <summary>
        /// Registered with no metadata, so its default is the enum's zero value. There is also no
        /// change callback to refresh the step boxes when the value changes.
        /// </summary>
        public static readonly DependencyProperty CurrentStepProperty =
            DependencyProperty.Register("CurrentStep", typeof(Step), typeof(TransNavigation));




        /// <summary>
        /// 是否显示步骤栏
        /// </summary>
        public bool IsShowStepPanel
        {
            get { return (bool)this.GetValue(IsShowStepPanelProperty); }

            set { this.SetValue(IsShowStepPanelProperty, value); }
        }

        /// <summary>
        /// IsShowStepPanel, IsEnableBack and IsEnableHome all default to true. This class never
        /// reads them; they are stored only for a style to bind.
        /// </summary>
        public static readonly DependencyProperty IsShowStepPanelProperty =
            DependencyProperty.Register("IsShowStepPanel", typeof(bool), typeof(TransNavigation), new PropertyMetadata(true));





        /// <summary>
        /// 是否允许后退
        /// </summary>
        public bool IsEnableBack
        {
            get { return (bool)this.GetValue(IsEnableBackProperty); }

            set { this.SetValue(IsEnableBackProperty, value); }
        }

        public static readonly DependencyProperty IsEnableBackProperty =
            DependencyProperty.Register("IsEnableBack", typeof(bool), typeof(TransNavigation), new PropertyMetadata(true));





        /// <summary>
        /// 是否允许首页
        /// </summary>
        public bool IsEnableHome
        {
            get { return (bool)this.GetValue(IsEnableHomeProperty); }

            set { this.SetValue(IsEnableHomeProperty, value); }
        }

        public static readonly DependencyProperty IsEnableHomeProperty =
            DependencyProperty.Register("IsEnableHome", typeof(bool), typeof(TransNavigation), new PropertyMetadata(true));





        /// <summary>
        /// 后退标题
        /// </summary>
        public string BackTitle
        {
            get { return (string)this.GetValue(BackTitleProperty); }

            set { this.SetValue(BackTitleProperty, value); }
        }

        /// <summary>
        /// The back and home titles and the four step titles all default to an empty string, not
        /// null.
        /// </summary>
        public static readonly DependencyProperty BackTitleProperty =
            DependencyProperty.Register("BackTitle", typeof(string), typeof(TransNavigation), new PropertyMetadata(string.Empty));





        /// <summary>
        /// 首页标题
        /// </summary>
        public string HomeTitle
        {
            get { return (string)this.GetValue(HomeTitleProperty); }

            set { this.SetValue(HomeTitleProperty, value); }
        }

        public static readonly DependencyProperty HomeTitleProperty =
            DependencyProperty.Register("HomeTitle", typeof(string), typeof(TransNavigation), new PropertyMetadata(string.Empty));




        /// <summary>
        /// 第一步标题
        /// </summary>
        public string Step1Title
        {
            get { return (string)this.GetValue(Step1TitleProperty); }

            set { this.SetValue(Step1TitleProperty, value); }
        }

        public static readonly DependencyProperty Step1TitleProperty =
            DependencyProperty.Register("Step1Title", typeof(string), typeof(TransNavigation), new PropertyMetadata(string.Empty));





        /// <summary>
        /// 第二步标题
        /// </summary>
        public string Step2Title
        {
            get { return (string)this.GetValue(Step2TitleProperty); }

            set { this.SetValue(Step2TitleProperty, value); }
        }

        public static readonly DependencyProperty Step2TitleProperty =
            DependencyProperty.Register("Step2Title", typeof(string), typeof(TransNavigation), new PropertyMetadata(string.Empty));


        /// <summary>
        /// 第三步标题
        /// </summary>
        public string Step3Title
        {
            get { return (string)this.GetValue(Step3TitleProperty); }

            set { this.SetValue(Step3TitleProperty, value); }
        }

        public static readonly DependencyProperty Step3TitleProperty =
            DependencyProperty.Register("Step3Title", typeof(string), typeof(TransNavigation), new PropertyMetadata(string.Empty));


        /// <summary>
        /// 第四步标题
        /// </summary>
        public string Step4Title
        {
            get { return (string)this.GetValue(Step4TitleProperty); }

            set { this.SetValue(Step4TitleProperty, value); }
        }

        public static readonly DependencyProperty Step4TitleProperty =
            DependencyProperty.Register("Step4Title", typeof(string), typeof(TransNavigation), new PropertyMetadata(string.Empty));

        /// <summary>
        /// 后退事件
        /// </summary>
        public event RoutedEventHandler Back
        {
            // The add and remove accessors store handlers in the element's routed-event table.
            // Handlers attached in XAML and handlers attached through AddHandler therefore share
            // the same list.
            add { this.AddHandler(BackEvent, value); }

            remove { this.RemoveHandler(BackEvent, value); }
        }

        /// <summary>
        /// Bubble routing lets any ancestor subscribe. The source set when the event is raised is
        /// this control, not the inner button.
        /// </summary>
        public static readonly RoutedEvent BackEvent =
            EventManager.RegisterRoutedEvent("Back", RoutingStrategy.Bubble, typeof(EventHandler), typeof(TransNavigation));




        /// <summary>
        /// 首页事件
        /// </summary>
        public event RoutedEventHandler Home
        {
            add { this.AddHandler(HomeEvent, value); }

            remove { this.RemoveHandler(HomeEvent, value); }
        }

        public static readonly RoutedEvent HomeEvent =
            EventManager.RegisterRoutedEvent("Home", RoutingStrategy.Bubble, typeof(EventHandler), typeof(TransNavigation));







        /// <summary>
        /// 静态构造
        /// </summary>
        static TransNavigation()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TransNavigation), new FrameworkPropertyMetadata(typeof(TransNavigation)));
        }


        public override void OnApplyTemplate()
        {
            // GetTemplateChild used with as yields null for a missing part or one of the wrong
            // type. The template must supply Buttons named btnHome and btnBack, or the Click
            // subscriptions below throw.
            _buttonHome = this.GetTemplateChild("btnHome") as Button;

            _buttonBack = this.GetTemplateChild("btnBack") as Button;

            // The step parts are needed only when CurrentStep matches one of the cases below. If a
            // part is missing, setting its IsChecked then throws.
            _step1 = this.GetTemplateChild("step1") as CheckBox;

            _step2 = this.GetTemplateChild("step2") as CheckBox;

            _step3 = this.GetTemplateChild("step3") as CheckBox;
            
            _step4 = this.GetTemplateChild("step4") as CheckBox;

            // This subscription is the only link between the inner buttons and the Back and Home
            // events.
            _buttonBack.Click += new RoutedEventHandler(_buttonBack_Click);

            _buttonHome.Click += new RoutedEventHandler(_buttonHome_Click);



            // The checks are cumulative: step N checks boxes 1 through N and clears the rest. For
            // example, Transfer gives true, true, true, false. A value that matches no case leaves
            // all four boxes as the template set them.
            switch (this.CurrentStep)
            {
                    //  连接设备
                case Step.ConnectDevice:
                    _step1.IsChecked = true;
                    _step2.IsChecked = false;
                    _step3.IsChecked = false;
                    _step4.IsChecked = false;
                    break;

                    //  选择数据
                case Step.SelectData:
                    _step1.IsChecked = true;
                    _step2.IsChecked = true;
                    _step3.IsChecked = false;
                    _step4.IsChecked =false;
                    break;

                    // 转移数据
                case Step.Transfer:
                    _step1.IsChecked = true;
                    _step2.IsChecked = true;
                    _step3.IsChecked = true;
                    _step4.IsChecked = false;
                    break;

                    //  完成
                case Step.Complete:
                    _step1.IsChecked = true;
                    _step2.IsChecked = true;
                    _step3.IsChecked = true;
                    _step4.IsChecked = true;
                    break;
            }
        }



        void _buttonHome_Click(object sender, RoutedEventArgs e)
        {
            // The inner Click is not marked handled, so ancestors receive both that Click and the
            // Home event, whose source is this control.
            RoutedEventArgs args = new RoutedEventArgs(TransNavigation.HomeEvent, this);

            this.RaiseEvent(args);
        }

        void _buttonBack_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as Home: the button click is turned into a Back routed event raised on
            // this control.
            RoutedEventArgs args = new RoutedEventArgs(TransNavigation.BackEvent, this);

            this.RaiseEvent(args);
        }
    }
}
