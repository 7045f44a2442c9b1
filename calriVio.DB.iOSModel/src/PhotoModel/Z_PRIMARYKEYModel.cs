/*
 * Holds one Z_PRIMARYKEY row: the required Z_ENT number, a Z_NAME string, and nullable Z_SUPER and
 * Z_MAX values, with no key generation done here.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_PRIMARYKEYModel
    {
        //
        // Summary:
        //     Z_ENT
        public long Z_ENT { get; set; }
        //
        // Summary:
        //     Z_NAME
        public string Z_NAME { get; set; }
        //
        // Summary:
        //     Z_SUPER
        public long? Z_SUPER { get; set; }
        //
        // Summary:
        //     Z_MAX
        public long? Z_MAX { get; set; }
    }
}
