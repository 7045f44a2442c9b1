using calriVio.Core.iPhoneConnector;
using calriVio.Core.iTunesSupport.Application;
using calriVio.Service.AppQuery.Models;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.Service.AppQuery.iOS
{
    /// <summary>
    /// The apps installed on a connected Apple device, read through its installation proxy
    /// (AppManager). The last list read from each device is kept under its serial number.
    /// </summary>
    public class QueryDevice
    {
        public static QueryDevice Instance { get; } = new QueryDevice();

        private readonly Dictionary<string, List<DeviceAppModel>> _deviceApps = new Dictionary<string, List<DeviceAppModel>>();

        /// <summary>
        /// Reads the device's apps again and keeps the list for the device.
        /// </summary>
        public List<DeviceAppModel> QueryApp(IPhone iPhone)
        {
            var apps = QueryAppEntity(iPhone).Select(p => new DeviceAppModel()
            {
                DisplayName = p.AppName,
                BundleID = p.AppKey,
                AppStoreID = p.AppStoreID,
                DisplayVersion = p.Version,
                DisplayShortVersion = p.ShortVersion,
                StoreFront = p.AppStroreFront,
                SalableAdumID = p.TrackId,
                Size = p.AppSize,
                DocumentSize = p.DocumentSize,
                MetaData = p.iTunesMetadata,
            }).ToList();
            lock (_deviceApps)
            {
                _deviceApps[iPhone.SerialNumber] = apps;
            }
            return apps;
        }

        /// <summary>
        /// The list last read from the device with this serial number; empty when none was read.
        /// </summary>
        public List<DeviceAppModel> QueryApp(string serialNumber)
        {
            lock (_deviceApps)
            {
                return _deviceApps.TryGetValue(serialNumber, out var apps) ? apps : new List<DeviceAppModel>();
            }
        }

        /// <summary>
        /// The device's apps as the installation proxy describes them; empty when it can't be read.
        /// </summary>
        public List<ApplicationEntry> QueryAppEntity(IPhone iPhone)
        {
            return new AppManager(iPhone).GetAppInfos() ?? new List<ApplicationEntry>();
        }

        public byte[] GetAppIconBytes(IPhone iPhone, string appKey)
        {
            return new AppInfoTools(iPhone).GetAppIconData(appKey);
        }
    }
}
