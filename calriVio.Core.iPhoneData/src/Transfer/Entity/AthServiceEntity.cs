/*
 * The session with the device's sync host: the connection handle and the values sent with the
 * host information (library id, iTunes version, computer name), plus the CoreFoundation constants
 * the messages are built with.
 */
using System;

namespace calriVio.Core.iPhoneData.Transfer.Entity
{
    public class AthServiceEntity
    {
        public long ThreadValue { get; set; }
        public string iTunesVer { get; set; }
        public string iTunesLibID { get; set; }
        public string ComputerName { get; set; }
        public IntPtr CFBoolean { get; set; }
        public IntPtr kCFTypeDictionaryKeyCallBacks { get; set; }
        public IntPtr kCFTypeDictionaryValueCallBacks { get; set; }
    }
}
