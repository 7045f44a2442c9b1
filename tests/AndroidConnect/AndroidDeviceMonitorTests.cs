using System;
using System.Collections.Generic;
using calriVio.DeviceInfrastructure.Android;
using calriVio.DeviceInfrastructure.Enums;
using calriVio.DeviceInfrastructure.Events;
using Xunit;

namespace Tests.AndroidConnect
{
    public class AndroidDeviceMonitorTests
    {
        /// <summary>
        /// The USB monitor checks the phone app's package (imobieservice.apk) beside the program
        /// before it starts; without it the monitor does not start and says why.
        /// </summary>
        [Fact]
        public void StartMonitorDevice_WithoutThePhoneAppPackage_FailsWithAdbNotExit()
        {
            var monitor = new AndroidDevice();
            var failures = new List<ErrorEventArgs>();
            monitor.ConnectionFailed += (sender, e) => failures.Add(e);

            Assert.False(monitor.StartMonitorDevice(IntPtr.Zero, out int errorCode));

            Assert.Equal(-1, errorCode);
            var failure = Assert.Single(failures);
            Assert.Equal(DeviceConnectFailedEnum.AdbNotExit, failure.DeviceConnectFailedEnum);
            Assert.Null(failure.AdbDevice);
            Assert.Empty(monitor.GetDeviceInfos());
        }
    }
}
