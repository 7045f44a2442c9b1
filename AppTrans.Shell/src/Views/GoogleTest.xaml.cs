/*
 * Debug window that shows text passed to the tracing manager's TestAction, appending each message
 * under a timestamp banner in a text box, and detaching when closed.
 */
using calriVio.Analysis.GoogleTracing;
using calriVio.Analysis.GoogleTracing.Models;
using System;
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Shell.Views
{
    /// <summary>
    /// Interaction logic for GoogleTest.xaml
    /// </summary>
    public partial class GoogleTest : Window
    {
        private Action<string> _testAction;

        public GoogleTest()
        {
            InitializeComponent();

            // Kept in a field so the same delegate instance can be removed when the window closes.
            _testAction = new Action<string>((s) =>
            {
                // Dispatcher.Invoke runs the append on the window's UI thread, so callers on other
                // threads can report.
                Dispatcher.Invoke(new Action(() => {

                    GoogleGA.Text += "==========="+DateTime.Now.ToString()+"===========" +"\r\n";
                    GoogleGA.Text += s;
                    GoogleGA.ScrollToEnd();
                }));
            });
            GoogleDataManger.CreateInstance().TestAction += _testAction;
            Closed += (o, e) => GoogleDataManger.CreateInstance().TestAction -= _testAction;
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            GoogleGA.Text = "";
        }



    }
}
