/*
 * Picks the playlist change handler for a connected device: devices flagged IsAirSync get the
 * above-iOS5 handler, and other iOS devices are split by system version. A null device, or a
 * device that is neither, yields null.
 */
using System;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneConnector;

namespace calriVio.Core.iPhoneData.Parsers.SyncPlaylist
{
    public class SyncPlaylistFactory
    {
        public static ISyncPlaylistToCDB GetSyncInstance(IPod _iPod)
        {
            if (_iPod != null)
            {
                if (_iPod.DeviceInfo.IsAirSync)//above iOS5
                {
                    return new SyncPlaylistToCDB_AboveIOS5(_iPod);
                }else if(_iPod.DeviceInfo.IsIosDevice)
                {
                    // The version string must be in dotted numeric form, or the Version
                    // constructor throws; for example "3.1.3" is below "4.0" and selects the
                    // below-iOS4 handler.
                    if (new Version(_iPod.DeviceInfo.Version) < new Version("4.0")) //below iOS4
                    {
                        return new SnycPlaylistToCDB_BelowIOS4(_iPod);
                    }
                    return new SyncPlaylistToCDB_BelowIOS5(_iPod);
                }
            }
            return null;
        }
    }
}
