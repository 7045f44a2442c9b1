/*
 * Registers maps in both directions between the voicemail database tables of DBv7 through DBv15
 * and shared models, with one region per version. Every region maps voicemail and
 * _SqliteDatabaseProperties both ways, and the DBv10 to DBv14 regions also map sqlite_sequence.
 * The entity namespace is spelled VoicemailEntity for DBv7, DBv8 and DBv15, and VoiceMailEntity
 * for DBv9 to DBv14, so a copied region must keep the spelling its own version uses.
 */
using AutoMapper;
using calriVio.DB.iOSModel.VoiceMail;

namespace calriVio.DB.Mapper.Profiles
{
    public class VoiceMailMapProfile : Profile
    {
        public VoiceMailMapProfile()
        {
            #region IOS7

            // The model-to-entity map is registered first here and the reverse map after it. The
            // order of registration has no effect on how maps are looked up.
// MISSING_ENTITIES is never defined: its blocks map entity classes that no part declares.
#if MISSING_ENTITIES
            CreateMap<voicemailModel, DBv7.Entity.VoicemailEntity.voicemail>();

            // _SqliteDatabaseProperties maps to one model shared by all versions, so its rows
            // convert the same way whichever backup they come from.
            CreateMap<_SqliteDatabasePropertiesModel, DBv7.Entity.VoicemailEntity._SqliteDatabaseProperties>();

            CreateMap<DBv7.Entity.VoicemailEntity._SqliteDatabaseProperties, _SqliteDatabasePropertiesModel>();

            CreateMap<DBv7.Entity.VoicemailEntity.voicemail, voicemailModel>();
#endif

            #endregion IOS7

            #region IOS8

            // The DBv8 pairs mirror DBv7. A DBv8 voicemail passed to Mapper<voicemailModel> uses
            // the pair registered below, which is selected by the object's runtime type.
            CreateMap<voicemailModel, DBv8.Entity.VoicemailEntity.voicemail>();

            CreateMap<_SqliteDatabasePropertiesModel, DBv8.Entity.VoicemailEntity._SqliteDatabaseProperties>();

            CreateMap<DBv8.Entity.VoicemailEntity._SqliteDatabaseProperties, _SqliteDatabasePropertiesModel>();

            CreateMap<DBv8.Entity.VoicemailEntity.voicemail, voicemailModel>();

            #endregion IOS8

            #region IOS9

            // From DBv9 onward, the entity namespace is spelled VoiceMailEntity, with a capital M.
            CreateMap<voicemailModel, DBv9.Entity.VoiceMailEntity.voicemail>();

            CreateMap<_SqliteDatabasePropertiesModel, DBv9.Entity.VoiceMailEntity._SqliteDatabaseProperties>();

            CreateMap<DBv9.Entity.VoiceMailEntity._SqliteDatabaseProperties, _SqliteDatabasePropertiesModel>();

            CreateMap<DBv9.Entity.VoiceMailEntity.voicemail, voicemailModel>();



            #endregion IOS9

            #region IOS10

            // A voicemail can move between versions through voicemailModel. For example, a DBv10
            // record is mapped to the model, and the model is then mapped to a DBv14 entity, since
            // both pairs exist.
#if MISSING_ENTITIES
            CreateMap<voicemailModel, DBv10.Entity.VoiceMailEntity.voicemail>();
            CreateMap<DBv10.Entity.VoiceMailEntity.voicemail, voicemailModel>();
            CreateMap<_SqliteDatabasePropertiesModel, DBv10.Entity.VoiceMailEntity._SqliteDatabaseProperties>();

            CreateMap<DBv10.Entity.VoiceMailEntity._SqliteDatabaseProperties, _SqliteDatabasePropertiesModel>();

            // sqlite_sequence is SQLite's table of the last AUTOINCREMENT value issued for each
            // table. It is mapped only in the DBv10 to DBv14 regions.
            CreateMap<sqlite_sequenceModel, DBv10.Entity.VoiceMailEntity.sqlite_sequence>();
            CreateMap<DBv10.Entity.VoiceMailEntity.sqlite_sequence, sqlite_sequenceModel>();
#endif

            #endregion IOS10
            #region IOS11

#if MISSING_ENTITIES
            CreateMap<voicemailModel, DBv11.Entity.VoiceMailEntity.voicemail>();
            CreateMap<DBv11.Entity.VoiceMailEntity.voicemail, voicemailModel>();
            CreateMap<_SqliteDatabasePropertiesModel, DBv11.Entity.VoiceMailEntity._SqliteDatabaseProperties>();

            CreateMap<DBv11.Entity.VoiceMailEntity._SqliteDatabaseProperties, _SqliteDatabasePropertiesModel>();

            CreateMap<sqlite_sequenceModel, DBv11.Entity.VoiceMailEntity.sqlite_sequence>();
            CreateMap<DBv11.Entity.VoiceMailEntity.sqlite_sequence, sqlite_sequenceModel>();
#endif
            #endregion IOS11

            #region IOS12
            // Members are paired by name. A column that a version lacks is left at its default
            // value on the destination.
            CreateMap<voicemailModel, DBv12.Entity.VoiceMailEntity.voicemail>();
            CreateMap<DBv12.Entity.VoiceMailEntity.voicemail, voicemailModel>();
            CreateMap<_SqliteDatabasePropertiesModel, DBv12.Entity.VoiceMailEntity._SqliteDatabaseProperties>();

            CreateMap<DBv12.Entity.VoiceMailEntity._SqliteDatabaseProperties, _SqliteDatabasePropertiesModel>();

            CreateMap<sqlite_sequenceModel, DBv12.Entity.VoiceMailEntity.sqlite_sequence>();
            CreateMap<DBv12.Entity.VoiceMailEntity.sqlite_sequence, sqlite_sequenceModel>();

            #endregion IOS12

            #region ios13
#if MISSING_ENTITIES
            CreateMap<voicemailModel, DBv13.Entity.VoiceMailEntity.voicemail>();
            CreateMap<DBv13.Entity.VoiceMailEntity.voicemail, voicemailModel>();
            CreateMap<_SqliteDatabasePropertiesModel, DBv13.Entity.VoiceMailEntity._SqliteDatabaseProperties>();

            CreateMap<DBv13.Entity.VoiceMailEntity._SqliteDatabaseProperties, _SqliteDatabasePropertiesModel>();

            CreateMap<sqlite_sequenceModel, DBv13.Entity.VoiceMailEntity.sqlite_sequence>();
            CreateMap<DBv13.Entity.VoiceMailEntity.sqlite_sequence, sqlite_sequenceModel>();
#endif
            #endregion
            #region Ios14
            // DBv14 is the last region that has a sqlite_sequence pair.
            CreateMap<voicemailModel, DBv14.Entity.VoiceMailEntity.voicemail>();
            CreateMap<DBv14.Entity.VoiceMailEntity.voicemail, voicemailModel>();
            CreateMap<_SqliteDatabasePropertiesModel, DBv14.Entity.VoiceMailEntity._SqliteDatabaseProperties>();

            CreateMap<DBv14.Entity.VoiceMailEntity._SqliteDatabaseProperties, _SqliteDatabasePropertiesModel>();

            CreateMap<sqlite_sequenceModel, DBv14.Entity.VoiceMailEntity.sqlite_sequence>();
            CreateMap<DBv14.Entity.VoiceMailEntity.sqlite_sequence, sqlite_sequenceModel>();
            #endregion
            #region Ios15
            // DBv15 goes back to the VoicemailEntity spelling and registers no sqlite_sequence
            // pair, so a request for that mapping fails when the call is made.
            CreateMap<voicemailModel, DBv15.Entity.VoicemailEntity.voicemail>();
            CreateMap<DBv15.Entity.VoicemailEntity.voicemail, voicemailModel>();
            CreateMap<_SqliteDatabasePropertiesModel, DBv15.Entity.VoicemailEntity._SqliteDatabaseProperties>();

            CreateMap<DBv15.Entity.VoicemailEntity._SqliteDatabaseProperties, _SqliteDatabasePropertiesModel>();

            #endregion

        }
    }
}
