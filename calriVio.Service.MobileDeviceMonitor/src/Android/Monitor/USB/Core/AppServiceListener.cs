/*
 * Waits for the Android app's service on one device to report itself ready, by reading that
 * device's adb logcat output, filtered to one tag, in a child process. WaitDeviceService starts
 * the process and a 5-second timer. Each websocket or http marker line bumps a counter and
 * restarts the timer. Once two marker lines are counted, or the timer elapses with no newer
 * marker, the timer and process are stopped and ServicePrepareCompletedEvent is raised, so a
 * timeout also counts as ready. The output handler and timer callback run on pool threads and
 * share _syncRoot.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.ADB;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Monitor.USB.Core
{
    /// <summary>
    /// 用于监控APP服务启动状态的类。
    /// </summary>
    public class AppServiceListener
    {
        /// <summary>
        /// 是否确认服务已经开启且USB通道已经开启，开始服务建立连接工作。
        /// </summary>
        private const string _listener = "-s {0} logcat -s calriVioADB";
        
        /// <summary>
        /// 是否确认服务开启的工作者。
        /// </summary>
        private System.Timers.Timer dTimer;

        public ConnectModel Device { get; set; }

        public event Action<AppServiceListener> ServicePrepareCompletedEvent;

        /// <summary>
        /// Never reset, and both marker kinds add to it, so two websocket lines alone also reach 2.
        /// </summary>
        private int _prepareCount = 0;

        /// <summary>
        /// Set by AsyncCmdExcute and taken back to null by StopListen, which kills and disposes it.
        /// </summary>
        private Process _logcatProcess;

        private readonly object _syncRoot = new object();

        /// <summary>
        /// 构造方法。
        /// </summary>
        /// <param name="device">监听的设备。</param>
        public AppServiceListener(ConnectModel device)
        {
            Device = device;
        }

        /// <summary>
        /// 通过监听设备日志来确认服务是否已经开启
        /// </summary>
        public void WaitDeviceService()
        {
            // The logcat process starts before the timer, so markers printed early are already
            // being read; if none ever arrives, the timer ends the wait after 5 seconds.
            AsyncCmdExcute(string.Format(_listener, Device.SerialNumber));
            WaitService();
        }

        /// <summary>
        /// 异步执行CAM指令。
        /// </summary>
        /// <param name="paramsStr">参数设置。</param>
        public void AsyncCmdExcute(string paramsStr)
        {
            // The adb logcat child process keeps running until the service is ready or the wait
            // times out; it is stopped and disposed then.
            StopListen();
            Process p = new Process();
            {
                p.StartInfo.FileName = ADBTool.GetADBPath();
                p.StartInfo.Arguments = paramsStr;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                // Output must be redirected and the handler attached before Start, so
                // BeginOutputReadLine can pass each line to Process_OutputDataReceived.
                p.StartInfo.RedirectStandardOutput = true;
                p.OutputDataReceived += Process_OutputDataReceived;
                p.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                p.Start();
                _logcatProcess = p;
                p.BeginOutputReadLine();

            }
        }

        /// <summary>
        /// 数据接受事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Null Data arrives when the stream closes, for example after StopListen kills adb.
            if (string.IsNullOrEmpty(e.Data))
            {
                return;
            }
            lock (_syncRoot)
            {
            // websocket 监听成功
            if (e.Data.Contains("calriVio_webSocket_Listenning"))
            {
                _prepareCount++;
                // Restarts the 5-second countdown, so the timeout counts from the latest marker.
                WaitService();
            }
            else if (e.Data.Contains("calriVio_http_Listenning"))
            {
                _prepareCount++;
                WaitService();
            }

            // Buffered lines may still arrive after this, so later marker lines raise the event
            // again. USBMonitor's unsubscription makes those extra raises do nothing.
            if (_prepareCount >= 2)
            {
                //USB服务监听成功后调用
                StopWait();
                StopListen();
                ServicePrepareCompletedEvent?.Invoke(this);
            }
            }
        }

        private void StopListen()
        {
            // Exchange takes the process out of the field in one step, so two racing calls cannot
            // both kill and dispose it.
            Process p = Interlocked.Exchange(ref _logcatProcess, null);
            if (p == null)
            {
                return;
            }
            // Kill may fail if adb exits between the check and the call; those exceptions are
            // ignored so Dispose still runs.
            try
            {
                if (!p.HasExited)
                {
                    p.Kill();
                }
            }
            catch (InvalidOperationException) { }
            catch (System.ComponentModel.Win32Exception) { }
            p.Dispose();
        }

        /// <summary>
        /// 等待服务扫描完
        /// </summary>
        private void WaitService()
        {
            lock (_syncRoot)
            {
            // Drops any running countdown so only one timer is live.
            StopWait();
            dTimer = new System.Timers.Timer();
            dTimer.Interval = 5000;
            dTimer.Elapsed += DTimer_Elapsed;
            dTimer.Start();
            }
        }

        /// <summary>
        /// 停止等待
        /// </summary>
        private void StopWait()
        {
            if (dTimer != null)
            {
                dTimer.Elapsed -= DTimer_Elapsed;
                dTimer.Stop();
                dTimer.Close();
                dTimer = null;
            }
        }

        /// <summary>
        /// 超时等待强制转换为 连接成功
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (_syncRoot)
            {
            // A tick already under way from a timer that has since been replaced or stopped still
            // reaches here; the sender check drops it so no event is raised for a stale countdown.
            if (!ReferenceEquals(sender, dTimer))
            {
                return;
            }
            StopWait();
            StopListen();
            Trace.TraceWarning("wait app service time out, automatically set to complete");
            ServicePrepareCompletedEvent?.Invoke(this);
            }
        }
    }
}
