/*
 * Registers maps in both directions between the browser history tables of DBv9 through DBv15 and
 * one shared model per table, so callers can read and write history without knowing the backup's
 * version. Each version block covers history_items, metadata, history_tombstones and
 * history_visits, and up to DBv14 also sqlite_sequence. A map is looked up by the source object's
 * runtime type, so every version needs its own pairs even though the target models are shared.
 */
using AutoMapper;
using calriVio.DB.iOSModel.SafariHistoryModel;
 

namespace calriVio.DB.Mapper.Profiles
{
    public class SafariHistoryMapProfile : Profile
    {
        /// <summary>
        /// A record moves between versions in two steps. For example, a DBv9 history_items is
        /// mapped into history_itemsModel, and that model is then mapped into a DBv15
        /// history_items; both pairs are registered in this profile.
        /// </summary>
        public SafariHistoryMapProfile()
        {
            // Safari History Mapper Profile
            CreateMap<DBv9.Entity.SafariHistoryEntity.history_items, history_itemsModel>();
            // The model-to-entity maps are used when models are written back. Members are matched
            // by name, and destination members with no matching source keep their default values.
            CreateMap<history_itemsModel, DBv9.Entity.SafariHistoryEntity.history_items>();

            CreateMap<DBv9.Entity.SafariHistoryEntity.metadata, metadataModel>();
            CreateMap<metadataModel, DBv9.Entity.SafariHistoryEntity.metadata>();

            // sqlite_sequence is SQLite's internal table that stores the highest AUTOINCREMENT key
            // issued for each table. It is mapped the same way as the data tables.
            CreateMap<DBv9.Entity.SafariHistoryEntity.sqlite_sequence, sqlite_sequenceModel>();
            CreateMap<sqlite_sequenceModel, DBv9.Entity.SafariHistoryEntity.sqlite_sequence>();

            CreateMap<DBv9.Entity.SafariHistoryEntity.history_tombstones, history_tombstonesModel>();
            CreateMap<history_tombstonesModel, DBv9.Entity.SafariHistoryEntity.history_tombstones>();

            // A DBv9 history_visits passed to Mapper<history_visitsModel> selects this pair. A
            // DBv10 history_visits selects the pair in the next block instead, because the match
            // is made on the exact runtime type.
            CreateMap<DBv9.Entity.SafariHistoryEntity.history_visits, history_visitsModel>();
            CreateMap<history_visitsModel,DBv9.Entity.SafariHistoryEntity.history_visits >();

            // Each following block registers the same pairs again for the next version's entity
            // namespace. Only the namespace prefix differs between blocks.
// MISSING_ENTITIES is never defined: its blocks map entity classes that no part declares.
#if MISSING_ENTITIES
            CreateMap<DBv10.Entity.SafariHistoryEntity.history_items, history_itemsModel>();
            CreateMap<history_itemsModel, DBv10.Entity.SafariHistoryEntity.history_items>();

            CreateMap<DBv10.Entity.SafariHistoryEntity.metadata, metadataModel>();
            CreateMap<metadataModel, DBv10.Entity.SafariHistoryEntity.metadata>();

            CreateMap<DBv10.Entity.SafariHistoryEntity.sqlite_sequence, sqlite_sequenceModel>();
            CreateMap<sqlite_sequenceModel, DBv10.Entity.SafariHistoryEntity.sqlite_sequence>();

            CreateMap<DBv10.Entity.SafariHistoryEntity.history_tombstones, history_tombstonesModel>();
            CreateMap<history_itemsModel, DBv10.Entity.SafariHistoryEntity.history_items>();

            CreateMap<DBv10.Entity.SafariHistoryEntity.history_visits, history_visitsModel>();
            CreateMap<history_visitsModel, DBv10.Entity.SafariHistoryEntity.history_visits>();


            CreateMap<DBv11.Entity.SafariHistoryEntity.history_items, history_itemsModel>();
            CreateMap<history_itemsModel, DBv11.Entity.SafariHistoryEntity.history_items>();

            CreateMap<DBv11.Entity.SafariHistoryEntity.metadata, metadataModel>();
            CreateMap<metadataModel, DBv11.Entity.SafariHistoryEntity.metadata>();

            CreateMap<DBv11.Entity.SafariHistoryEntity.sqlite_sequence, sqlite_sequenceModel>();
            CreateMap<sqlite_sequenceModel, DBv11.Entity.SafariHistoryEntity.sqlite_sequence>();

            CreateMap<DBv11.Entity.SafariHistoryEntity.history_tombstones, history_tombstonesModel>();
            CreateMap<history_itemsModel, DBv11.Entity.SafariHistoryEntity.history_items>();

            CreateMap<DBv11.Entity.SafariHistoryEntity.history_visits, history_visitsModel>();
            CreateMap<history_visitsModel, DBv11.Entity.SafariHistoryEntity.history_visits>();
#endif




            // The DBv12 entities share the same model types. A column that was added or dropped in
            // this version only changes which members find a name match.
            CreateMap<DBv12.Entity.SafariHistoryEntity.history_items, history_itemsModel>();
            CreateMap<history_itemsModel, DBv12.Entity.SafariHistoryEntity.history_items>();

            CreateMap<DBv12.Entity.SafariHistoryEntity.metadata, metadataModel>();
            CreateMap<metadataModel, DBv12.Entity.SafariHistoryEntity.metadata>();

            CreateMap<DBv12.Entity.SafariHistoryEntity.sqlite_sequence, sqlite_sequenceModel>();
            CreateMap<sqlite_sequenceModel, DBv12.Entity.SafariHistoryEntity.sqlite_sequence>();

            CreateMap<DBv12.Entity.SafariHistoryEntity.history_tombstones, history_tombstonesModel>();
            CreateMap<history_tombstonesModel, DBv12.Entity.SafariHistoryEntity.history_tombstones>();

            CreateMap<DBv12.Entity.SafariHistoryEntity.history_visits, history_visitsModel>();
            CreateMap<history_visitsModel, DBv12.Entity.SafariHistoryEntity.history_visits>();


#if MISSING_ENTITIES
            CreateMap<DBv13.Entity.SafariHistoryEntity.history_items, history_itemsModel>();
            CreateMap<history_itemsModel, DBv13.Entity.SafariHistoryEntity.history_items>();

            CreateMap<DBv13.Entity.SafariHistoryEntity.metadata, metadataModel>();
            CreateMap<metadataModel, DBv13.Entity.SafariHistoryEntity.metadata>();

            CreateMap<DBv13.Entity.SafariHistoryEntity.sqlite_sequence, sqlite_sequenceModel>();
            CreateMap<sqlite_sequenceModel, DBv13.Entity.SafariHistoryEntity.sqlite_sequence>();

            CreateMap<DBv13.Entity.SafariHistoryEntity.history_tombstones, history_tombstonesModel>();
            CreateMap<history_itemsModel, DBv13.Entity.SafariHistoryEntity.history_items>();

            CreateMap<DBv13.Entity.SafariHistoryEntity.history_visits, history_visitsModel>();
            CreateMap<history_visitsModel, DBv13.Entity.SafariHistoryEntity.history_visits>();
#endif




            // DBv14 is the last version whose sqlite_sequence table is mapped.
            CreateMap<DBv14.Entity.SafariHistoryEntity.history_items, history_itemsModel>();
            CreateMap<history_itemsModel, DBv14.Entity.SafariHistoryEntity.history_items>();

            CreateMap<DBv14.Entity.SafariHistoryEntity.metadata, metadataModel>();
            CreateMap<metadataModel, DBv14.Entity.SafariHistoryEntity.metadata>();

            CreateMap<DBv14.Entity.SafariHistoryEntity.sqlite_sequence, sqlite_sequenceModel>();
            CreateMap<sqlite_sequenceModel, DBv14.Entity.SafariHistoryEntity.sqlite_sequence>();

            CreateMap<DBv14.Entity.SafariHistoryEntity.history_tombstones, history_tombstonesModel>();
            CreateMap<history_tombstonesModel, DBv14.Entity.SafariHistoryEntity.history_tombstones>();

            CreateMap<DBv14.Entity.SafariHistoryEntity.history_visits, history_visitsModel>();
            CreateMap<history_visitsModel, DBv14.Entity.SafariHistoryEntity.history_visits>();

 

      


            // The DBv15 block registers no sqlite_sequence pair, so a request to map a
            // sqlite_sequence object of this version, in either direction, fails when the call is
            // made.
            CreateMap<DBv15.Entity.SafariHistoryEntity.history_items, history_itemsModel>();
            CreateMap<history_itemsModel, DBv15.Entity.SafariHistoryEntity.history_items>();

            CreateMap<DBv15.Entity.SafariHistoryEntity.metadata, metadataModel>();
            CreateMap<metadataModel, DBv15.Entity.SafariHistoryEntity.metadata>();

            CreateMap<DBv15.Entity.SafariHistoryEntity.history_tombstones, history_tombstonesModel>();
            CreateMap<history_tombstonesModel, DBv15.Entity.SafariHistoryEntity.history_tombstones>();

            CreateMap<DBv15.Entity.SafariHistoryEntity.history_visits, history_visitsModel>();
            CreateMap<history_visitsModel, DBv15.Entity.SafariHistoryEntity.history_visits>();

        }
    }
}
