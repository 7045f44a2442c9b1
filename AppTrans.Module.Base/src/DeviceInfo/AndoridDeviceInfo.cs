/*
 * Holds the details of one connected Android device and fills them from the Android device
 * monitor. Refresh(string) records the id, resolves IAndroidDeviceMonitor through ServiceLocator,
 * and copies name, type, serial, address, brand, version and the two storage figures out of the
 * dictionary the monitor returns. Refresh() repeats that with the stored id. Class, UUID and
 * firmware are not filled here and keep whatever a caller assigns. Encryption reads false and the
 * type reads Android.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using AppTrans.Module.Base.Enums;
using calriVio.Service.MobileDeviceMonitor;
using Prism.Mvvm;
using CommonServiceLocator;

namespace AppTrans.Module.Base.DeviceInfo
{
    public class AndoridDeviceInfo : Device
    {
        #region Properties
        public override string DeviceId { get; set; }

        private string _deviceName;
        public override string DeviceName
        {
            get => _deviceName;
            set => SetProperty(ref _deviceName, value);
        }

        private string _deviceClass;
        public override string DeviceClass
        {
            // The class getter returns the class field.
            get => _deviceClass;
            set => SetProperty(ref _deviceClass, value);
        }

        private string _productType;
        public override string ProductType
        {
            get => _productType;
            set => SetProperty(ref _productType, value);
        }

        private string _productVersion;
        public override string ProductVersion
        {
            get => _productVersion;
            set => SetProperty(ref _productVersion, value);
        }

        private string _deviceUUID;
        public override string DeviceUUID
        {
            get => _deviceUUID;
            set => SetProperty(ref _deviceUUID, value);
        }

        private string _firmwareVersion;
        public override string FirmwareVersion
        {
            get => _firmwareVersion;
            set => SetProperty(ref _firmwareVersion, value);
        }

        private string _serialNumber;
        public override string SerialNumber
        {
            get => _serialNumber;
            set => SetProperty(ref _serialNumber, value);
        }

        private long _totalDataAvailable;
        public override long TotalDataAvailable
        {
            get => _totalDataAvailable;
            set => SetProperty(ref _totalDataAvailable, value);
        }

        private long _totalDiskCapacity;
        public override long TotalDiskCapacity
        {
            get => _totalDiskCapacity;
            set => SetProperty(ref _totalDiskCapacity, value);
        }

        private string _iPAddressPort;
        public override string IPAddressPort
        {
            get => _iPAddressPort;
            set => SetProperty(ref _iPAddressPort, value);
        }

        /// <summary>
        /// 产品制造品牌
        /// </summary>
        public string ProductBrand { get; private set; }


        /// <summary>
        /// Fixed at false, so no monitor is consulted for this device type.
        /// </summary>
        public override bool IsDeviceEncrpyted => false;

        #endregion

        #region Utils

        public override bool Refresh(string deviceId)
        {
            // The id is stored before the blank check, so a blank id also replaces the one that
            // Refresh() would reuse.
            DeviceId = deviceId;
            if (string.IsNullOrWhiteSpace(DeviceId))
            {
                return false;
            }

            IAndroidDeviceMonitor _AndroidMonitor = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
            Dictionary<string, object> dicData = _AndroidMonitor.GetDeviceInfo(deviceId);
            // An empty dictionary leaves every property at its previous value and returns false.
            // Each of the eight keys read below must exist, because the dictionary indexer throws
            // when one is missing.
            if (dicData.Any())
            {
                // The ?.ToString() calls turn a null value into a null property instead of a
                // failed call.
                DeviceName = dicData["DeviceName"]?.ToString();
                ProductType = dicData["ProductType"]?.ToString();
                SerialNumber = dicData["SerialNumber"]?.ToString();
                IPAddressPort = dicData["IPAddressPort"]?.ToString();
                ProductBrand = dicData["ProductBrand"]?.ToString();
                ProductVersion = dicData["ProductVersion"]?.ToString();

                // Convert.ToInt64 maps a null value to 0 and parses strings, so "1024" gives 1024;
                // a non-numeric string throws FormatException.
                TotalDataAvailable = Convert.ToInt64(dicData["TotalDataAvailable"]);
                TotalDiskCapacity = Convert.ToInt64(dicData["TotalDiskCapacity"]);
                return true;
            }

            return false;
        }

        public override bool Refresh()
        {
            // Re-queries with the id from the last Refresh(string) or from a direct set of
            // DeviceId; with none stored it returns false.
            return Refresh(DeviceId);
        }
        #endregion

        #region Constructor
        public override DeviceType DeviceType => DeviceType.Android;

        #endregion
    }
}
