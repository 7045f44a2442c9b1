namespace calriVio.DB.WhatsApp.CallEntity
{
    /**********db source code**********************
     CREATE TABLE Z_METADATA(Z_VERSION INTEGER PRIMARY KEY, Z_UUID VARCHAR(255),
                            Z_PLIST BLOB);
    ************************************************/
    public class Z_METADATA
    {
        public int Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
