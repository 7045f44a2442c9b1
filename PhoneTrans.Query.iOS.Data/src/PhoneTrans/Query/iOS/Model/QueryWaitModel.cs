/*
 * Per-device query state: the category to read, an optional backup path and password, a cancel
 * flag, and a cached music track set guarded by its own lock object.
 */
using System;

using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Query.iOS.Data.Device;

namespace PhoneTrans.Query.iOS.Model
{
    class QueryWaitModel
    {
        public Object LockQuery { get; set; } = new object();
        public string BackupPath { get; set; }
        public string Password { get; set; }
        public string DeviceNumber { get; set; }
        public MenuItemCategory QueryType { get; set; }
        public TrackRepository TrackData { get; set; }

        // the query is cancel
        public bool IsCancel { get; set; }
    }
}
