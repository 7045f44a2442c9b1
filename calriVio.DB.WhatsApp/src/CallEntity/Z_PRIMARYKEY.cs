namespace calriVio.DB.WhatsApp.CallEntity
{
    /**********db source code**********************
    CREATE TABLE Z_PRIMARYKEY(Z_ENT INTEGER PRIMARY KEY AUTOINCREMENT, Z_NAME VARCHAR, Z_SUPER INTEGER, Z_MAX INTEGER);
    ***********************************************/

    public class Z_PRIMARYKEY
    {
        public int Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public int? Z_SUPER { get; set; }
        public int? Z_MAX { get; set; }
    }
}
