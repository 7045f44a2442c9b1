using System;
using System.Collections.Generic;
using calriVio.Service.MobileDeviceMonitor.Services.Android;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Monitor;
using Xunit;

namespace Tests.DeviceMonitor
{
    public class AndroidDeviceMonitorTests
    {
        /// <summary>
        /// The USB monitor starts the adb stand-in (kill-server) and then checks the phone app's
        /// APK beside the program; it is not shipped, so monitoring stops with Apk_NotExists.
        /// </summary>
        [Fact]
        public void Init_WithoutThePhoneAppApk_ReportsApkNotExists()
        {
            var errors = new List<MonitorErrorType>();
            Func<MonitorErrorType, bool> handler = e => { errors.Add(e); return false; };
            DeviceConnection.Instance.MonitorErrorEvent += handler;
            try
            {
                new AndroidDeviceMonitorSerivce().Init();
            }
            finally
            {
                DeviceConnection.Instance.MonitorErrorEvent -= handler;
            }

            Assert.Equal(MonitorErrorType.Apk_NotExists, Assert.Single(errors));
        }
    }
}
