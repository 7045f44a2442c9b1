/*
 * Holds the details of one connected Apple device and fills them from IAppleDeviceMonitor.
 * Refresh(string) stores the id, resolves the monitor into the appleMonitor field and copies name,
 * type, serial, version and the two storage figures from the returned dictionary. Refresh()
 * repeats that with the stored id. IsDeviceEncrpyted asks the same monitor on every read, so it
 * depends on an earlier Refresh with a non-blank id having set appleMonitor.
 */
using System;
using System.Linq;
using AppTrans.Module.Base.Enums;
using calriVio.Service.MobileDeviceMonitor;
using Prism.Mvvm;
using CommonServiceLocator;
using iOSPhone = calriVio.Core.iPhoneConnector.IPhone;
using System.Collections.Generic;

namespace AppTrans.Module.Base.DeviceInfo
{
    public class AppleDeviceInfo : Device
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
            // The class getter returns the device class field.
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
        /// Get-only with no initializer and never assigned in this class, so it reads as
        /// DeviceType's default value.
        /// </summary>
        public override DeviceType DeviceType { get; }


        /// <summary>
        /// Evaluated on each read, not cached. appleMonitor is only assigned inside Refresh(string)
        /// after the blank-id check, so reading this earlier finds the field null.
        /// </summary>
        public override bool IsDeviceEncrpyted => appleMonitor.GetDeviceBackupEncryStatus(DeviceId);

        #endregion

        #region Utils
        /// <summary>
        /// Shared between Refresh(string), which assigns it, and IsDeviceEncrpyted, which reads it.
        /// </summary>
        private IAppleDeviceMonitor appleMonitor;
        public override bool Refresh(string deviceId)
        {
            // Stored even when blank, so a later Refresh() gives the same false result.
            DeviceId = deviceId;
            if (string.IsNullOrWhiteSpace(DeviceId))
            {
                return false;
            }
            appleMonitor = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            Dictionary<string, object> dicData = appleMonitor.GetDeviceInfo(deviceId);
            // A null or empty dictionary returns false and leaves earlier values in place.
            // IPAddressPort and the other unfilled properties are not touched on either path.
            if (dicData != null && dicData.Any())
            {
                DeviceName = dicData["DeviceName"]?.ToString();
                ProductType = dicData["ProductType"]?.ToString();
                SerialNumber = dicData["SerialNumber"]?.ToString();
                ProductVersion = dicData["ProductVersion"]?.ToString();

                // A null value becomes 0 through Convert.ToInt64, and a non-numeric string throws
                // FormatException.
                TotalDataAvailable = Convert.ToInt64(dicData["TotalDataAvailable"]);
                TotalDiskCapacity = Convert.ToInt64(dicData["TotalDiskCapacity"]);
                
                return true;
            }

            return false;
        }

       

        public override bool Refresh()
        {
            return Refresh(DeviceId);
        }
        #endregion
    }
}
