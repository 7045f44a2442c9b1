/*
 * Drives a guide window that walks the user through enabling USB debugging, one brand at a time.
 * When the view raises its Loaded command, OnLoaded grabs the view and its named elements and
 * selects the default brand; nearly every other member needs those references, so it must run
 * first. Setting UsbDebugBrandType loads that brand's six step images and texts, keeps the tip
 * panel on its current page, and slides a highlight rectangle under the brand's radio button. The
 * slider command animates the panel between two pages, and isMoving together with
 * Animation_Completed keeps the page flags in step with the panel.
 */
using calriVio.Core.Android.ConnectGuide.Enums;
using calriVio.Core.Android.ConnectGuide.Views;
using calriVio.Utilities;
using PTApplication = calriVio.Utilities.PTApplication;
using calriVio.Utilities.WPF;
using ResourcesContorler = calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.WPF.ViewModelVBase;
using calriVio.Utilities.TWeb;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using PhoneTrans.Enums;

namespace calriVio.Core.Android.ConnectGuide.ViewModels
{
    public class OpenUsbDebugViewModel : PopupWindowViewModelBase
    {
        /// <summary>
        /// Exactly one of the two guide flags is true. The constructor picks which one from the
        /// current language.
        /// </summary>
        private bool _showOpenDebugGuide1;

        public bool ShowOpenDebugGuide1
        {
            get { return _showOpenDebugGuide1; }
            set { SetProperty(ref _showOpenDebugGuide1, value); }
        }
        private bool _showOpenDebugGuide2;

        public bool ShowOpenDebugGuide2
        {
            get { return _showOpenDebugGuide2; }
            set { SetProperty(ref _showOpenDebugGuide2, value); }
        }
        /// <summary>
        /// View and element references resolved by OnLoaded. They stay null until the view has
        /// loaded.
        /// </summary>
        OpenUsbDebugView _openUsbDebugView;
        /// <summary>
        /// Rectangle animated horizontally under whichever brand button is hovered or selected.
        /// </summary>
        Rectangle SelectFlag;
        /// <summary>
        /// Coordinate space for button positions. The flag's left margin is measured from this
        /// panel's origin.
        /// </summary>
        FrameworkElement DeviceTypePanel;
        /// <summary>
        /// Radio button of the selected brand. MouseLeave returns the flag here after hovering
        /// elsewhere.
        /// </summary>
        RadioButton selectRadioButton;
        /// <summary>
        /// True from the start of a slide until Animation_Completed runs. OnSilder ignores clicks
        /// while it is set.
        /// </summary>
        bool isMoving;
        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; private set; }
        public DelegateCommand SilderBtnCommand { get; private set; }
        public DelegateCommand OtherBrandCommand { get; private set; }
        public DelegateCommand IKnowButtonCommand { get; private set; }
        
        public DelegateCommand OpenDebugGuideCommand { get; private set; }
        public OpenUsbDebugViewModel()
        {
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);
            SilderBtnCommand = new DelegateCommand(OnSilder);
            OtherBrandCommand = new DelegateCommand(OnOtherBrand);
            IKnowButtonCommand = new DelegateCommand(OnIKnow);
            OpenDebugGuideCommand = new DelegateCommand(OpenDebugGuide);
            // The first guide is shown only when CurrentLang is non-null and its text is exactly
            // "ja". A null language falls to the else branch.
            if (PTApplication.SoftwareInfo.CurrentLang!=null&& PTApplication.SoftwareInfo.CurrentLang.ToString()== "ja")
            {
                ShowOpenDebugGuide1 = true;
                ShowOpenDebugGuide2 = false;
            }
            else
            {
                ShowOpenDebugGuide1 = false;
                ShowOpenDebugGuide2 = true;
            }
        }

        private void OpenDebugGuide()
        {
            // The address comes from the resource key "URL_USB", not a literal.
            WebTool.OpenWebPage(GetResourceValue("URL_USB"));
        }

        /// <summary>
        /// Slides the flag back under the selected brand's button after the pointer leaves a
        /// hovered button, with the pressed brush that marks the selection.
        /// </summary>
        public void MouseLeave(object sender)
        {
            // Null until OnLoaded has set a brand.
            if (selectRadioButton == null)
                return;
            this.SelectFlag.Fill = ResourcesContorler.ResourceManager.GetBrushValue("DebugWindowFlagBrushPressed");
            var leftPoint = selectRadioButton.TranslatePoint(new Point(0, 0), DeviceTypePanel);
            // Margin reads the animated value, so no new animation starts when the flag already
            // sits under the selected button.
            if (leftPoint.X != this.SelectFlag.Margin.Left)
            {
                var margin = new Thickness(leftPoint.X, this.SelectFlag.Margin.Top, 0, 0);
                MoveSelectFlag(margin);
            }
        }

        /// <summary>
        /// Moves the flag under whatever the pointer entered and switches it to the hover brush.
        /// </summary>
        public void MouseEnter(object sender)
        {
            this.SelectFlag.Fill = ResourcesContorler.ResourceManager.GetBrushValue("DebugWindowFlagBrushHover");
            var leftPoint = new Point(0, 0);
            // A sender that is neither a RadioButton nor a Button keeps leftPoint at (0,0), which
            // moves the flag to the panel's left edge.
            if (sender is RadioButton)
            {
                leftPoint = (sender as RadioButton).TranslatePoint(new Point(0, 0), DeviceTypePanel);
            }
            else if (sender is Button)
            {
                leftPoint = (sender as Button).TranslatePoint(new Point(0, 0), DeviceTypePanel);
            }
            // Only Left changes. Top is kept from the current margin, and Right and Bottom are set
            // to 0.
            var margin = new Thickness(leftPoint.X, this.SelectFlag.Margin.Top, 0, 0);
            MoveSelectFlag(margin);
        }


        private void OnIKnow()
        {
            // Closes the window with false as the dialog result.
            this.CloseDialog(false);
        }
        private void OnSilder()
        {
            // Drops repeat clicks during a slide. Without this guard a second click would read the
            // stale IsFirstPage and aim at the same target again.
            if (isMoving)
                return;
            isMoving = true;
            // The 0.3 second duration is what makes this a visible slide rather than the instant
            // snap the brand setter uses.
            MovePanel(0.3);
        }
        /// <summary>
        /// Points the flag at the Other button and opens a FAQ page in the browser. The selected
        /// brand does not change, so the next MouseLeave brings the flag back to the selected
        /// brand's button.
        /// </summary>
        private void OnOtherBrand()
        {
            var buttonName = "OtherButton";

            var otherBtn = (FrameworkElement)_openUsbDebugView.FindName(buttonName);
            var leftPoint = new Point(0, 0);

            leftPoint = otherBtn.TranslatePoint(new Point(0, 0), DeviceTypePanel);

            var margin = new Thickness(leftPoint.X, this.SelectFlag.Margin.Top, 0, 0);
            MoveSelectFlag(margin);

            WebTool.OpenWebPage("https://support.example/faq/device-connection-faqs.htm");
        }

        private void OnLoaded(RoutedEventArgs obj)
        {
            // OriginalSource must be the OpenUsbDebugView itself. Any other element fails the
            // cast.
            _openUsbDebugView = (OpenUsbDebugView)obj.OriginalSource;
            SelectFlag = (Rectangle)_openUsbDebugView.FindName("SelectFlag");
            DeviceTypePanel = (FrameworkElement)_openUsbDebugView.FindName("DeviceTypePanel");
            // IsFirstPage is set before the brand so that the brand setter's MovePanel(0, true)
            // snaps the panel to margin 0. The element lookups above must also come first, so the
            // setter can move the flag.
            IsFirstPage = true;
            UsbDebugBrandType = UsbDebugBrandType.SAMSUNG;
        }
        UsbDebugBrandType usbDebugBrandType;
        /// <summary>
        /// Setting a brand loads its six images and tips, then snaps the panel and moves the flag.
        /// The setter calls FindName on the view, so it must not run before OnLoaded.
        /// </summary>
        public UsbDebugBrandType UsbDebugBrandType
        {
            get { return usbDebugBrandType; }
            set
            {
                switch (value)
                {
                    case UsbDebugBrandType.SAMSUNG:
                        selectRadioButton = (RadioButton)_openUsbDebugView.FindName("SamsungRadioButton");
                        ImageKeyStep1 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowSanXingStep1");
                        ImageKeyStep2 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowSanXingStep2");
                        ImageKeyStep3 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowSanXingStep3");
                        ImageKeyStep4 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowSanXingStep4");
                        ImageKeyStep5 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowSanXingStep5");
                        ImageKeyStep6 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowSanXingStep6");
                        TextKeyStep1 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsSanXing1");
                        TextKeyStep2 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsSanXing2");
                        TextKeyStep3 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsSanXing3");
                        TextKeyStep4 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsSanXing4");
                        TextKeyStep5 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsSanXing5");
                        TextKeyStep6 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsSanXing6");
                        break;
                    case UsbDebugBrandType.SONY:
                        selectRadioButton = (RadioButton)_openUsbDebugView.FindName("SonyRadioButton");
                        ImageKeyStep1 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowSonyStep1");
                        ImageKeyStep2 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowSonyStep2");
                        ImageKeyStep3 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowSonyStep3");
                        ImageKeyStep4 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowSonyStep4");
                        ImageKeyStep5 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowSonyStep5");
                        ImageKeyStep6 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowSonyStep6");
                        TextKeyStep1 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsSony1");
                        TextKeyStep2 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsSony2");
                        TextKeyStep3 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsSony3");
                        TextKeyStep4 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsSony4");
                        TextKeyStep5 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsSony5");
                        TextKeyStep6 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsSony6");
                        break;
                    case UsbDebugBrandType.HUAWEI:
                        selectRadioButton = (RadioButton)_openUsbDebugView.FindName("HuaweiRadioButton");
                        ImageKeyStep1 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowHuaWeiStep1");
                        ImageKeyStep2 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowHuaWeiStep2");
                        ImageKeyStep3 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowHuaWeiStep3");
                        ImageKeyStep4 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowHuaWeiStep4");
                        ImageKeyStep5 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowHuaWeiStep5");
                        ImageKeyStep6 = ResourcesContorler.ResourceManager.GetImageSourceValue("DebugWindowHuaWeiStep6");
                        TextKeyStep1 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsHuaWei1");
                        TextKeyStep2 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsHuaWei2");
                        TextKeyStep3 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsHuaWei3");
                        TextKeyStep4 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsHuaWei4");
                        TextKeyStep5 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsHuaWei5");
                        TextKeyStep6 = ResourcesContorler.ResourceManager.GetResourceValue("DebugWindwoTipsHuaWei6");
                        break;
                    // Any other enum value keeps the previous brand's images, texts and selected
                    // button, but the value is still stored and the panel and flag are still
                    // refreshed.
                    default:
                        break;
                }

                SetProperty(ref usbDebugBrandType, value);
                // With isSet true and a zero duration, the panel jumps to the page it is already
                // on. Changing brand therefore never changes the page.
                MovePanel(0, true);

                // Guards against the flag lookup having failed. The pressed brush marks the chosen
                // brand, while hover uses a different brush.
                if (SelectFlag != null)
                {
                    this.SelectFlag.Fill = ResourcesContorler.ResourceManager.GetBrushValue("DebugWindowFlagBrushPressed");

                    var leftPoint = new Point(0, 0);

                    leftPoint = selectRadioButton.TranslatePoint(new Point(0, 0), DeviceTypePanel);

                    var margin = new Thickness(leftPoint.X, this.SelectFlag.Margin.Top, 0, 0);


                    MoveSelectFlag(margin);
                }
            }
        }

        /// <summary>
        /// With HoldEnd the flag stays at the target margin after 0.3 seconds. Calling
        /// BeginAnimation again replaces a running animation, starting from the flag's current
        /// animated position.
        /// </summary>
        void MoveSelectFlag(Thickness moveTo)
        {
            ThicknessAnimation thicknessAnimation =
                new ThicknessAnimation(moveTo, TimeSpan.FromSeconds(0.3));
            thicknessAnimation.FillBehavior = FillBehavior.HoldEnd;
            this.SelectFlag.BeginAnimation(FrameworkElement.MarginProperty, thicknessAnimation);
        }

        /// <summary>
        /// A normal call aims at the other page; with isSet true it aims at the current page. For
        /// example, on the first page OnSilder targets a left margin of -720, and the brand setter
        /// targets 0.
        /// </summary>
        void MovePanel(double time, bool isSet = false)
        {
            var panelName = "PanelOpenDebugTips";
            var PanelOpenDebugTips = (FrameworkElement)_openUsbDebugView.FindName(panelName);
            ThicknessAnimation thicknessAnimation =
                new ThicknessAnimation();
            if (IsFirstPage)
            {
                thicknessAnimation.To = isSet ? new Thickness(0, 0, 0, 0) : new Thickness(-720, 0, 0, 0);
            }
            else
            {
                thicknessAnimation.To = isSet ? new Thickness(-720, 0, 0, 0) : new Thickness(0, 0, 0, 0);
            }
            // HoldEnd keeps the panel at the target margin. Animation_Completed relies on this
            // when it reads the margin.
            thicknessAnimation.FillBehavior = FillBehavior.HoldEnd;
            thicknessAnimation.Duration = TimeSpan.FromSeconds(time);
            // Each call subscribes on a new animation object, so handlers do not pile up on one
            // instance. Zero-duration snaps also reach Animation_Completed.
            thicknessAnimation.Completed += Animation_Completed;
            PanelOpenDebugTips.BeginAnimation(FrameworkElement.MarginProperty, thicknessAnimation);

        }

        /// <summary>
        /// Derives the page from where the panel actually ended up instead of toggling a flag. A
        /// left margin of 0 gives the first page; -720 gives the second. Clearing isMoving
        /// re-enables the slider.
        /// </summary>
        private void Animation_Completed(object sender, EventArgs e)
        {
            var panelName = "PanelOpenDebugTips";
            var PanelOpenDebugTips = (FrameworkElement)_openUsbDebugView.FindName(panelName);
            IsFirstPage = PanelOpenDebugTips.Margin.Left >= 0;
            this.isMoving = false;
        }
        bool isFirstPage;

        /// <summary>
        /// Only two pages exist, so every other navigation flag is derived here. The first page
        /// enables only the right button; the second page enables only the left button.
        /// </summary>
        public bool IsFirstPage
        {
            get { return isFirstPage; }
            set
            {
                SetProperty(ref isFirstPage, value);
                IsLastPage = !value;

                IsLeftButtonEnable = !value;
                IsRightButtonEnable = value;
            }
        }
        bool isLastPage;

        public bool IsLastPage
        {
            get { return isLastPage; }
            set { SetProperty(ref isLastPage, value); }
        }

        bool _isLeftButtonEnable;

        public bool IsLeftButtonEnable
        {
            get { return _isLeftButtonEnable; }
            set { SetProperty(ref _isLeftButtonEnable, value); }
        }

        /// <summary>
        /// Starts as true to match the first page before OnLoaded sets IsFirstPage.
        /// </summary>
        bool _isRightButtonEnable = true;

        public bool IsRightButtonEnable
        {
            get { return _isRightButtonEnable; }
            set { SetProperty(ref _isRightButtonEnable, value); }
        }
        /// <summary>
        /// The six ImageKeyStep properties hold ready image sources, not keys. The brand setter
        /// fills them from resource names.
        /// </summary>
        ImageSource imageKeyStep1;

        public ImageSource ImageKeyStep1
        {
            get { return imageKeyStep1; }
            set { SetProperty(ref imageKeyStep1, value); }
        }

        ImageSource imageKeyStep2;

        public ImageSource ImageKeyStep2
        {
            get { return imageKeyStep2; }
            set { SetProperty(ref imageKeyStep2, value); }
        }

        ImageSource imageKeyStep3;

        public ImageSource ImageKeyStep3
        {
            get { return imageKeyStep3; }
            set { SetProperty(ref imageKeyStep3, value); }
        }

        ImageSource imageKeyStep4;

        public ImageSource ImageKeyStep4
        {
            get { return imageKeyStep4; }
            set { SetProperty(ref imageKeyStep4, value); }
        }

        ImageSource imageKeyStep5;

        public ImageSource ImageKeyStep5
        {
            get { return imageKeyStep5; }
            set { SetProperty(ref imageKeyStep5, value); }
        }

        ImageSource imageKeyStep6;

        public ImageSource ImageKeyStep6
        {
            get { return imageKeyStep6; }
            set { SetProperty(ref imageKeyStep6, value); }
        }


        /// <summary>
        /// The six TextKeyStep properties hold the resolved tip strings for the selected brand,
        /// loaded together with the images.
        /// </summary>
        string textKeyStep1;

        public string TextKeyStep1
        {
            get { return textKeyStep1; }
            set { SetProperty(ref textKeyStep1, value); }
        }


        string textKeyStep2;

        public string TextKeyStep2
        {
            get { return textKeyStep2; }
            set { SetProperty(ref textKeyStep2, value); }
        }


        string textKeyStep3;

        public string TextKeyStep3
        {
            get { return textKeyStep3; }
            set { SetProperty(ref textKeyStep3, value); }
        }

        string textKeyStep4;

        public string TextKeyStep4
        {
            get { return textKeyStep4; }
            set { SetProperty(ref textKeyStep4, value); }
        }

        string textKeyStep5;

        public string TextKeyStep5
        {
            get { return textKeyStep5; }
            set { SetProperty(ref textKeyStep5, value); }
        }

        string textKeyStep6;

        public string TextKeyStep6
        {
            get { return textKeyStep6; }
            set { SetProperty(ref textKeyStep6, value); }
        }

    }
}
