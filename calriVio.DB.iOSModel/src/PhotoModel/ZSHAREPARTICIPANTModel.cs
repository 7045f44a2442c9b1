/*
 * Holds one share-participant row: required Z_PK, nullable acceptance status, role, permission and
 * current-user flag, the nullable ZSHARE and Z51_SHARE keys, contact strings and ZNAMECOMPONENTS
 * as undecoded bytes.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// ZSHARE and Z51_SHARE are two separate nullable numbers with nothing keeping them equal, so
    /// code that finds a participant's share must choose which one it reads and handle either being
    /// null. ZEMAILADDRESS and ZPHONENUMBER are kept as given, without format checks.
    /// </summary>
    public class ZSHAREPARTICIPANTModel
    {
        //
        // Summary:
        //     Z_PK
        public long Z_PK { get; set; }
        //
        // Summary:
        //     Z_ENT
        public long? Z_ENT { get; set; }
        //
        // Summary:
        //     Z_OPT
        public long? Z_OPT { get; set; }
        //
        // Summary:
        //     ZACCEPTANCESTATUS
        public long? ZACCEPTANCESTATUS { get; set; }
        //
        // Summary:
        //     ZROLE
        public long? ZROLE { get; set; }
        //
        // Summary:
        //     ZSHARE
        public long? ZSHARE { get; set; }
        //
        // Summary:
        //     ZEMAILADDRESS
        public string ZEMAILADDRESS { get; set; }
        //
        // Summary:
        //     ZPHONENUMBER
        public string ZPHONENUMBER { get; set; }
        //
        // Summary:
        //     ZUSERIDENTIFIER
        public string ZUSERIDENTIFIER { get; set; }
        //
        // Summary:
        //     ZUUID
        public string ZUUID { get; set; }
        //
        // Summary:
        //     ZNAMECOMPONENTS
        public byte[] ZNAMECOMPONENTS { get; set; }
        //
        // Summary:
        //     Z51_SHARE
        public long? Z51_SHARE { get; set; }
        //
        // Summary:
        //     ZISCURRENTUSER
        public long? ZISCURRENTUSER { get; set; }
        //
        // Summary:
        //     ZPERMISSION
        public long? ZPERMISSION { get; set; }
    }
}
