using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using calriVio.AndroidCore.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Android;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Monitor;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.ADB;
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

        /// <summary>
        /// A Haier phone (vendor id 201E) on USB whose app lists no storage: the monitor names it
        /// after its vendor and still answers the info request, with no storage values. The USB
        /// monitor reports a phone through DeviceConnection's internal OnDeviceConnected.
        /// </summary>
        [Fact]
        public void AHaierPhoneWithoutStorageEntries_IsNamedHaier_AndItsInfoIsGiven()
        {
            var phone = new ConnectModel(ConnectedType.USB)
            {
                SerialNumber = "HR20E1001",
                Vid = "VID_201E",
                Pid = "PID_0A2B",
                DeviceStorage = new List<StorageModel>()
            };
            var monitor = new AndroidDeviceMonitorSerivce();
            monitor.Init();
            Report("OnDeviceConnected", phone);
            try
            {
                var info = monitor.GetDeviceInfo("HR20E1001");

                Assert.Equal("Haier", info["DeviceName"]);
                Assert.Null(info["TotalDiskCapacity"]);
            }
            finally
            {
                Report("OnDeviceDisconnected", phone);
            }
        }

        /// <summary>
        /// adb_usb.ini (in .android under HOMEDRIVE + HOMEPATH) written with LF line endings and no
        /// break after its last line: a listed vendor is found, and a new one goes on a line of
        /// its own.
        /// </summary>
        [Fact]
        public void AnAdbUsbIniWithLfLines_KeepsItsVendorsAndGetsTheNewOneOnItsOwnLine()
        {
            string home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string ini = Path.Combine(home, ".android", "adb_usb.ini");
            Directory.CreateDirectory(Path.GetDirectoryName(ini));
            File.WriteAllText(ini, "0x18d1\n0x2717");
            string drive = Environment.GetEnvironmentVariable("HOMEDRIVE");
            string path = Environment.GetEnvironmentVariable("HOMEPATH");
            Environment.SetEnvironmentVariable("HOMEDRIVE", "");
            Environment.SetEnvironmentVariable("HOMEPATH", home);
            try
            {
                Assert.Equal(1, ADBDriverTool.CheckADBVenderRecord(@"USB\VID_2717&PID_FF48"));
                Assert.Equal(0, ADBDriverTool.CheckADBVenderRecord(@"USB\VID_04E8&PID_6860"));

                Assert.Equal(new[] { "0x18d1", "0x2717", "0x04e8" }, File.ReadAllText(ini).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            }
            finally
            {
                Environment.SetEnvironmentVariable("HOMEDRIVE", drive);
                Environment.SetEnvironmentVariable("HOMEPATH", path);
                Directory.Delete(home, true);
            }
        }

        /// <summary>
        /// adb's port held by another program: adb run as a foreground server says so on its
        /// standard error, and the holder is then looked up (netstat is not here, so none is found
        /// and the port counts as freed, "0000"). Once the port is free, that server keeps running
        /// and the check still ends.
        /// </summary>
        [Fact]
        public void AnAdbPortHeldElsewhere_IsSeenInAdbsError_AndAFreePortEndsTheCheck()
        {
            MethodInfo killAdbPort = typeof(ADBTool).GetMethod("KillAdbPort", BindingFlags.Static | BindingFlags.NonPublic);
            var holder = new TcpListener(IPAddress.Loopback, 0);
            holder.Start();
            Environment.SetEnvironmentVariable("ANDROID_ADB_SERVER_PORT", ((IPEndPoint)holder.LocalEndpoint).Port.ToString());
            try
            {
                Assert.Equal("0000", killAdbPort.Invoke(null, null));
                holder.Stop();
                Assert.True(Task.Run(() => killAdbPort.Invoke(null, null)).Wait(30000));
            }
            finally
            {
                holder.Stop();
                Environment.SetEnvironmentVariable("ANDROID_ADB_SERVER_PORT", null);
            }
        }

        private static void Report(string method, ConnectModel phone)
        {
            typeof(DeviceConnection).GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { phone });
        }
    }
}
