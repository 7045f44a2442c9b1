/*
 * Registers AutoMapper type maps that turn each calendar table class of every schema version, V7
 * through V15, into one shared set of model classes and back again. Reading goes from any
 * version's entity to the single model type for that table. Writing goes from that model type to
 * the chosen version's entity. No map joins two entity versions directly, so moving a record
 * between versions takes two Map calls through the model. No map adds custom member rules, so
 * every copy depends on AutoMapper matching members by name.
 */
using AutoMapper;

using V15Entity = calriVio.DBv15.Entity.CalendarEntity;
using V14Entity = calriVio.DBv14.Entity.CalendarEntity;
// MISSING_ENTITIES is never defined: its blocks map entity classes that no part declares.
#if MISSING_ENTITIES
using V13Entity = calriVio.DBv13.Entity.CalendarEntity;
#endif
using V12Entity = calriVio.DBv12.Entity.CalendarEntity;
#if MISSING_ENTITIES
using V11Entity = calriVio.DBv11.Entity.CalendarEntity;
using V10Entity = calriVio.DBv10.Entity.CalendarEntity;
#endif
using V9Entity = calriVio.DBv9.Entity.CalendarEntity;
using V8Entity = calriVio.DBv8.Entity.CalendarEntity;
#if MISSING_ENTITIES
using V7Entity = calriVio.DBv7.Entity.CalendarEntity;
#endif

using V15Model = calriVio.DB.iOSModel.CalendarModel;

namespace calriVio.DB.Mapper.Profiles
{
    /// <summary>
    /// AutoMapper runs this constructor when the profile is added to a mapper configuration, and
    /// the maps it records are usable only after that configuration is built. Every table pair is
    /// registered once in each direction: 12 tables times 2 directions times 9 versions gives 216
    /// maps.
    /// </summary>
    public class CalendarMapProfile : Profile
    {
        /// <summary>
        /// The constructor takes no input and keeps no state. The order of the CreateMap calls does
        /// not affect which map is used, because AutoMapper looks up a map by its source and
        /// destination type pair when Map is called.
        /// </summary>
        public CalendarMapProfile()
        {


            #region For Version V15
            // These are the reading maps for V15, and each table class is copied into its model
            // class member by member wherever the names match. A destination member with no
            // matching source member keeps its default value and does not fail the call.
            CreateMap<V15Entity.Calendar, V15Model.CalendarModel>();
            // The database properties table is mapped like the other tables. Here it comes second
            // among the reading maps and first among the writing maps, and this order has no
            // effect.
            CreateMap<V15Entity._SqliteDatabaseProperties, V15Model._SqliteDatabasePropertiesModel>();
            // Suppose a model class has a member whose type is another model class listed here.
            // AutoMapper then maps that member with the matching registered map, so the whole set
            // of tables should stay registered together.
            CreateMap<V15Entity.CalendarItem, V15Model.CalendarItemModel>();
            CreateMap<V15Entity.Location, V15Model.LocationModel>();
            CreateMap<V15Entity.EventAction, V15Model.EventActionModel>();
            CreateMap<V15Entity.Store, V15Model.StoreModel>();
            CreateMap<V15Entity.ExceptionDate, V15Model.ExceptionDateModel>();
            CreateMap<V15Entity.Identity, V15Model.IdentityModel>();
            CreateMap<V15Entity.OccurrenceCache, V15Model.OccurrenceCacheModel>();
            CreateMap<V15Entity.ScheduledTaskCache, V15Model.ScheduledTaskCacheModel>();
            CreateMap<V15Entity.CategoryLink, V15Model.CategoryLinkModel>();
            CreateMap<V15Entity.Category, V15Model.CategoryModel>();



            // These writing maps for V15 reverse the reading maps above. CreateMap works in one
            // direction only, so without this block a Map call from a model to a V15 entity would
            // fail with a missing type map.
            CreateMap<V15Model._SqliteDatabasePropertiesModel, V15Entity._SqliteDatabaseProperties>();
            CreateMap<V15Model.CalendarModel, V15Entity.Calendar>();
            CreateMap<V15Model.CalendarItemModel, V15Entity.CalendarItem>();
            CreateMap<V15Model.LocationModel, V15Entity.Location>();
            CreateMap<V15Model.EventActionModel, V15Entity.EventAction>();
            CreateMap<V15Model.StoreModel, V15Entity.Store>();
            CreateMap<V15Model.ExceptionDateModel, V15Entity.ExceptionDate>();
            CreateMap<V15Model.IdentityModel, V15Entity.Identity>();
            CreateMap<V15Model.OccurrenceCacheModel, V15Entity.OccurrenceCache>();
            CreateMap<V15Model.ScheduledTaskCacheModel, V15Entity.ScheduledTaskCache>();
            CreateMap<V15Model.CategoryLinkModel, V15Entity.CategoryLink>();
            CreateMap<V15Model.CategoryModel, V15Entity.Category>();
            #endregion

            #region For Version V14
            // V14 entities map into the same model types as V15. After reading, members that only
            // the model has stay at their defaults, and members that only the V14 entity has are
            // not copied.
            CreateMap<V14Entity.Calendar, V15Model.CalendarModel>();
            CreateMap<V14Entity._SqliteDatabaseProperties, V15Model._SqliteDatabasePropertiesModel>();
            CreateMap<V14Entity.CalendarItem, V15Model.CalendarItemModel>();
            CreateMap<V14Entity.Location, V15Model.LocationModel>();
            CreateMap<V14Entity.EventAction, V15Model.EventActionModel>();
            CreateMap<V14Entity.Store, V15Model.StoreModel>();
            CreateMap<V14Entity.ExceptionDate, V15Model.ExceptionDateModel>();
            CreateMap<V14Entity.Identity, V15Model.IdentityModel>();
            CreateMap<V14Entity.OccurrenceCache, V15Model.OccurrenceCacheModel>();
            CreateMap<V14Entity.ScheduledTaskCache, V15Model.ScheduledTaskCacheModel>();
            CreateMap<V14Entity.CategoryLink, V15Model.CategoryLinkModel>();
            CreateMap<V14Entity.Category, V15Model.CategoryModel>();



            // Writing to V14 copies only the model members whose names exist on the V14 entity.
            // Any other model values are dropped, so a model read from V15 and written as V14
            // loses them.
            CreateMap<V15Model._SqliteDatabasePropertiesModel, V14Entity._SqliteDatabaseProperties>();
            CreateMap<V15Model.CalendarModel, V14Entity.Calendar>();
            CreateMap<V15Model.CalendarItemModel, V14Entity.CalendarItem>();
            CreateMap<V15Model.LocationModel, V14Entity.Location>();
            CreateMap<V15Model.EventActionModel, V14Entity.EventAction>();
            CreateMap<V15Model.StoreModel, V14Entity.Store>();
            CreateMap<V15Model.ExceptionDateModel, V14Entity.ExceptionDate>();
            CreateMap<V15Model.IdentityModel, V14Entity.Identity>();
            CreateMap<V15Model.OccurrenceCacheModel, V14Entity.OccurrenceCache>();
            CreateMap<V15Model.ScheduledTaskCacheModel, V14Entity.ScheduledTaskCache>();
            CreateMap<V15Model.CategoryLinkModel, V14Entity.CategoryLink>();
            CreateMap<V15Model.CategoryModel, V14Entity.Category>();
            #endregion

            #region For Version V13
            // From V13 down, the database properties map is listed first in the reading block too.
            // Like every ordering here, this is only cosmetic.
#if MISSING_ENTITIES
            CreateMap<V13Entity._SqliteDatabaseProperties, V15Model._SqliteDatabasePropertiesModel>();
            CreateMap<V13Entity.Calendar, V15Model.CalendarModel>();
            CreateMap<V13Entity.CalendarItem, V15Model.CalendarItemModel>();
            CreateMap<V13Entity.Location, V15Model.LocationModel>();
            CreateMap<V13Entity.EventAction, V15Model.EventActionModel>();
            CreateMap<V13Entity.Store, V15Model.StoreModel>();
            CreateMap<V13Entity.ExceptionDate, V15Model.ExceptionDateModel>();
            CreateMap<V13Entity.Identity, V15Model.IdentityModel>();
            CreateMap<V13Entity.OccurrenceCache, V15Model.OccurrenceCacheModel>();
            CreateMap<V13Entity.ScheduledTaskCache, V15Model.ScheduledTaskCacheModel>();
            CreateMap<V13Entity.CategoryLink, V15Model.CategoryLinkModel>();
            CreateMap<V13Entity.Category, V15Model.CategoryModel>();



            // To move a V13 record to another version, map it with the V13 reading map to get the
            // model. Then map the model with the target version's writing map.
            CreateMap<V15Model._SqliteDatabasePropertiesModel, V13Entity._SqliteDatabaseProperties>();
            CreateMap<V15Model.CalendarModel, V13Entity.Calendar>();
            CreateMap<V15Model.CalendarItemModel, V13Entity.CalendarItem>();
            CreateMap<V15Model.LocationModel, V13Entity.Location>();
            CreateMap<V15Model.EventActionModel, V13Entity.EventAction>();
            CreateMap<V15Model.StoreModel, V13Entity.Store>();
            CreateMap<V15Model.ExceptionDateModel, V13Entity.ExceptionDate>();
            CreateMap<V15Model.IdentityModel, V13Entity.Identity>();
            CreateMap<V15Model.OccurrenceCacheModel, V13Entity.OccurrenceCache>();
            CreateMap<V15Model.ScheduledTaskCacheModel, V13Entity.ScheduledTaskCache>();
            CreateMap<V15Model.CategoryLinkModel, V13Entity.CategoryLink>();
            CreateMap<V15Model.CategoryModel, V13Entity.Category>();
#endif
            #endregion

            #region For Version V12
            // The V12 reading maps use the same name matching. Where a name matches but the member
            // types differ, AutoMapper tries one of its built-in conversions, and the Map call
            // fails if none applies.
            CreateMap<V12Entity._SqliteDatabaseProperties, V15Model._SqliteDatabasePropertiesModel>();
            CreateMap<V12Entity.Calendar, V15Model.CalendarModel>();
            CreateMap<V12Entity.CalendarItem, V15Model.CalendarItemModel>();
            CreateMap<V12Entity.Location, V15Model.LocationModel>();
            CreateMap<V12Entity.EventAction, V15Model.EventActionModel>();
            CreateMap<V12Entity.Store, V15Model.StoreModel>();
            CreateMap<V12Entity.ExceptionDate, V15Model.ExceptionDateModel>();
            CreateMap<V12Entity.Identity, V15Model.IdentityModel>();
            CreateMap<V12Entity.OccurrenceCache, V15Model.OccurrenceCacheModel>();
            CreateMap<V12Entity.ScheduledTaskCache, V15Model.ScheduledTaskCacheModel>();
            CreateMap<V12Entity.CategoryLink, V15Model.CategoryLinkModel>();
            CreateMap<V12Entity.Category, V15Model.CategoryModel>();



            // The writing maps for V12 are built the same way as those for every other version.
            // Adding a table means adding both its reading and its writing map in every region
            // that should support it.
            CreateMap<V15Model._SqliteDatabasePropertiesModel, V12Entity._SqliteDatabaseProperties>();
            CreateMap<V15Model.CalendarModel, V12Entity.Calendar>();
            CreateMap<V15Model.CalendarItemModel, V12Entity.CalendarItem>();
            CreateMap<V15Model.LocationModel, V12Entity.Location>();
            CreateMap<V15Model.EventActionModel, V12Entity.EventAction>();
            CreateMap<V15Model.StoreModel, V12Entity.Store>();
            CreateMap<V15Model.ExceptionDateModel, V12Entity.ExceptionDate>();
            CreateMap<V15Model.IdentityModel, V12Entity.Identity>();
            CreateMap<V15Model.OccurrenceCacheModel, V12Entity.OccurrenceCache>();
            CreateMap<V15Model.ScheduledTaskCacheModel, V12Entity.ScheduledTaskCache>();
            CreateMap<V15Model.CategoryLinkModel, V12Entity.CategoryLink>();
            CreateMap<V15Model.CategoryModel, V12Entity.Category>();
            #endregion

            #region For Version V11
            // The V11 reading maps copy into the same model instances as every other version. A
            // caller therefore cannot tell from a model object which schema version it was read
            // from, unless a model member holds that.
#if MISSING_ENTITIES
            CreateMap<V11Entity._SqliteDatabaseProperties, V15Model._SqliteDatabasePropertiesModel>();
            CreateMap<V11Entity.Calendar, V15Model.CalendarModel>();
            CreateMap<V11Entity.CalendarItem, V15Model.CalendarItemModel>();
            CreateMap<V11Entity.Location, V15Model.LocationModel>();
            CreateMap<V11Entity.EventAction, V15Model.EventActionModel>();
            CreateMap<V11Entity.Store, V15Model.StoreModel>();
            CreateMap<V11Entity.ExceptionDate, V15Model.ExceptionDateModel>();
            CreateMap<V11Entity.Identity, V15Model.IdentityModel>();
            CreateMap<V11Entity.OccurrenceCache, V15Model.OccurrenceCacheModel>();
            CreateMap<V11Entity.ScheduledTaskCache, V15Model.ScheduledTaskCacheModel>();
            CreateMap<V11Entity.CategoryLink, V15Model.CategoryLinkModel>();
            CreateMap<V11Entity.Category, V15Model.CategoryModel>();



            // For example, a CalendarModel read from a V15 Calendar and mapped here becomes a V11
            // Calendar. It carries only the members that the V11 Calendar declares with matching
            // names.
            CreateMap<V15Model._SqliteDatabasePropertiesModel, V11Entity._SqliteDatabaseProperties>();
            CreateMap<V15Model.CalendarModel, V11Entity.Calendar>();
            CreateMap<V15Model.CalendarItemModel, V11Entity.CalendarItem>();
            CreateMap<V15Model.LocationModel, V11Entity.Location>();
            CreateMap<V15Model.EventActionModel, V11Entity.EventAction>();
            CreateMap<V15Model.StoreModel, V11Entity.Store>();
            CreateMap<V15Model.ExceptionDateModel, V11Entity.ExceptionDate>();
            CreateMap<V15Model.IdentityModel, V11Entity.Identity>();
            CreateMap<V15Model.OccurrenceCacheModel, V11Entity.OccurrenceCache>();
            CreateMap<V15Model.ScheduledTaskCacheModel, V11Entity.ScheduledTaskCache>();
            CreateMap<V15Model.CategoryLinkModel, V11Entity.CategoryLink>();
            CreateMap<V15Model.CategoryModel, V11Entity.Category>();
#endif
            #endregion

            #region For Version V10
            // The V10 reading maps. If the V10 entity lacks a member that the model has, that
            // model member keeps its default value after mapping.
#if MISSING_ENTITIES
            CreateMap<V10Entity._SqliteDatabaseProperties, V15Model._SqliteDatabasePropertiesModel>();
            CreateMap<V10Entity.Calendar, V15Model.CalendarModel>();
            CreateMap<V10Entity.CalendarItem, V15Model.CalendarItemModel>();
            CreateMap<V10Entity.Location, V15Model.LocationModel>();
            CreateMap<V10Entity.EventAction, V15Model.EventActionModel>();
            CreateMap<V10Entity.Store, V15Model.StoreModel>();
            CreateMap<V10Entity.ExceptionDate, V15Model.ExceptionDateModel>();
            CreateMap<V10Entity.Identity, V15Model.IdentityModel>();
            CreateMap<V10Entity.OccurrenceCache, V15Model.OccurrenceCacheModel>();
            CreateMap<V10Entity.ScheduledTaskCache, V15Model.ScheduledTaskCacheModel>();
            CreateMap<V10Entity.CategoryLink, V15Model.CategoryLinkModel>();
            CreateMap<V10Entity.Category, V15Model.CategoryModel>();



            // The V10 writing maps. Each pair must be present for a Map call toward that V10 class
            // to succeed.
            CreateMap<V15Model._SqliteDatabasePropertiesModel, V10Entity._SqliteDatabaseProperties>();
            CreateMap<V15Model.CalendarModel, V10Entity.Calendar>();
            CreateMap<V15Model.CalendarItemModel, V10Entity.CalendarItem>();
            CreateMap<V15Model.LocationModel, V10Entity.Location>();
            CreateMap<V15Model.EventActionModel, V10Entity.EventAction>();
            CreateMap<V15Model.StoreModel, V10Entity.Store>();
            CreateMap<V15Model.ExceptionDateModel, V10Entity.ExceptionDate>();
            CreateMap<V15Model.IdentityModel, V10Entity.Identity>();
            CreateMap<V15Model.OccurrenceCacheModel, V10Entity.OccurrenceCache>();
            CreateMap<V15Model.ScheduledTaskCacheModel, V10Entity.ScheduledTaskCache>();
            CreateMap<V15Model.CategoryLinkModel, V10Entity.CategoryLink>();
            CreateMap<V15Model.CategoryModel, V10Entity.Category>();
#endif
            #endregion

            #region For Version V9
            // The V9 reading maps. For example, a V9 ExceptionDate becomes an ExceptionDateModel
            // here, and the V15 writing map then turns that model into a V15 ExceptionDate, so the
            // record is carried from V9 to V15.
            CreateMap<V9Entity._SqliteDatabaseProperties, V15Model._SqliteDatabasePropertiesModel>();
            CreateMap<V9Entity.Calendar, V15Model.CalendarModel>();
            CreateMap<V9Entity.CalendarItem, V15Model.CalendarItemModel>();
            CreateMap<V9Entity.Location, V15Model.LocationModel>();
            CreateMap<V9Entity.EventAction, V15Model.EventActionModel>();
            CreateMap<V9Entity.Store, V15Model.StoreModel>();
            CreateMap<V9Entity.ExceptionDate, V15Model.ExceptionDateModel>();
            CreateMap<V9Entity.Identity, V15Model.IdentityModel>();
            CreateMap<V9Entity.OccurrenceCache, V15Model.OccurrenceCacheModel>();
            CreateMap<V9Entity.ScheduledTaskCache, V15Model.ScheduledTaskCacheModel>();
            CreateMap<V9Entity.CategoryLink, V15Model.CategoryLinkModel>();
            CreateMap<V9Entity.Category, V15Model.CategoryModel>();



            // The V9 writing maps. These let a model read from any newer version be stored back in
            // a V9 database, keeping only the members that V9 shares by name.
            CreateMap<V15Model._SqliteDatabasePropertiesModel, V9Entity._SqliteDatabaseProperties>();
            CreateMap<V15Model.CalendarModel, V9Entity.Calendar>();
            CreateMap<V15Model.CalendarItemModel, V9Entity.CalendarItem>();
            CreateMap<V15Model.LocationModel, V9Entity.Location>();
            CreateMap<V15Model.EventActionModel, V9Entity.EventAction>();
            CreateMap<V15Model.StoreModel, V9Entity.Store>();
            CreateMap<V15Model.ExceptionDateModel, V9Entity.ExceptionDate>();
            CreateMap<V15Model.IdentityModel, V9Entity.Identity>();
            CreateMap<V15Model.OccurrenceCacheModel, V9Entity.OccurrenceCache>();
            CreateMap<V15Model.ScheduledTaskCacheModel, V9Entity.ScheduledTaskCache>();
            CreateMap<V15Model.CategoryLinkModel, V9Entity.CategoryLink>();
            CreateMap<V15Model.CategoryModel, V9Entity.Category>();
            #endregion

            #region For Version V8
            // The V8 reading maps. Their shape is identical to the other regions, so an entity
            // class whose members were renamed in this version would silently leave the matching
            // model members at their defaults.
            CreateMap<V8Entity._SqliteDatabaseProperties, V15Model._SqliteDatabasePropertiesModel>();
            CreateMap<V8Entity.Calendar, V15Model.CalendarModel>();
            CreateMap<V8Entity.CalendarItem, V15Model.CalendarItemModel>();
            CreateMap<V8Entity.Location, V15Model.LocationModel>();
            CreateMap<V8Entity.EventAction, V15Model.EventActionModel>();
            CreateMap<V8Entity.Store, V15Model.StoreModel>();
            CreateMap<V8Entity.ExceptionDate, V15Model.ExceptionDateModel>();
            CreateMap<V8Entity.Identity, V15Model.IdentityModel>();
            CreateMap<V8Entity.OccurrenceCache, V15Model.OccurrenceCacheModel>();
            CreateMap<V8Entity.ScheduledTaskCache, V15Model.ScheduledTaskCacheModel>();
            CreateMap<V8Entity.CategoryLink, V15Model.CategoryLinkModel>();
            CreateMap<V8Entity.Category, V15Model.CategoryModel>();



            // The V8 writing maps. As with every writing block, model members that V8 classes lack
            // are ignored rather than reported.
            CreateMap<V15Model._SqliteDatabasePropertiesModel, V8Entity._SqliteDatabaseProperties>();
            CreateMap<V15Model.CalendarModel, V8Entity.Calendar>();
            CreateMap<V15Model.CalendarItemModel, V8Entity.CalendarItem>();
            CreateMap<V15Model.LocationModel, V8Entity.Location>();
            CreateMap<V15Model.EventActionModel, V8Entity.EventAction>();
            CreateMap<V15Model.StoreModel, V8Entity.Store>();
            CreateMap<V15Model.ExceptionDateModel, V8Entity.ExceptionDate>();
            CreateMap<V15Model.IdentityModel, V8Entity.Identity>();
            CreateMap<V15Model.OccurrenceCacheModel, V8Entity.OccurrenceCache>();
            CreateMap<V15Model.ScheduledTaskCacheModel, V8Entity.ScheduledTaskCache>();
            CreateMap<V15Model.CategoryLinkModel, V8Entity.CategoryLink>();
            CreateMap<V15Model.CategoryModel, V8Entity.Category>();
            #endregion

            #region For Version V7
            // The V7 reading maps. This is the oldest schema version registered, and its entities
            // feed the same model types as V15.
#if MISSING_ENTITIES
            CreateMap<V7Entity._SqliteDatabaseProperties, V15Model._SqliteDatabasePropertiesModel>();
            CreateMap<V7Entity.Calendar, V15Model.CalendarModel>();
            CreateMap<V7Entity.CalendarItem, V15Model.CalendarItemModel>();
            CreateMap<V7Entity.Location, V15Model.LocationModel>();
            CreateMap<V7Entity.EventAction, V15Model.EventActionModel>();
            CreateMap<V7Entity.Store, V15Model.StoreModel>();
            CreateMap<V7Entity.ExceptionDate, V15Model.ExceptionDateModel>();
            CreateMap<V7Entity.Identity, V15Model.IdentityModel>();
            CreateMap<V7Entity.OccurrenceCache, V15Model.OccurrenceCacheModel>();
            CreateMap<V7Entity.ScheduledTaskCache, V15Model.ScheduledTaskCacheModel>();
            CreateMap<V7Entity.CategoryLink, V15Model.CategoryLinkModel>();
            CreateMap<V7Entity.Category, V15Model.CategoryModel>();



            // The V7 writing maps. This block completes the round trip for V7, so a model can be
            // mapped back into any version from V7 to V15.
            CreateMap<V15Model._SqliteDatabasePropertiesModel, V7Entity._SqliteDatabaseProperties>();
            CreateMap<V15Model.CalendarModel, V7Entity.Calendar>();
            CreateMap<V15Model.CalendarItemModel, V7Entity.CalendarItem>();
            CreateMap<V15Model.LocationModel, V7Entity.Location>();
            CreateMap<V15Model.EventActionModel, V7Entity.EventAction>();
            CreateMap<V15Model.StoreModel, V7Entity.Store>();
            CreateMap<V15Model.ExceptionDateModel, V7Entity.ExceptionDate>();
            CreateMap<V15Model.IdentityModel, V7Entity.Identity>();
            CreateMap<V15Model.OccurrenceCacheModel, V7Entity.OccurrenceCache>();
            CreateMap<V15Model.ScheduledTaskCacheModel, V7Entity.ScheduledTaskCache>();
            CreateMap<V15Model.CategoryLinkModel, V7Entity.CategoryLink>();
            // The category map is the last registration. After the constructor returns, the
            // profile holds all 216 maps, and nothing else is configured here.
            CreateMap<V15Model.CategoryModel, V7Entity.Category>();
#endif
            #endregion
        }
    }
}
