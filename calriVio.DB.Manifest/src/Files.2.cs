/*
 * Data record for one file row: identifier, domain, relative path, optional flags and raw bytes.
 */
using System;

namespace calriVio.DB.Manifest
{
    public class Files
    {
        public String fileID { set; get; }
        public String domain { set; get; }
        public string relativePath { set; get; }
        public long? flags { set; get; }
        public byte[] file { set; get; }
    }
}
