namespace calriVio.DB.WhatsApp.CallEntity
{
    /**********db source code**********************
   CREATE TABLE Z_MODELCACHE(Z_CONTENT);
    ************************************************/
    public class Z_MODELCACHE
    {
        public byte[] Z_CONTENT { get; set; }
    }
}
