/*
 * Registers AutoMapper maps in both directions between the call history table entities of each
 * database version and a shared set of models. The v7 and v8 `call` and
 * `_SqliteDatabaseProperties` tables map to `callModel` and `_SqliteDatabasePropertiesModel`. From
 * v9 onward, `ZCALLRECORD` and `Z_PRIMARYKEY` map to `ZCALLRECORDModel` and `Z_PRIMARYKEYModel`,
 * and v12 onward also maps `ZHANDLE` and `Z_2REMOTEPARTICIPANTHANDLES`. Because every version
 * converges on the same model types, a row read through one version's map can be written through
 * another's, as far as member names line up.
 */
using AutoMapper;
// MISSING_ENTITIES is never defined: its blocks map entity classes that no part declares.
#if MISSING_ENTITIES
using IMEntity=calriVio.DBv7.Entity.CallhistoryEntity;
#endif
using EWCallHistoryEntity=calriVio.DBv8.Entity.CallHistoryEntity;
using IMEntity9 = calriVio.DBv9.Entity.CallHistoryEntity.New;
#if MISSING_ENTITIES
using IMEntity10 = calriVio.DBv10.Entity.CallHistoryEntity;
using IMEntity11 = calriVio.DBv11.Entity.CallHistoryEntity;
#endif
using calriVio.DB.iOSModel.CallHistoryModel;
#if MISSING_ENTITIES
using calriVio.DBv7.Entity.CallhistoryEntity;
#endif
using calriVio.DBv12.Entity.CallHistoryEntity;
#if MISSING_ENTITIES
using calriVio.DBv13.Entity.CallHistoryEntity;
#endif
using calriVio.DBv15.Entity.CallHistoryEntity;

namespace calriVio.DB.Mapper.Profiles
{
    /// <summary>
    /// AutoMapper collects these maps only once the profile is added to a mapper configuration, so
    /// a version pair missing here fails at the `Map` call, not at startup.
    /// </summary>
    public class CallHistoryMapProfile : Profile
    {
        /// <summary>
        /// Each `CreateMap` covers one direction only, so every table needs an entity-to-model and
        /// a model-to-entity registration; dropping either one breaks reading or writing for that
        /// version.
        /// </summary>
        public CallHistoryMapProfile()
        {
            //v7
#if MISSING_ENTITIES
            CreateMap<IMEntity.call, callModel>();
            // Members are paired by name under AutoMapper's default conventions, so a column
            // renamed in one version's entity is left at its default value after mapping unless a
            // member rule is added.
            CreateMap<IMEntity._SqliteDatabaseProperties, _SqliteDatabasePropertiesModel>();
            CreateMap<callModel, IMEntity.call>();
            CreateMap<_SqliteDatabasePropertiesModel, IMEntity._SqliteDatabaseProperties>();
#endif

            //v8
            CreateMap<EWCallHistoryEntity.call, callModel>();
            // v8 reuses the v7 models, so one `callModel` instance can be written into either
            // version's `call` entity.
            CreateMap<EWCallHistoryEntity._SqliteDatabaseProperties, _SqliteDatabasePropertiesModel>();
            CreateMap<callModel, EWCallHistoryEntity.call>();
            CreateMap<_SqliteDatabasePropertiesModel, EWCallHistoryEntity._SqliteDatabaseProperties>();

            //v9 v10 v11
            CreateMap<IMEntity9.ZCALLRECORD, ZCALLRECORDModel>();
            // Three versions share `ZCALLRECORDModel` and `Z_PRIMARYKEYModel`, so each group below
            // only swaps the entity namespace alias.
            CreateMap<IMEntity9.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<Z_PRIMARYKEYModel, IMEntity9.Z_PRIMARYKEY>();
            CreateMap<ZCALLRECORDModel, IMEntity9.ZCALLRECORD>();

            // Same four maps as v9, pointed at the v10 entity types through the `IMEntity10`
            // alias.
#if MISSING_ENTITIES
            CreateMap<IMEntity10.ZCALLRECORD, ZCALLRECORDModel>();
            CreateMap<IMEntity10.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<Z_PRIMARYKEYModel, IMEntity10.Z_PRIMARYKEY>();
            CreateMap<ZCALLRECORDModel, IMEntity10.ZCALLRECORD>();

            CreateMap<IMEntity11.ZCALLRECORD, ZCALLRECORDModel>();
            CreateMap<IMEntity11.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<Z_PRIMARYKEYModel, IMEntity11.Z_PRIMARYKEY>();
            CreateMap<ZCALLRECORDModel, IMEntity11.ZCALLRECORD>();
#endif

            //v12
            CreateMap<calriVio.DBv12.Entity.CallHistoryEntity.ZCALLRECORD, ZCALLRECORDModel>();
            // These two handle tables first appear in the v12 group, so code working on v9–v11
            // data gets no maps for `ZHANDLEModel` or `Z_2REMOTEPARTICIPANTHANDLESModel`.
            CreateMap<calriVio.DBv12.Entity.CallHistoryEntity.Z_2REMOTEPARTICIPANTHANDLES, Z_2REMOTEPARTICIPANTHANDLESModel>();
            CreateMap<calriVio.DBv12.Entity.CallHistoryEntity.ZHANDLE, ZHANDLEModel>();
            CreateMap<calriVio.DBv12.Entity.CallHistoryEntity.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<Z_PRIMARYKEYModel, calriVio.DBv12.Entity.CallHistoryEntity.Z_PRIMARYKEY>();
            CreateMap<ZCALLRECORDModel, calriVio.DBv12.Entity.CallHistoryEntity.ZCALLRECORD>();
            CreateMap<Z_2REMOTEPARTICIPANTHANDLESModel, calriVio.DBv12.Entity.CallHistoryEntity.Z_2REMOTEPARTICIPANTHANDLES>();
            CreateMap<ZHANDLEModel, calriVio.DBv12.Entity.CallHistoryEntity.ZHANDLE>();

            //v13 v14
#if MISSING_ENTITIES
            CreateMap<calriVio.DBv13.Entity.CallHistoryEntity.ZCALLRECORD, ZCALLRECORDModel>();
            // The v12, v13 and v15 namespaces are all imported and declare the same type names, so
            // an unqualified `ZCALLRECORD` would be ambiguous; the full names are required here.
            CreateMap<calriVio.DBv13.Entity.CallHistoryEntity.Z_2REMOTEPARTICIPANTHANDLES, Z_2REMOTEPARTICIPANTHANDLESModel>();
            CreateMap<calriVio.DBv13.Entity.CallHistoryEntity.ZHANDLE, ZHANDLEModel>();
            CreateMap<calriVio.DBv13.Entity.CallHistoryEntity.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<Z_PRIMARYKEYModel, calriVio.DBv13.Entity.CallHistoryEntity.Z_PRIMARYKEY>();
            CreateMap<ZCALLRECORDModel, calriVio.DBv13.Entity.CallHistoryEntity.ZCALLRECORD>();
            CreateMap<Z_2REMOTEPARTICIPANTHANDLESModel, calriVio.DBv13.Entity.CallHistoryEntity.Z_2REMOTEPARTICIPANTHANDLES>();
            CreateMap<ZHANDLEModel, calriVio.DBv13.Entity.CallHistoryEntity.ZHANDLE>();
#endif

            //v15 v16 v17
            CreateMap<ZCALLRECORDModel, calriVio.DBv15.Entity.CallHistoryEntity.ZCALLRECORD>();
            // Model-to-entity maps for v15 come first in this group, followed by the
            // entity-to-model maps.
            CreateMap<Z_2REMOTEPARTICIPANTHANDLESModel, calriVio.DBv15.Entity.CallHistoryEntity.Z_2REMOTEPARTICIPANTHANDLES>();
            CreateMap<ZHANDLEModel, calriVio.DBv15.Entity.CallHistoryEntity.ZHANDLE>();
            CreateMap<Z_PRIMARYKEYModel, calriVio.DBv15.Entity.CallHistoryEntity.Z_PRIMARYKEY>();

            // Reading direction for v15, bringing its rows into the same models used by v9 through
            // v13.
            CreateMap<calriVio.DBv15.Entity.CallHistoryEntity.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<calriVio.DBv15.Entity.CallHistoryEntity.ZCALLRECORD, ZCALLRECORDModel>();
            CreateMap<calriVio.DBv15.Entity.CallHistoryEntity.Z_2REMOTEPARTICIPANTHANDLES, Z_2REMOTEPARTICIPANTHANDLESModel>();
            CreateMap<calriVio.DBv15.Entity.CallHistoryEntity.ZHANDLE, ZHANDLEModel>();

            CreateMap<ZCALLRECORDModel, calriVio.DBv15.Entity.CallHistoryEntity.ZCALLRECORD>();
            CreateMap<Z_2REMOTEPARTICIPANTHANDLESModel, calriVio.DBv15.Entity.CallHistoryEntity.Z_2REMOTEPARTICIPANTHANDLES>();
            CreateMap<ZHANDLEModel, calriVio.DBv15.Entity.CallHistoryEntity.ZHANDLE>();
            CreateMap<Z_PRIMARYKEYModel, calriVio.DBv15.Entity.CallHistoryEntity.Z_PRIMARYKEY>();

            CreateMap<calriVio.DBv15.Entity.CallHistoryEntity.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<calriVio.DBv15.Entity.CallHistoryEntity.ZCALLRECORD, ZCALLRECORDModel>();
            CreateMap<calriVio.DBv15.Entity.CallHistoryEntity.Z_2REMOTEPARTICIPANTHANDLES, Z_2REMOTEPARTICIPANTHANDLESModel>();
            CreateMap<calriVio.DBv15.Entity.CallHistoryEntity.ZHANDLE, ZHANDLEModel>();
        }
    }


}
