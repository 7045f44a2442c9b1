/*
 * Holds one link row joining a Z_3REPRESENTATIVEASSETS key to a
 * Z_40MEMORIESBEINGREPRESENTATIVEASSETS key; both are required.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_MEMORIESBEINGREPRESENTATIVEASSETSModel
    {
        public long Z_3REPRESENTATIVEASSETS { get; set; }

        public long Z_40MEMORIESBEINGREPRESENTATIVEASSETS { get; set; }
    }
}
