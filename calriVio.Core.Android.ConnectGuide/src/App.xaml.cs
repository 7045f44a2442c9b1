/*
 * Application class for the guide assembly; its constructor and resources are empty.
 */
using System.Windows;

namespace calriVio.Core.Android.ConnectGuide
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            
        }
    }
}
