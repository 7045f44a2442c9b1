/*
 * Stand-in for the Windows Portable Devices (MTP) access that PortableDeviceManager works on. The
 * Windows device API and a phone in MTP mode are not rebuilt here: Refresh finds no portable
 * device, and a device object, were one made, opens nothing and holds no content. Only the
 * members PortableDeviceManager calls are present.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace calriVio.AndroidCore.Android.Protable
{
    public class PortableDeviceCollection : Collection<PortableDevice>
    {
        /// <summary>
        /// Lists the portable devices attached to this computer: none here.
        /// </summary>
        public void Refresh()
        {
            Clear();
        }
    }

    public class PortableDevice
    {
        public string DeviceId { get; set; }

        public string SerialNumber { get; set; }

        public bool IsAppleDevice { get; set; }

        public PortableDeviceFolder DeviceFolder { get; set; }

        /// <summary>
        /// False: there is no device to open.
        /// </summary>
        public bool Connect()
        {
            return false;
        }

        public void Disconnect()
        {
        }

        public bool CheckExistContent()
        {
            return false;
        }

        public void ReadWindowPortableDeviceTagInfo()
        {
        }

        public PortableDeviceFolder GetContents()
        {
            return new PortableDeviceFolder();
        }
    }

    public class PortableDeviceObject
    {
    }

    public class PortableDeviceFolder : PortableDeviceObject
    {
        public IList<PortableDeviceObject> Files { get; } = new List<PortableDeviceObject>();
    }

    public class PortableDeviceFile : PortableDeviceObject
    {
    }
}
