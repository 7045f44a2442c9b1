/*
 * Wraps the DeviceConnection singleton for Android devices. Init hooks its events and starts USB
 * monitoring. The handlers keep a local list of connected ConnectModel entries, and the public
 * events pass connect, disconnect, failure and device messages on to subscribers. GetDeviceAll,
 * GetDeviceInfo and GetPhoneIP answer from that local list by serial number. They therefore see
 * only devices whose connected event has arrived and whose disconnected event has not, and nothing
 * is filled in until Init has run.
 */
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using calriVio.AndroidCore.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Apple.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android
{
    public class AndroidDeviceMonitorSerivce : IAndroidDeviceMonitor
    {
        /// <summary>
        /// Filled by Instance_DeviceConnectedEvent and shrunk by Instance_DeviceDisconnectedEvent;
        /// the query methods search it by SerialNumber.
        /// </summary>
        List<ConnectModel> Connections { get; } = new List<ConnectModel>();

        public void Init()
        {
            // The subscriptions are made before StartMontor so that events raised once monitoring
            // begins already have handlers. Each call adds another set of handlers to the
            // singleton, so calling Init twice makes every event run twice here.
            DeviceConnection.Instance.DeviceConnectedEvent += (i) => { Instance_DeviceConnectedEvent(i); };
            DeviceConnection.Instance.FindDeviceByRadarEvent += (i) => { Instance_FindDeviceByRadarEvent(i); };
            DeviceConnection.Instance.DeviceDisconnectedEvent += (i) => { Instance_DeviceDisconnectedEvent(i); };
            DeviceConnection.Instance.DeviceConnectingMessageEvent += (i, j) => { Instance_DeviceConnectingMessageEvent(i, j); };
            DeviceConnection.Instance.DeviceMessageEvent += (i) => { Instance_DeviceMessageEvent(i); };
            DeviceConnection.Instance.DeviceConnectFailedEvent += Instance_DeviceConnectFailedEvent;
            DeviceConnection.Instance.StartMontor();
        }

        /// <summary>
        /// DeviceConnection.OnDeviceConnectFailed hands this return value back to its caller (the
        /// last handler's value when several are attached). True is returned whether or not anyone
        /// listens to ConnectErrorNotification.
        /// </summary>
        private bool Instance_DeviceConnectFailedEvent(ConnectErrorModel arg)
        {
            ConnectErrorNotification?.Invoke(this, arg);
            return true;
        }


      
        #region "equipment manager"

        /// <summary>
        /// Serial numbers in the order their connected events arrived; an empty list when nothing
        /// is connected.
        /// </summary>
        public List<string> GetDeviceAll()
        {
            return Connections.Select(new Func<ConnectModel, string>(i => i.SerialNumber)).ToList();
        }
        /// <summary>
        /// Returns an empty dictionary for a blank serial or one not in Connections, and the match
        /// is exact and case-sensitive. When a device is found the same eight keys are always
        /// added, but values can be null, for example when DeviceBaseData is null.
        /// </summary>
        public Dictionary<string, object> GetDeviceInfo(string devPtr)
        {

            Dictionary<string, object> infos = new Dictionary<string, object>();
            if (string.IsNullOrWhiteSpace(devPtr))
                return infos;
            //get currentu connectmodel
            if (Connections.Any(i => i.SerialNumber == devPtr))
            {
                ConnectModel connectModel = Connections.FirstOrDefault(i => i.SerialNumber == devPtr);

                if (connectModel != null)
                {
                    infos.Add("DeviceName", connectModel.DeviceName);
                    infos.Add("ProductType", connectModel.DeviceBaseData?.deviceModel);
                    infos.Add("ProductBrand", connectModel.DeviceBaseData?.deviceBrand);
                    infos.Add("SerialNumber", connectModel.SerialNumber);
                    infos.Add("IPAddressPort", connectModel.IPAddressPort);
                    infos.Add("ProductVersion", connectModel.DeviceBaseData?.androidVersion);
                    // Only the first storage entry is reported. An empty or null DeviceStorage list
                    // gives a null value.
                    infos.Add("TotalDataAvailable", connectModel.DeviceStorage?.Select(s => s.available.ToString()).FirstOrDefault());
                    // The same first-entry rule applies here: with storage entries whose totalSize
                    // are 64 and 128, the value is "64".
                    infos.Add("TotalDiskCapacity", connectModel.DeviceStorage?.Select(s => s.totalSize.ToString()).FirstOrDefault());
                }
            }
            return infos;
        }

        /// <summary>
        /// Returns an empty string for a blank or unknown serial; otherwise IPAddressPort as
        /// stored, which may itself be null or empty.
        /// </summary>
        public string  GetPhoneIP(string devPtr)
        {
            string ipAddress = "";
            if (string.IsNullOrWhiteSpace(devPtr))
                return ipAddress;
            //get currentu connectmodel
            if (Connections.Any(i => i.SerialNumber == devPtr))
            {
                ConnectModel connectModel = Connections.FirstOrDefault(i => i.SerialNumber == devPtr);

                if (connectModel != null)
                {
                    ipAddress = connectModel.IPAddressPort;
                   
                }
            }
            return ipAddress;
        }

        #endregion

        #region Notification

        public event EventHandler<NormalConnectionEventArgs> NormalConnectionNotification;
        public event EventHandler<DisConnectionEventArgs> DisConnectionNotification;
        public event EventHandler<ConnectErrorModel> ConnectErrorNotification;
        public event EventHandler<MessageModel> DeviceMessageEventNotification;

        #endregion

        #region Tools
        private void Instance_DeviceMessageEvent(MessageModel message)
        {
            DeviceMessageEventNotification?.Invoke(this, message);
        }

        private void Instance_DeviceConnectingMessageEvent(Android.Enum.Connect.ConnectMessageType messageType, ConnectModel connection)
        {

        }

        private void Instance_DeviceDisconnectedEvent(ConnectModel connection)
        {
            // Every entry whose serial matches ignoring case is removed. FindAll returns a
            // separate list, so removing from Connections inside ForEach does not disturb the
            // iteration. The notification uses connection.SerialNumber, which
            // DeviceConnection.RemoveDevice has already set to the stored casing.
            Connections.FindAll(I => I.SerialNumber.ToUpper() == connection.SerialNumber.ToUpper()).ForEach(I => Connections.Remove(I));
            OnDisConnectionNotification(new DisConnectionEventArgs(connection.SerialNumber));
        }

        private void Instance_FindDeviceByRadarEvent(ConnectModel connection)
        {

        }

        private void Instance_DeviceConnectedEvent(ConnectModel connection)
        {

            // No duplicate check is made here, because DeviceConnection.OnDeviceConnected raises
            // this event only the first time a serial number is stored.
            Connections.Add(connection);
            // Sends code 1 (USB) for a ConnectedType.USB connection and 2 for any other type.
            OnNormalConnectionNotification(connection.ConnectType == ConnectedType.USB ? new NormalConnectionEventArgs(connection.SerialNumber, 1) :
                    new NormalConnectionEventArgs(connection.SerialNumber, 2));
        }

        /// <summary>
        /// Virtual so a derived class can extend the notification; an override must call the base
        /// method for subscribers to still receive it.
        /// </summary>
        protected virtual void OnNormalConnectionNotification(NormalConnectionEventArgs e)
        {
            NormalConnectionNotification?.Invoke(this, e);
        }

        protected virtual void OnDisConnectionNotification(DisConnectionEventArgs e)
        {
            DisConnectionNotification?.Invoke(this, e);
        }



        #endregion

        /// <summary>
        /// Asks every connected device's socket manager to disconnect. Connections is not changed
        /// here and only shrinks through Instance_DeviceDisconnectedEvent.
        /// </summary>
        public void DisconnectAllDevices()
        {
            DeviceConnection.Instance.DisconnectAllDevices();
        }
    }
}
