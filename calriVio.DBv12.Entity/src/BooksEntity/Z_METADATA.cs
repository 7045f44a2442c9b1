/*
 * Holds Z_METADATA: a required Z_VERSION integer, a text Z_UUID and raw Z_PLIST bytes.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.BooksEntity
{
    public class Z_METADATA
    {
        public Int64 Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
