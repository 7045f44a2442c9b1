/*
 * Backs a popup that guides the user through turning on USB debugging, for a chosen phone brand.
 * OnLoaded must run first: it caches the view and its named elements, which the brand setter, the
 * sliding step panel and the selection marker all use through FindName. Setting UsbDebugBrandType
 * loads six step images and six step texts, snaps the step panel to its current page, and animates
 * a marker rectangle under the selected brand button. Hover moves the marker to the control under
 * the mouse, and leaving returns it to the selected brand. The slider command moves the panel
 * between two pages 720 units apart, and its completion handler sets the page flags again from the
 * panel's final margin.
 */
using AppTrans.Shell.Views.AndroidGuide;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF;
using ResourcesContorler = calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.WPF.UI;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace AppTrans.Shell.ViewModels.AndroidGuide
{
    public class OpenUsbDebugViewModel : PopupWindowViewModelBase
    {
        /// <summary>
        /// Only one of these two flags is true. They are chosen once in the constructor from the
        /// current language.
        /// </summary>
        private bool _showOpenDebugGuide1;
        private bool _showOpenDebugGuide2;

        public bool ShowOpenDebugGuide1
        {
            get => _showOpenDebugGuide1;
            set
            {
                SetProperty<bool>(ref _showOpenDebugGuide1, value, nameof(ShowOpenDebugGuide1));
            }
        }
        public bool ShowOpenDebugGuide2
        {
            get => _showOpenDebugGuide2;
            set
            {
                SetProperty<bool>(ref _showOpenDebugGuide2, value, nameof(ShowOpenDebugGuide2));
            }
        }
        /// <summary>
        /// The argument's OriginalSource must be the OpenUsbDebugView itself, because OnLoaded
        /// casts it to that type and takes its named elements from it.
        /// </summary>
        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; }
        public DelegateCommand SilderBtnCommand { get; }

        public DelegateCommand OtherBrandCommand { get; }
        public DelegateCommand IKnowButtonCommand { get; }
        public DelegateCommand OpenDebugGuideCommand { get; }

        /// <summary>
        /// These view references are null until OnLoaded runs. Anything that uses FindName or
        /// SelectFlag before then would fail.
        /// </summary>
        private OpenUsbDebugView _openUsbDebugView;
        private Rectangle SelectFlag;
        private FrameworkElement DeviceTypePanel;
        private RadioButton selectRadioButton;

        /// <summary>
        /// Set while a slide animation is running, so repeated slider clicks are ignored until
        /// Animation_Completed clears it.
        /// </summary>
        private bool isMoving;

        private UsbDebugBrandType usbDebugBrandType;

        private bool isFirstPage;
        private bool isLastPage;
        private bool _isLeftButtonEnable;

        /// <summary>
        /// Starts true so that the right button is usable on the first page before IsFirstPage is
        /// first set.
        /// </summary>
        private bool _isRightButtonEnable = true;
       
        /// <summary>
        /// Each brand supplies six step images and six step texts, which the UsbDebugBrandType
        /// setter replaces all at once.
        /// </summary>
        private ImageSource imageKeyStep1;
        private ImageSource imageKeyStep2;
        private ImageSource imageKeyStep3;
        private ImageSource imageKeyStep4;
        private ImageSource imageKeyStep5;
        private ImageSource imageKeyStep6;

        private string textKeyStep1;
        private string textKeyStep2;
        private string textKeyStep3;
        private string textKeyStep4;
        private string textKeyStep5;
        private string textKeyStep6;


        private FrameworkElement _USBTitle;

        public OpenUsbDebugViewModel()
        {
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);
            SilderBtnCommand = new DelegateCommand(OnSilder);

            OtherBrandCommand = new DelegateCommand(OnOtherBrand);
            IKnowButtonCommand = new DelegateCommand(OnIKnow);
            OpenDebugGuideCommand = new DelegateCommand(OpenDebugGuide);


            // The first guide flag is shown only when the current language is "ja". A null
            // language or any other code shows the second one.
            if (SoftwareInfo.CurrentLang != null && SoftwareInfo.CurrentLang.ToString() == "ja")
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
            WebTool.OpenWebPage(GetResourceValue("URL_USB"));
        }


        /// <summary>
        /// Restores the marker after a hover: the pressed brush is applied again and the marker
        /// slides back under the selected brand button. It only animates when the marker's left
        /// margin differs from that button's X position.
        /// </summary>
        public void MouseLeave(object sender)
        {
            if (selectRadioButton != null)
            {
                SelectFlag.Fill = ResourcesContorler.ResourceManager.GetBrushValue("DebugWindowFlagBrushPressed");
                Point selectFlag = selectRadioButton.TranslatePoint(new Point(0, 0), DeviceTypePanel);
                if (selectFlag.X != SelectFlag.Margin.Left)
                {
                    Thickness selectMargin = new Thickness(selectFlag.X, SelectFlag.Margin.Top, 0, 0);
                    MoveSelectFlag(selectMargin);
                }
            }
        }

        /// <summary>
        /// The marker's left margin is set to the hovered control's X position relative to
        /// DeviceTypePanel. A sender that is neither a RadioButton nor a Button leaves the point at
        /// (0,0), which sends the marker to the panel's left edge.
        /// </summary>
        public void MouseEnter(object sender)
        {
            SelectFlag.Fill = ResourcesContorler.ResourceManager.GetBrushValue("DebugWindowFlagBrushHover");

            Point selectFlag = new Point(0, 0);
            if (sender is RadioButton)
            {
                selectFlag = (sender as RadioButton).TranslatePoint(new Point(0, 0), DeviceTypePanel);
            }
            else if (sender is Button)
            {
                selectFlag = (sender as Button).TranslatePoint(new Point(0, 0), DeviceTypePanel);
            }

            // Only the left margin changes. The marker's top is kept, so it slides horizontally
            // only.
            Thickness selectMargin = new Thickness(selectFlag.X, SelectFlag.Margin.Top, 0, 0);
            MoveSelectFlag(selectMargin);
        }

        private void OnIKnow()
        {
            CloseDialog(false);
        }

        /// <summary>
        /// The guard keeps a second click from starting a competing animation before the first one
        /// has finished and updated IsFirstPage.
        /// </summary>
        private void OnSilder()
        {
            if (isMoving)
            {
                return;
            }

            isMoving = true;

            MovePanel(0.3);
        }

        /// <summary>
        /// Moves the marker under the "OtherButton" element and opens the link stored under the
        /// named resource key. The selected brand stays the same, so the next MouseLeave brings the
        /// marker back to that brand.
        /// </summary>
        private void OnOtherBrand()
        {
            Point selectFlag = ((FrameworkElement)_openUsbDebugView.FindName("OtherButton")).TranslatePoint(new Point(0, 0), DeviceTypePanel);

            Thickness selectMargin = new Thickness(selectFlag.X, SelectFlag.Margin.Top, 0, 0);
            MoveSelectFlag(selectMargin);
            WebTool.OpenWebPage(GetResourceValue("Connect_Debug_Guide_Other_Link_Value"));
        }

        /// <summary>
        /// Caches the view and its named parts, then selects the first page and the default brand.
        /// Those property setters depend on the cached view, so the caching has to come first.
        /// </summary>
        private void OnLoaded(RoutedEventArgs obj)
        {
            _openUsbDebugView = (OpenUsbDebugView)obj.OriginalSource;

            SelectFlag = (Rectangle)_openUsbDebugView.FindName("SelectFlag");
            DeviceTypePanel = (FrameworkElement) _openUsbDebugView.FindName("DeviceTypePanel");

            // IsFirstPage is set before the brand, because the brand setter calls MovePanel, which
            // reads IsFirstPage to choose where the panel should be.
            IsFirstPage = true;
            UsbDebugBrandType = UsbDebugBrandType.SAMSUNG;

            Brush foreColor = GetResourceObject("Brush_Foreground_Explian") as Brush;
            // The title is a text block with a clickable part. Clicking that part opens the link
            // stored under the Connect_Debug_Guide_Link_Value resource key.
            USBTitle = UITool.CreateClickTextBlock(GetResourceValue("OpenDebugging_top"), foreColor, GetResourceValue("OpenDebugging_top1"), GetResourceValue("OpenDebugging_top1"), 
                                new DelegateCommand(
                () =>
                {
                    WebTool.OpenWebPage(GetResourceValue("Connect_Debug_Guide_Link_Value"));
                }), "StyleCommonFontButton");
        }

        /// <summary>
        /// Setting a brand loads that brand's radio button, images and texts before the change
        /// notification, so bound controls see the new content together with the new value. A value
        /// that matches no case keeps the previous button and content but still stores the value.
        /// </summary>
        public UsbDebugBrandType UsbDebugBrandType
        {
            get => usbDebugBrandType;
            set
            {
                switch (value)
                {
                    case UsbDebugBrandType.SAMSUNG:
                        {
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
                        }
                        break;
                    case UsbDebugBrandType.SONY:
                        {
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
                        }
                        break;
                    case UsbDebugBrandType.HUAWEI:
                        {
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
                        }
                        break;
                }

                SetProperty<UsbDebugBrandType>(ref usbDebugBrandType, value, nameof(UsbDebugBrandType));

                // With isSet and a zero duration, the panel snaps to the page that IsFirstPage
                // already names instead of sliding. This shows the new brand's steps without
                // turning the page.
                MovePanel(0, true);

                // The marker is placed only after OnLoaded has found the marker rectangle.
                if (SelectFlag != null)
                {
                    SelectFlag.Fill = ResourcesContorler.ResourceManager.GetBrushValue("DebugWindowFlagBrushPressed");
                
                    Point selectFlag = selectRadioButton.TranslatePoint(new Point(0, 0), DeviceTypePanel);
                    Thickness selectMargin = new Thickness(selectFlag.X, SelectFlag.Margin.Top, 0, 0);
                    MoveSelectFlag(selectMargin);
                }
            }
        }

        /// <summary>
        /// Each call starts a new 0.3 second margin animation that replaces any running one.
        /// HoldEnd keeps the marker at the target after the animation ends.
        /// </summary>
        private void MoveSelectFlag(Thickness moveTo)
        {
            ThicknessAnimation animation = new ThicknessAnimation(moveTo, TimeSpan.FromSeconds(0.3));
            animation.FillBehavior = FillBehavior.HoldEnd;
            SelectFlag.BeginAnimation(FrameworkElement.MarginProperty, animation);
        }

        /// <summary>
        /// Chooses the panel's target left margin. On the first page, a slide goes to -720 while a
        /// set stays at 0. On the last page, a slide goes to 0 while a set stays at -720. For
        /// example, the slider command on the first page animates from 0 to -720 over 0.3 seconds.
        /// </summary>
        private void MovePanel(double time, bool isSet = false)
        {
            ThicknessAnimation animation = new ThicknessAnimation();
            if (IsFirstPage)
            {
                animation.To = isSet ? new Thickness(0, 0, 0, 0) : new Thickness(-720, 0, 0, 0);
            }
            else
            {
                animation.To = isSet ? new Thickness(-720, 0, 0, 0) : new Thickness(0, 0, 0, 0);
            }

            animation.FillBehavior = FillBehavior.HoldEnd;
            animation.Duration = TimeSpan.FromSeconds(time);
            // A new animation object is created on each call, so this handler is attached once per
            // animation and does not pile up on a shared one.
            animation.Completed += Animation_Completed;

            ((FrameworkElement)_openUsbDebugView.FindName("PanelOpenDebugTips")).BeginAnimation(FrameworkElement.MarginProperty, animation);
        }

        /// <summary>
        /// Reads the panel's held margin after the animation to find which page is showing: a left
        /// margin of -720 means the last page, and 0 means the first. It also clears the slide
        /// guard, including after a zero-length set from the brand setter.
        /// </summary>
        private void Animation_Completed(object sender, EventArgs e)
        {
            FrameworkElement tip = (FrameworkElement)_openUsbDebugView.FindName("PanelOpenDebugTips");
            IsFirstPage = tip.Margin.Left >= 0;
            isMoving = false;
        }

        /// <summary>
        /// Keeps the page flags and both arrow buttons in step. On the first page the left button
        /// is off and the right button is on, and on the last page the reverse is true.
        /// </summary>
        public bool IsFirstPage
        {
            get { return isFirstPage; }
            set
            {
                SetProperty<bool>(ref isFirstPage, value, nameof(IsFirstPage));
                IsLastPage = !value;

                IsLeftButtonEnable = !value;
                IsRightButtonEnable = value;
            }
        }

        public bool IsLastPage
        {
            get { return isLastPage; }
            set { SetProperty<bool>(ref isLastPage, value, nameof(IsLastPage)); }
        }

        public bool IsLeftButtonEnable
        {
            get { return _isLeftButtonEnable; }
            set
            {
                SetProperty<bool>(ref _isLeftButtonEnable, value, nameof(IsLeftButtonEnable));
            }
        }

        public bool IsRightButtonEnable
        {
            get { return _isRightButtonEnable; }
            set
            {
                SetProperty<bool>(ref _isRightButtonEnable, value, nameof(IsRightButtonEnable));
            }
        }

        /// <summary>
        /// Step images that are bound in the view. Only the UsbDebugBrandType setter assigns them.
        /// </summary>
        public ImageSource ImageKeyStep1
        {
            get { return imageKeyStep1; }
            set { SetProperty(ref imageKeyStep1, value, nameof(ImageKeyStep1)); }
        }

        public ImageSource ImageKeyStep2
        {
            get { return imageKeyStep2; }
            set { SetProperty(ref imageKeyStep2, value, nameof(ImageKeyStep2)); }
        }

        public ImageSource ImageKeyStep3
        {
            get { return imageKeyStep3; }
            set { SetProperty(ref imageKeyStep3, value, nameof(ImageKeyStep3)); }
        }

        public ImageSource ImageKeyStep4
        {
            get { return imageKeyStep4; }
            set { SetProperty(ref imageKeyStep4, value, nameof(ImageKeyStep4)); }
        }

        public ImageSource ImageKeyStep5
        {
            get { return imageKeyStep5; }
            set { SetProperty(ref imageKeyStep5, value, nameof(ImageKeyStep5)); }
        }

        public ImageSource ImageKeyStep6
        {
            get { return imageKeyStep6; }
            set { SetProperty(ref imageKeyStep6, value, nameof(ImageKeyStep6)); }
        }

        /// <summary>
        /// Step texts that are bound in the view. They are replaced together with the images
        /// whenever the brand changes.
        /// </summary>
        public string TextKeyStep1
        {
            get { return textKeyStep1; }
            set { SetProperty(ref textKeyStep1, value, nameof(TextKeyStep1)); }
        }

        public string TextKeyStep2
        {
            get { return textKeyStep2; }
            set { SetProperty(ref textKeyStep2, value, nameof(TextKeyStep2)); }
        }

        public string TextKeyStep3
        {
            get { return textKeyStep3; }
            set { SetProperty(ref textKeyStep3, value, nameof(TextKeyStep3)); }
        }

        public string TextKeyStep4
        {
            get { return textKeyStep4; }
            set { SetProperty(ref textKeyStep4, value, nameof(TextKeyStep4)); }
        }

        public string TextKeyStep5
        {
            get { return textKeyStep5; }
            set { SetProperty(ref textKeyStep5, value, nameof(TextKeyStep5)); }
        }

        public string TextKeyStep6
        {
            get { return textKeyStep6; }
            set { SetProperty(ref textKeyStep6, value, nameof(TextKeyStep6)); }
        }

        /// <summary>
        /// Holds the clickable title element that OnLoaded builds. It stays null until the view has
        /// loaded.
        /// </summary>
        public FrameworkElement USBTitle
        {
            get
            {
                return _USBTitle;
            } 
            set
            {
                SetProperty(ref _USBTitle, value, nameof(USBTitle));
            }
        }
    }
}
