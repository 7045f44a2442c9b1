/*
 * Maps Z_METADATA. Z_VERSION is required, while Z_UUID and the raw Z_PLIST bytes may be null.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_METADATA
    {
        public Int64 Z_VERSION { get; set; }           // INTEGER
        public string Z_UUID { get; set; }           // VARCHAR(255)
        public byte[] Z_PLIST { get; set; }           // BLOB
    }
}
