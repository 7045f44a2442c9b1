using AppTrans.Module.Base.ViewModel.Window;
using AppTrans.Theme.Default;
using AppTrans.Theme.Default.Controls;
using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.WPF.UI;
using Prism.Commands;
using Prism.Regions;
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Base.ViewModel
{
    /// <summary>
    /// Defined special completed event
    /// </summary>
    public abstract class CompleteBaseViewModel : StepModuleBase
    {
        #region Instance Fields
        /// <summary>
        /// Backing fields for the result-screen bindings. Both reason and retry buttons start
        /// collapsed, so a derived view must opt in to show them.
        /// </summary>
        private object _completedAnimation;
        private string _completedTitle;
        private FrameworkElement _completedTip;
        private string _resultRightButton;
        private Visibility _checkReasonVisibility = Visibility.Collapsed;
        private Visibility _retryVisibility = Visibility.Collapsed;
        private DelegateCommand _checkReasonCommand;
        private DelegateCommand _retryCommand;

        /// <summary>
        /// Derived result screens supply the button actions. The constructor binds the first two
        /// directly to the commands, so they must work on a freshly constructed instance.
        /// </summary>
        public abstract void OnCheckReasonCommand();
        public abstract void OnRetryCommand();
        public abstract void OnBackCommand();
        #endregion

        #region Constructor
        public CompleteBaseViewModel()
        {
            // Commands are created once here and exposed as read-only properties, so bindings
            // never see a replaced command instance.
            _checkReasonCommand = new DelegateCommand(OnCheckReasonCommand);
            _retryCommand = new DelegateCommand(OnRetryCommand);
            // The right-hand button defaults to the localized OK text. Derived views may overwrite
            // it after construction.
            ResultRightButton = GetResourceValue("PT_Ok_Button");
        }
        #endregion

        #region Propertise
        /// <summary>
        /// Gets or sets the completed animation.
        /// </summary>
        /// <value>The completed animation.</value>
        public object CompletedAnimation
        {
            get => _completedAnimation;
            set => SetProperty(ref _completedAnimation, value);
        }

        /// <summary>
        /// Gets or sets the completed title.
        /// </summary>
        /// <value>The completed title.</value>
        public string CompletedTitle
        {
            get => _completedTitle;
            set => SetProperty(ref _completedTitle, value);
        }

        /// <summary>
        /// Gets or sets the completed tip.
        /// </summary>
        /// <value>The completed tip.</value>
        public FrameworkElement CompletedTip
        {
            get => _completedTip;
            set
            {
                // A plain TextBlock tip is centred before it is stored, so callers need not set
                // alignment themselves. Other element types keep their own layout.
                if (value is TextBlock tb)
                {
                    tb.TextAlignment = TextAlignment.Center;
                }

                SetProperty(ref _completedTip, value);
            }
        }

        /// <summary>
        /// Gets or sets the result right button.
        /// </summary>
        /// <value>The result right button.</value>
        public string ResultRightButton
        {
            get => _resultRightButton;
            set => SetProperty(ref _resultRightButton, value);
        }

        /// <summary>
        /// Gets or sets the check reason visibility.
        /// </summary>
        /// <value>The check reason visibility.</value>
        public Visibility CheckReasonVisibility
        {
            get => _checkReasonVisibility;
            set => SetProperty(ref _checkReasonVisibility, value);
        }

        /// <summary>
        /// Gets or sets the retry visibility.
        /// </summary>
        /// <value>The retry visibility.</value>
        public Visibility RetryVisibility
        {
            get => _retryVisibility;
            set => SetProperty(ref _retryVisibility, value);
        }

        /// <summary>
        /// Gets or sets the check reason command.
        /// </summary>
        /// <value>The check reason command.</value>
        public DelegateCommand CheckReasonCommand => _checkReasonCommand;
        /// <summary>
        /// Gets or sets the retry command.
        /// </summary>
        /// <value>The retry command.</value>
        public DelegateCommand RetryCommand => _retryCommand;


        /// <summary>
        /// Plain auto-property with no change notification, so a binding only sees the value
        /// present when it first reads it.
        /// </summary>
        public override string HomeTitle { get; set; }

        public abstract override Step CurrentStep { get; }
        #endregion

        /// <summary>
        /// Builds a centred tip in the explanation brush, ready for CompletedTip.
        /// </summary>
        public TextBlock CreateTextBlock(string text)
        {
            var textBlock = UITool.CreateTextBlock(text, GetBrushValue("Brush_Foreground_Explian"), true);
            textBlock.TextAlignment = TextAlignment.Center;
            return textBlock;
        }

        public void RecordDevice(string deviceNumber, string deviceName)
        {
        }

        #region Override
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            // Retry is hidden on every arrival, so a retry button shown by an earlier run does not
            // carry over when the screen is reused.
            RetryVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Intentionally empty so that loading does not run the base behaviour.
        /// </summary>
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
        }
        #endregion
    }
}
