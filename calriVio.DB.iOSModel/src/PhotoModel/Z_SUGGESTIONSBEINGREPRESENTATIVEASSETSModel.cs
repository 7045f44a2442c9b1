/*
 * Holds one link row pairing a Z_3REPRESENTATIVEASSETS1 key with a
 * Z_55SUGGESTIONSBEINGREPRESENTATIVEASSETS key, both required.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_SUGGESTIONSBEINGREPRESENTATIVEASSETSModel
    {
        public long Z_3REPRESENTATIVEASSETS1 { get; set; }

        public long Z_55SUGGESTIONSBEINGREPRESENTATIVEASSETS { get; set; }
    }
}
