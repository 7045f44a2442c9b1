/*
 * Registers maps in both directions between the reminder tables of DBv13, DBv14 and DBv15 and one
 * shared set of models, so code above the version layer only handles the models. The ZREMCDOBJECT
 * and Z_PRIMARYKEY entities of each version each get a map to and from the same model type.
 */
using AutoMapper;
using calriVio.DB.iOSModel.ReminderModel;

namespace calriVio.DB.Mapper.Profiles
{
    public class ReminderMapProfile : Profile
    {
        public ReminderMapProfile()
        {

            CreateMap<DBv15.Entity.ReminderEntity.ZREMCDOBJECT, ZREMCDOBJECTModel>();
            CreateMap<DBv15.Entity.ReminderEntity.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();

            CreateMap<ZREMCDOBJECTModel, DBv15.Entity.ReminderEntity.ZREMCDOBJECT>();
            CreateMap<Z_PRIMARYKEYModel, DBv15.Entity.ReminderEntity.Z_PRIMARYKEY>();
            
            CreateMap<DBv14.Entity.ReminderEntity.ZREMCDOBJECT, ZREMCDOBJECTModel>();
            CreateMap<DBv14.Entity.ReminderEntity.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();

            CreateMap<ZREMCDOBJECTModel, DBv14.Entity.ReminderEntity.ZREMCDOBJECT>();
            CreateMap<Z_PRIMARYKEYModel,DBv14.Entity.ReminderEntity.Z_PRIMARYKEY >();


            // Members are paired by name. A column that exists in only one version keeps its
            // default value on the destination when a record is mapped across.
// MISSING_ENTITIES is never defined: its blocks map entity classes that no part declares.
#if MISSING_ENTITIES
            CreateMap<DBv13.Entity.ReminderEntity.ZREMCDOBJECT, ZREMCDOBJECTModel>();
            CreateMap<DBv13.Entity.ReminderEntity.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
                      
            CreateMap<ZREMCDOBJECTModel, DBv13.Entity.ReminderEntity.ZREMCDOBJECT>();
            CreateMap<Z_PRIMARYKEYModel, DBv13.Entity.ReminderEntity.Z_PRIMARYKEY>();
#endif

        }



    }
}
