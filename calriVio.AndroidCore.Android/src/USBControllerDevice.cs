/*
 * Holds the description, service, name, VPId and device id of one USB device entry. Two enums sit
 * alongside it: RegDomain names the registry roots, and RegValueKind gives numbered value kinds.
 * Unknown is 0, so a default RegValueKind reads as Unknown.
 */
using System;
using System.Management;
using Microsoft.Win32;


namespace calriVio.AndroidCore.Android
{
    public struct USBControllerDevice
    {
        public string Description;
        public string Service;
        public string Name;

        /// <summary>
        /// 这个属性为USB接口电信与厂家标志
        /// </summary>
        public string VPId;
        /// <summary>
        /// USB接口的关联设备ID
        /// </summary>
        public string DeviceId;
    }


    enum RegDomain
    {
        ClassesRoot,
        CurrentUser,
        LocalMachine,
        User,
        CurrentConfig,
        DynDa,
        PerformanceData
    }
    enum RegValueKind
    {
        Unknown = 0,
        String = 1,
        ExpandString = 2,
        Binary = 3,
        DWord = 4,
        MultiString = 5,
        QWord = 6
    }
}
