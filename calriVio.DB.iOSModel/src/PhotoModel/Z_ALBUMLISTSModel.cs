/*
 * Holds one album-list link row; the two keys are required, while Z_FOK_25ALBUMS is nullable.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_ALBUMLISTSModel
    {
        public long Z_25ALBUMS { get; set; }

        public long Z_2ALBUMLISTS { get; set; }

        public long? Z_FOK_25ALBUMS { get; set; }
    }
}
