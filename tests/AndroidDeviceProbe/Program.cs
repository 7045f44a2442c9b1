using System;
using calriVio.AndroidCore.Android.AdbTool;

namespace Tests.AndroidDeviceProbe
{
    /// <summary>
    /// Prints one "serial status" line per device AdbHelper.getConnectDevices finds, then the
    /// error text it left.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            string error = "";
            var devices = AdbHelper.getConnectDevices("", null, ref error);
            foreach (var device in devices ?? new System.Collections.Generic.List<calriVio.AndroidCore.Android.Model.AdbConnectDeviceModel>())
            {
                Console.WriteLine(device.SerialNumber + " " + device.Status);
            }
            Console.WriteLine("error: " + error.Split('\r', '\n')[0]);
        }
    }
}
