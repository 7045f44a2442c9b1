/*
 * Maps one face crop row: nullable state and link columns, text identifiers and the crop's stored
 * bytes.
 */
namespace calriVio.DBv13.Entity.PhotoEntity
{
    public class ZFACECROP
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCLOUDDELETESTATE { get; set; }
        public long? ZCLOUDLOCALSTATE { get; set; }
        public long? ZCLOUDTYPE { get; set; }
        public long? ZSTATE { get; set; }
        public long? ZTYPE { get; set; }
        public long? ZASSET { get; set; }
        public long? Z34_ASSET { get; set; }
        public long? ZFACE { get; set; }
        public long? ZPERSON { get; set; }
        public string ZINVALIDMERGECANDIDATEPERSONUUID { get; set; }
        public string ZUUID { get; set; }
        /// <summary>
        /// The stored bytes are kept raw and may be null; nothing here decodes them into an image.
        /// </summary>
        public byte[] ZRESOURCEDATA { get; set; }
    }
}
