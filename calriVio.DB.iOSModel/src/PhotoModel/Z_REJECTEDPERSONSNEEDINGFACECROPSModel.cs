/*
 * Holds one link row joining a Z_17REJECTEDFACESNEEDINGFACECROPS key to a
 * Z_44REJECTEDPERSONSNEEDINGFACECROPS key; neither may be null.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_REJECTEDPERSONSNEEDINGFACECROPSModel
    {
        public long Z_17REJECTEDFACESNEEDINGFACECROPS { get; set; }

        public long Z_44REJECTEDPERSONSNEEDINGFACECROPS { get; set; }
    }
}
