/*
 * Watches WMI in root\CIMV2 for the creation and deletion of Win32_USBControllerDevice instances,
 * polled every second, and passes each event to the caller's insert or remove handler. RegistEvent
 * returns true only when both watchers have started. Any exception is traced, reported as
 * USB_RegistConnectionFailed through DeviceConnection.OnMonitorErrorEvent, and gives false.
 * UnRegistEvent stops and disposes whichever watchers exist.
 */
using System;
using System.Diagnostics;
using System.Management;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Monitor;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Monitor.USB.Core
{
    internal class RegistUSBEvent
    {
        // 安装USB连接及断开的热插拔事件
        private ManagementEventWatcher insertWatcher;
        private ManagementEventWatcher removeWatcher;

        /// <summary>
        /// 注册USB插拔事件监色器
        /// </summary>
        /// <param name="connectCallBack">插入处理事件</param>
        /// <param name="disconnectCallBack">拔出处理事件</param>
        /// <returns></returns>
        internal bool RegistEvent(EventArrivedEventHandler connectCallBack, EventArrivedEventHandler disconnectCallBack)
        {
            bool hasEvent = false;
            try
            {
                // 设置间隔时间
                System.TimeSpan timeSpan = new System.TimeSpan(0, 0, 1);

                // 设置USB插入观测类的内作用域
                ManagementScope scope = new ManagementScope("root\\CIMV2");
                scope.Options.EnablePrivileges = true;

                // 监测device连接工作
                WqlEventQuery connectQuery = new WqlEventQuery("__InstanceCreationEvent", timeSpan, "TargetInstance isa 'Win32_USBControllerDevice'");
                // Both watchers share one scope and differ only in the event class: creation for
                // plug-in and deletion for unplug.
                insertWatcher = new ManagementEventWatcher(scope, connectQuery);
                insertWatcher.EventArrived += connectCallBack;
                // Once started, EventArrived is raised on a WMI thread, so the callbacks run apart
                // from the caller.
                insertWatcher.Start();

                // 监测device断开工作
                WqlEventQuery disconnectQuery = new WqlEventQuery("__InstanceDeletionEvent", timeSpan, "TargetInstance isa 'Win32_USBControllerDevice'");
                removeWatcher = new ManagementEventWatcher(scope, disconnectQuery);
                removeWatcher.EventArrived += disconnectCallBack;
                removeWatcher.Start();
                hasEvent = true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("regist usb connectoin event error:" + ex.Message);
                DeviceConnection.OnMonitorErrorEvent(MonitorErrorType.USB_RegistConnectionFailed);
            }

            return hasEvent;
        }

        /// <summary>
        /// 取消注册USB插拔事件监色器
        /// </summary>
        internal void UnRegistEvent()
        {
            // 取消监视器对USB连接及断开的热插拔事件
            insertWatcher?.Stop();
            // The null-conditional calls let UnRegistEvent run before RegistEvent or a second
            // time.
            insertWatcher?.Dispose();
            insertWatcher = null;
            removeWatcher?.Stop();
            removeWatcher?.Dispose();
            removeWatcher = null;
        }
    }
}
