/*
 * A user control showing four progress slots, each made of a text property and a double value
 * property set from outside. Each value has its own changed callback. When the new value is
 * exactly 360, that callback makes the slot's tip text bold, gives it the completion brush from
 * the resource manager and makes the slot's B_Pro element visible. The constructor builds the XAML
 * tree first and then paints B1 to B3 with the normal brush, because those named elements must
 * exist before brushes are applied to them.
 */
using calriVio.Utilities.WPF.ResourcesContorler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace AppTrans.Theme.Default.Controls
{
    /// <summary>
    /// CirCularProgress.xaml 的交互逻辑
    /// </summary>
    public partial class CirCularProgress : UserControl
    {
        /// <summary>
        /// Label text for the first slot; defaults to an empty string. Pro2Text, Pro3Text and
        /// Pro4Text follow the same pattern.
        /// </summary>
        public static readonly DependencyProperty Pro1TextProperty =
            DependencyProperty.Register("Pro1Text", typeof(string), typeof(CirCularProgress),
                new PropertyMetadata(string.Empty));
        public string Pro1Text
        {
            get { return (string)GetValue(Pro1TextProperty); }
            set { SetValue(Pro1TextProperty, value); }
        }

        /// <summary>
        /// Defaults to 0.0. Pro1Valuechange runs whenever the value changes, but it only acts when
        /// the new value is 360.
        /// </summary>
        public static readonly DependencyProperty Pro1ValueProperty =
            DependencyProperty.Register("Pro1Value", typeof(double), typeof(CirCularProgress),
                new PropertyMetadata(0.0, Pro1Valuechange));
        public double Pro1Value
        {
            get { return (double)GetValue(Pro1ValueProperty); }
            set { SetValue(Pro1ValueProperty, value); }
        }
        /// <summary>
        /// The new value is turned into text and parsed back into a double; if parsing fails, value
        /// stays 0 and nothing happens. The check is exact equality: 359.9 or 360.5 leave the slot
        /// unchanged, while 360 applies the completed look.
        /// </summary>
        private static void Pro1Valuechange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CirCularProgress source = d as CirCularProgress;
            double value;
            double.TryParse(e.NewValue?.ToString(), out value);
            if (value == 360)
            {
                // The completed styling is only applied, never undone, in this class. Setting the
                // value back below 360 keeps the bold text, the completion brush and the visible
                // B_Pro1.
                source.TB_Tip1.FontWeight = FontWeights.Bold;
                source.TB_Tip1.Foreground = ResourceManager.GetBrushValue("AppToTrans_Circle_Complete_BG");
                source.B_Pro1.Visibility = Visibility.Visible;
            }
        }


        public static readonly DependencyProperty Pro2TextProperty =
            DependencyProperty.Register("Pro2Text", typeof(string), typeof(CirCularProgress),
                new PropertyMetadata(string.Empty));
        public string Pro2Text
        {
            get { return (string)GetValue(Pro2TextProperty); }
            set { SetValue(Pro2TextProperty, value); }
        }

        public static readonly DependencyProperty Pro2ValueProperty =
            DependencyProperty.Register("Pro2Value", typeof(double), typeof(CirCularProgress),
                new PropertyMetadata(0.0, Pro2Valuechange));
        public double Pro2Value
        {
            get { return (double)GetValue(Pro2ValueProperty); }
            set { SetValue(Pro2ValueProperty, value); }
        }
        /// <summary>
        /// Same handling as Pro1Valuechange, applied to TB_Tip2 and B_Pro2.
        /// </summary>
        private static void Pro2Valuechange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CirCularProgress source = d as CirCularProgress;
            double value;
            double.TryParse(e.NewValue?.ToString(), out value);
            if (value == 360)
            {
                source.TB_Tip2.FontWeight = FontWeights.Bold;
                source.TB_Tip2.Foreground = ResourceManager.GetBrushValue("AppToTrans_Circle_Complete_BG");
                source.B_Pro2.Visibility = Visibility.Visible;
            }
        }


        public static readonly DependencyProperty Pro3TextProperty =
            DependencyProperty.Register("Pro3Text", typeof(string), typeof(CirCularProgress),
                new PropertyMetadata(string.Empty));
        public string Pro3Text
        {
            get { return (string)GetValue(Pro3TextProperty); }
            set { SetValue(Pro3TextProperty, value); }
        }

        public static readonly DependencyProperty Pro3ValueProperty =
            DependencyProperty.Register("Pro3Value", typeof(double), typeof(CirCularProgress),
                new PropertyMetadata(0.0, Pro3Valuechange));
        public double Pro3Value
        {
            get { return (double)GetValue(Pro3ValueProperty); }
            set { SetValue(Pro3ValueProperty, value); }
        }
        /// <summary>
        /// Same handling as Pro1Valuechange, applied to TB_Tip3 and B_Pro3.
        /// </summary>
        private static void Pro3Valuechange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CirCularProgress source = d as CirCularProgress;
            double value;
            double.TryParse(e.NewValue?.ToString(), out value);
            if (value == 360)
            {
                source.TB_Tip3.FontWeight = FontWeights.Bold;
                source.TB_Tip3.Foreground = ResourceManager.GetBrushValue("AppToTrans_Circle_Complete_BG");
                source.B_Pro3.Visibility = Visibility.Visible;
            }
        }


        public static readonly DependencyProperty Pro4TextProperty =
            DependencyProperty.Register("Pro4Text", typeof(string), typeof(CirCularProgress),
                new PropertyMetadata(string.Empty));
        public string Pro4Text
        {
            get { return (string)GetValue(Pro4TextProperty); }
            set { SetValue(Pro4TextProperty, value); }
        }

        public static readonly DependencyProperty Pro4ValueProperty =
            DependencyProperty.Register("Pro4Value", typeof(double), typeof(CirCularProgress),
                new PropertyMetadata(0.0, Pro4Valuechange));
        public double Pro4Value
        {
            get { return (double)GetValue(Pro4ValueProperty); }
            set { SetValue(Pro4ValueProperty, value); }
        }
        /// <summary>
        /// Same handling as Pro1Valuechange, applied to TB_Tip4 and B_Pro4.
        /// </summary>
        private static void Pro4Valuechange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CirCularProgress source = d as CirCularProgress;
            double value;
            double.TryParse(e.NewValue?.ToString(), out value);
            if (value == 360)
            {
                source.TB_Tip4.FontWeight = FontWeights.Bold;
                source.TB_Tip4.Foreground = ResourceManager.GetBrushValue("AppToTrans_Circle_Complete_BG");
                source.B_Pro4.Visibility = Visibility.Visible;
            }
        }


        public CirCularProgress()
        {
            // InitializeComponent must run first, because it creates B1, B2, B3 and the TB_Tip and
            // B_Pro parts that initionPanel and the value callbacks use.
            InitializeComponent();
            initionPanel();
        }
        /// <summary>
        /// Gives B1, B2 and B3 the normal brush, looked up by resource key from the resource
        /// manager. The completion brush later changes only the tip text colour, not these
        /// backgrounds.
        /// </summary>
        private void initionPanel()
        {
            B1.Background = ResourceManager.GetBrushValue("AppToTrans_Circle_Normal_BG");
            B2.Background = ResourceManager.GetBrushValue("AppToTrans_Circle_Normal_BG");
            B3.Background = ResourceManager.GetBrushValue("AppToTrans_Circle_Normal_BG");
        }
    }
}
