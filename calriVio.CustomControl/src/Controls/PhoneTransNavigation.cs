/*
 * A templated navigation bar that holds title strings, a back button and four step check boxes. A
 * click on the back button is re-raised as this control's bubbling Back routed event. Setting Step
 * checks every box up to the current step: ConnectDevice checks step1 only, Complete checks all
 * four, and Home leaves the boxes unchanged. OnApplyTemplate looks up the parts and OnStepChange
 * writes to them directly, so the template must be applied before Step changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace calriVio.CustomControl.Controls
{
    /// <summary>
    /// Declared in process order; Home has no box, and ConnectDevice through Complete map to step1
    /// through step4.
    /// </summary>
    public enum Step
    {
        Home,
        ConnectDevice,
        SelectData,
        Transfer,
        Complete,

        /// <summary>
        /// The wizard's step numbers (PhoneTrans.Module.Base StepShellViewModel): step two selects the data, step
        /// three transfers it.
        /// </summary>
        Two = SelectData,
        Three = Transfer
    }

    public class PhoneTransNavigation : Control
    {

        private Button _buttonBack;

        /// <summary>
        /// Their IsChecked state is driven only by OnStepChange in this class; the template
        /// supplies the boxes and their look.
        /// </summary>
        private CheckBox _step1;
        private CheckBox _step2;
        private CheckBox _step3;
        private CheckBox _step4;

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof (string), typeof (PhoneTransNavigation), new PropertyMetadata(string.Empty));

        /// <summary>
        /// No default is given, so the default is Home (value 0), and the callback does not fire
        /// for it. Setting Step to its current value does not call OnStepChange either.
        /// </summary>
        public static readonly DependencyProperty StepProperty =
            DependencyProperty.Register("Step", typeof(Step), typeof(PhoneTransNavigation), new PropertyMetadata(OnStepChange));

        public static readonly DependencyProperty IsShowStepPanelProperty =
            DependencyProperty.Register("IsShowStepPanel", typeof(Boolean), typeof(PhoneTransNavigation), new PropertyMetadata(true));

        public static readonly DependencyProperty IsEnableBackProperty =
            DependencyProperty.Register("IsEnableBack", typeof(bool), typeof(PhoneTransNavigation), new PropertyMetadata(true));

        public static readonly DependencyProperty BackTitleProperty =
            DependencyProperty.Register("BackTitle", typeof(string), typeof(PhoneTransNavigation), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty HomeTitleProperty =
            DependencyProperty.Register("HomeTitle", typeof(string), typeof(PhoneTransNavigation), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty Step1TitleProperty =
            DependencyProperty.Register("Step1Title", typeof(string), typeof(PhoneTransNavigation),new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty Step2TitleProperty =
            DependencyProperty.Register("Step2Title", typeof(string), typeof(PhoneTransNavigation), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty Step3TitleProperty =
            DependencyProperty.Register("Step3Title", typeof(string), typeof(PhoneTransNavigation), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty Step4TitleProperty =
            DependencyProperty.Register("Step4Title", typeof(string), typeof(PhoneTransNavigation), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Bubbling, so a window or page that contains the bar can handle Back without referencing
        /// the inner button.
        /// </summary>
        public static readonly RoutedEvent BackEvent =
            EventManager.RegisterRoutedEvent("Back", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PhoneTransNavigation));


        static PhoneTransNavigation()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PhoneTransNavigation), new FrameworkPropertyMetadata(typeof(PhoneTransNavigation)));            
        }

        /// <summary>
        /// GetTemplateChild gives null for a missing name, and the as-cast gives null for a wrong
        /// type. btnBack must exist, because its Click is subscribed without a null check.
        /// </summary>
        public override void OnApplyTemplate()
        {
            _buttonBack = GetTemplateChild("btnBack") as Button;
            _step1 = GetTemplateChild("step1") as CheckBox;
            _step2 = GetTemplateChild("step2") as CheckBox;
            _step3 = GetTemplateChild("step3") as CheckBox;
            _step4 = GetTemplateChild("step4") as CheckBox;

            _buttonBack.Click += _buttonBack_Click;
        }

        /// <summary>
        /// Passing this as the source makes handlers see the navigation bar rather than the inner
        /// button.
        /// </summary>
        private void _buttonBack_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs eventArgs = new RoutedEventArgs(BackEvent, this);
            RaiseEvent(eventArgs);
        }

        public string Title
        {
            get { return (string) GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Step Step
        {
            get { return (Step)GetValue(StepProperty); }
            set { SetValue(StepProperty, value); }
        }

        /// <summary>
        /// Worked case: Transfer checks step1 to step3 and clears step4. Each case writes all four
        /// boxes, so moving backward, such as Complete to SelectData, clears the later ones.
        /// </summary>
        private static void OnStepChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PhoneTransNavigation p = (PhoneTransNavigation) d;

            switch ((Step)e.NewValue)
            {
                // Home writes nothing, so going from Complete to Home keeps all four boxes
                // checked.
                case Step.Home:
                    break;
                case Step.ConnectDevice:
                    p._step1.IsChecked = true;
                    p._step2.IsChecked = false;
                    p._step3.IsChecked = false;
                    p._step4.IsChecked = false;
                    break;
                case Step.SelectData:
                    p._step1.IsChecked = true;
                    p._step2.IsChecked = true;
                    p._step3.IsChecked = false;
                    p._step4.IsChecked = false;
                    break;
                case Step.Transfer:
                    p._step1.IsChecked = true;
                    p._step2.IsChecked = true;
                    p._step3.IsChecked = true;
                    p._step4.IsChecked = false;
                    break;
                case Step.Complete:
                    p._step1.IsChecked = true;
                    p._step2.IsChecked = true;
                    p._step3.IsChecked = true;
                    p._step4.IsChecked = true;
                    break;
            }

        }

        public bool IsShowStepPanel
        {
            get { return (bool)GetValue(IsShowStepPanelProperty); }
            set { SetValue(IsShowStepPanelProperty, value); }
        }

        public bool IsEnableBack
        {
            get { return (bool) GetValue(IsEnableBackProperty); }
            set { SetValue(IsEnableBackProperty, value); }
        }

        public string BackTitle
        {
            get { return (string)GetValue(BackTitleProperty); }
            set { SetValue(BackTitleProperty, value); }
        }

        public string HomeTitle
        {

            get { return (string)GetValue(HomeTitleProperty); }
            set { SetValue(HomeTitleProperty, value); }
        }

        public string Step1Title
        {
            get { return (string)GetValue(Step1TitleProperty); }
            set { SetValue(Step1TitleProperty, value); }
        }

        public string Step2Title
        {
            get { return (string)GetValue(Step2TitleProperty); }
            set { SetValue(Step2TitleProperty, value); }
        }

        public string Step3Title
        {
            get { return (string)GetValue(Step3TitleProperty); }
            set { SetValue(Step3TitleProperty, value); }
        }

        public string Step4Title
        {
            get { return (string)GetValue(Step4TitleProperty); }
            set { SetValue(Step4TitleProperty, value); }
        }

        /// <summary>
        /// A CLR wrapper over BackEvent, so XAML and code can subscribe with Back.
        /// </summary>
        public event RoutedEventHandler Back
        {
            add { AddHandler(BackEvent, value); }
            remove { RemoveHandler(BackEvent, value); }
        }
    }
}
