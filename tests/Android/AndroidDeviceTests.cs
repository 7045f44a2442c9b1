using System;
using System.Diagnostics;
using System.IO;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Utility;
using Xunit;

namespace Tests.Android
{
    /// <summary>
    /// The device side of calriVio.AndroidCore.Android over the adb stand-in, with a phone that the test describes in a
    /// folder (AndroidDeviceFolder). AdbHelper runs adb.exe from the program's folder, so the
    /// listing runs in AndroidDeviceProbe.exe, which sits with adb.exe in the test output.
    /// </summary>
    public class AndroidDeviceTests
    {
        private static string[] ListDevices(string deviceFolder)
        {
            var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AndroidDeviceProbe.exe"))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            start.EnvironmentVariables["AndroidDeviceFolder"] = deviceFolder ?? "";
            using (Process probe = Process.Start(start))
            {
                string output = probe.StandardOutput.ReadToEnd();
                probe.WaitForExit();
                return output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        [Fact]
        public void ConnectedDevices_ListThePhoneOfTheAndroidDeviceFolder_AndNoneWithoutIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "device.properties"),
                "ro.serialno=R58M12ABC\nro.product.brand=samsung\nro.product.model=SM-G973F\n");
            try
            {
                Assert.Equal(new[] { "R58M12ABC Online", "error: " }, ListDevices(folder));

                // No phone: the listing is retried once after an adb server restart, and the last
                // listing is left as the error.
                Assert.Equal(new[] { "error: List of devices attached" }, ListDevices(null));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PhoneByAddress_IsFoundBehindAUsbEntryWithoutAddress_AndToldApartByTheWholePort()
        {
            var usb = new ARDeviceInfo { SerialNumber = "R58M12ABC" };
            var wifi = new ARDeviceInfo { SerialNumber = "R58M34DEF", IPAddressPort = "phone.local:8080" };
            var first = new ARDeviceInfo { SerialNumber = "R58M56GHI", IPAddressPort = "127.0.0.1:10010" };
            var second = new ARDeviceInfo { SerialNumber = "R58M78JKL", IPAddressPort = "127.0.0.1:10011" };
            AndroidDeviceManager manager = AndroidDeviceManager.getInstance();
            manager.ConnectedDevices.AddRange(new[] { usb, wifi, first, second });
            try
            {
                Assert.Same(wifi, manager.FindDeviceByDeviceIPAddressPort("phone.local:8080"));
                // Two phones on one host differ only in the port's last digit.
                Assert.Same(second, manager.FindDeviceByDeviceIPAddressPort("127.0.0.1:10011"));
                Assert.Null(manager.FindDeviceByDeviceIPAddressPort("127.0.0.1:10012"));
            }
            finally
            {
                manager.ConnectedDevices.RemoveAll(d => d == usb || d == wifi || d == first || d == second);
            }
        }
    }
}
