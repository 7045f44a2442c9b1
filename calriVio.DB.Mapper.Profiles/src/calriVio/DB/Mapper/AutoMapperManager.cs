/*
 * Holds the single process-wide AutoMapper setup: one lazily created manager loads every category
 * profile into AutoMapper's static mapper, and callers then convert objects through it. Config
 * must run before the first Mapper call, because AutoMapper's static API throws when asked to map
 * before it has been initialized.
 */
using AutoMapper;
using calriVio.DB.Mapper.Profiles;
 

namespace calriVio.DB.Mapper
{
    public class AutoMapperManager
    {
        private static AutoMapperManager _instance;

        private AutoMapperManager()
        {

        }
        public static AutoMapperManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AutoMapperManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Only the pairs in the profiles added here can be mapped. ValidateInlineMaps is off, so
        /// inline maps are not checked for unmapped members. With AllowNullCollections, a null
        /// source collection stays null instead of becoming an empty one.
        /// </summary>
        public void Config()
        {
            AutoMapper.Mapper.Initialize(cfg =>
            {
                cfg.AddProfile<MessageMapProfile>();
                cfg.AddProfile<ContactMapProfile>();
                cfg.AddProfile<NoteMapProfile>();
                cfg.AddProfile<CalendarMapProfile>();
                cfg.AddProfile<ReminderMapProfile>();
                cfg.AddProfile<VoiceMailMapProfile>();
                cfg.AddProfile<BookmarkMapProfile>();
                cfg.AddProfile<CallHistoryMapProfile>();
                cfg.AddProfile<SafariHistoryMapProfile>();
                cfg.AddProfile<VoiceMemoMapProfile>();
                cfg.AddProfile<PhotoMapProfile>();
                cfg.ValidateInlineMaps = false;
                cfg.AllowNullCollections = true;
            });
        }

        /// <summary>
        /// AutoMapper picks the map from the runtime type of dto and from T. If that pair is not in
        /// a profile loaded by Config, the call throws.
        /// </summary>
        public T Mapper<T>(object dto) where T : class
        {
            return AutoMapper.Mapper.Map<T>(dto);
        }
    }
}
