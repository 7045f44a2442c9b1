/*
 * Registers AutoMapper maps in both directions between each database version's browser bookmark
 * tables and one shared set of bookmark models. Every version from v7 to v15 maps `bookmarks`,
 * `folder_ancestors` and `bookmark_title_words` to `bookmarksModel`, `folder_ancestorsModel` and
 * `bookmark_title_wordsModel`. From v10 onward, `sqlite_sequence` and `sqlite_sequenceModel` are
 * mapped as well. Since every version shares the same models, data read through one version's
 * entity map can be passed through another version's model-to-entity map.
 */
using AutoMapper;
// MISSING_ENTITIES is never defined: its blocks map entity classes that no part declares.
#if MISSING_ENTITIES
using calriVio.DBv10.Entity.BookmarkEntity;
#endif
using EWBookmarkEntity = calriVio.DBv8.Entity.BookmarkEntity;
#if MISSING_ENTITIES
using IMBookmarkEntity = calriVio.DBv7.Entity.BookmarkEntity;
using IMBookmarkEntity9 = calriVio.DBv9.Entity.BookmarkEntity;
#endif
namespace calriVio.DB.Mapper.Profiles
{
    /// <summary>
    /// The maps are registered when the constructor runs, which AutoMapper does once the profile is
    /// added to a mapper configuration.
    /// </summary>
    public class BookmarkMapProfile : Profile
    {
        /// <summary>
        /// Each version block follows the same order: entity-to-model maps first, then the reverse
        /// maps, because `CreateMap` works in one direction only.
        /// </summary>
        public BookmarkMapProfile()
        {
            //v7
#if MISSING_ENTITIES
            CreateMap<IMBookmarkEntity.bookmarks, calriVio.DB.iOSModel.BookMarksModel.bookmarksModel>();
            // Source and destination members are matched by name under the default conventions; a
            // member with no counterpart keeps its default value unless configured otherwise.
            CreateMap<IMBookmarkEntity.folder_ancestors, calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel>();
            // Title word rows go into their own model type, separate from `bookmarksModel`, so
            // each table is mapped row by row on its own.
            CreateMap<IMBookmarkEntity.bookmark_title_words, calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel>();
            // The reverse maps let a `bookmarksModel` be written back into a v7 `bookmarks`
            // entity; without them, mapping in that direction fails when called.
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmarksModel, IMBookmarkEntity.bookmarks>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel, IMBookmarkEntity.folder_ancestors>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel, IMBookmarkEntity.bookmark_title_words>();
#endif


            //v8
            CreateMap<EWBookmarkEntity.bookmarks, calriVio.DB.iOSModel.BookMarksModel.bookmarksModel>();
            // The v8 entities use the same table names as v7 and go into the same model types,
            // reached through the `EWBookmarkEntity` alias.
            CreateMap<EWBookmarkEntity.folder_ancestors, calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel>();
            CreateMap<EWBookmarkEntity.bookmark_title_words, calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmarksModel, EWBookmarkEntity.bookmarks>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel, EWBookmarkEntity.folder_ancestors>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel, EWBookmarkEntity.bookmark_title_words>();

            //v9
#if MISSING_ENTITIES
            CreateMap<IMBookmarkEntity9.bookmarks, calriVio.DB.iOSModel.BookMarksModel.bookmarksModel>();
            // v9 is reached through the `IMBookmarkEntity9` alias; like v7 and v8, no
            // `sqlite_sequence` map is registered for it here.
            CreateMap<IMBookmarkEntity9.folder_ancestors, calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel>();
            CreateMap<IMBookmarkEntity9.bookmark_title_words, calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmarksModel, IMBookmarkEntity9.bookmarks>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel, IMBookmarkEntity9.folder_ancestors>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel, IMBookmarkEntity9.bookmark_title_words>();

            //v10
            CreateMap<bookmarks, calriVio.DB.iOSModel.BookMarksModel.bookmarksModel>();
            // The v10 types are written without a prefix because the v10 namespace is the only
            // bookmark namespace imported with a plain `using`; adding another such import would
            // make `bookmarks` and its siblings ambiguous.
            CreateMap<folder_ancestors, calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel>();
            CreateMap<bookmark_title_words, calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel>();
            // `sqlite_sequence` is mapped only for v10 and later, so a v7–v9 entity of that name
            // has no map to `sqlite_sequenceModel` in this profile.
            CreateMap<sqlite_sequence, calriVio.DB.iOSModel.BookMarksModel.sqlite_sequenceModel>();
            // Both directions are registered for `sqlite_sequence`, so it can be written back
            // alongside the other three tables.
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.sqlite_sequenceModel, sqlite_sequence>();
            // Model-to-entity maps for v10; these unqualified names resolve to the v10 types
            // through the imported namespace.
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmarksModel, bookmarks>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel, folder_ancestors>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel, bookmark_title_words>();

            //v11
            CreateMap<calriVio.DBv11.Entity.BookmarkEntity.bookmarks, calriVio.DB.iOSModel.BookMarksModel.bookmarksModel>();
            // From v11 onward, each version's types are written out in full with their namespace,
            // since no alias or plain import covers them.
            CreateMap<calriVio.DBv11.Entity.BookmarkEntity.folder_ancestors, calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel>();
            CreateMap<calriVio.DBv11.Entity.BookmarkEntity.bookmark_title_words, calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel>();
            // v11 keeps the four-table layout introduced with v10, including `sqlite_sequence`.
            CreateMap<calriVio.DBv11.Entity.BookmarkEntity.sqlite_sequence, calriVio.DB.iOSModel.BookMarksModel.sqlite_sequenceModel>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.sqlite_sequenceModel, calriVio.DBv11.Entity.BookmarkEntity.sqlite_sequence>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmarksModel, calriVio.DBv11.Entity.BookmarkEntity.bookmarks>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel, calriVio.DBv11.Entity.BookmarkEntity.folder_ancestors>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel, calriVio.DBv11.Entity.BookmarkEntity.bookmark_title_words>();
#endif

            //v12
            CreateMap<calriVio.DBv12.Entity.BookmarkEntity.bookmarks, calriVio.DB.iOSModel.BookMarksModel.bookmarksModel>();
            // The v12 block repeats the v11 pattern with only the version namespace changed; the
            // same eight maps are needed for each new version.
            CreateMap<calriVio.DBv12.Entity.BookmarkEntity.folder_ancestors, calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel>();
            CreateMap<calriVio.DBv12.Entity.BookmarkEntity.bookmark_title_words, calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel>();
            // As in v10 and v11, both directions of the `sqlite_sequence` map are registered for
            // v12.
            CreateMap<calriVio.DBv12.Entity.BookmarkEntity.sqlite_sequence, calriVio.DB.iOSModel.BookMarksModel.sqlite_sequenceModel>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.sqlite_sequenceModel, calriVio.DBv12.Entity.BookmarkEntity.sqlite_sequence>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmarksModel, calriVio.DBv12.Entity.BookmarkEntity.bookmarks>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel, calriVio.DBv12.Entity.BookmarkEntity.folder_ancestors>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel, calriVio.DBv12.Entity.BookmarkEntity.bookmark_title_words>();

            //v13
#if MISSING_ENTITIES
            CreateMap<calriVio.DBv13.Entity.BookmarkEntity.bookmarks, calriVio.DB.iOSModel.BookMarksModel.bookmarksModel>();
            // v13 repeats the same four tables in both directions, all going to the shared models.
            CreateMap<calriVio.DBv13.Entity.BookmarkEntity.folder_ancestors, calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel>();
            CreateMap<calriVio.DBv13.Entity.BookmarkEntity.bookmark_title_words, calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel>();
            CreateMap<calriVio.DBv13.Entity.BookmarkEntity.sqlite_sequence, calriVio.DB.iOSModel.BookMarksModel.sqlite_sequenceModel>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.sqlite_sequenceModel, calriVio.DBv13.Entity.BookmarkEntity.sqlite_sequence>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmarksModel, calriVio.DBv13.Entity.BookmarkEntity.bookmarks>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel, calriVio.DBv13.Entity.BookmarkEntity.folder_ancestors>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel, calriVio.DBv13.Entity.BookmarkEntity.bookmark_title_words>();

            //v14
            CreateMap<calriVio.DBv14.Entity.BookmarkEntity.bookmarks, calriVio.DB.iOSModel.BookMarksModel.bookmarksModel>();
            // v14 has its own bookmark entity namespace and its own eight maps, pointing at the
            // same models.
            CreateMap<calriVio.DBv14.Entity.BookmarkEntity.folder_ancestors, calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel>();
            CreateMap<calriVio.DBv14.Entity.BookmarkEntity.bookmark_title_words, calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel>();
            CreateMap<calriVio.DBv14.Entity.BookmarkEntity.sqlite_sequence, calriVio.DB.iOSModel.BookMarksModel.sqlite_sequenceModel>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.sqlite_sequenceModel, calriVio.DBv14.Entity.BookmarkEntity.sqlite_sequence>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmarksModel, calriVio.DBv14.Entity.BookmarkEntity.bookmarks>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel, calriVio.DBv14.Entity.BookmarkEntity.folder_ancestors>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel, calriVio.DBv14.Entity.BookmarkEntity.bookmark_title_words>();
#endif

            //v15
            CreateMap<calriVio.DBv15.Entity.BookmarkEntity.bookmarks, calriVio.DB.iOSModel.BookMarksModel.bookmarksModel>();
            // v15 registers the same four tables in both directions as the versions before it.
            CreateMap<calriVio.DBv15.Entity.BookmarkEntity.folder_ancestors, calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel>();
            CreateMap<calriVio.DBv15.Entity.BookmarkEntity.bookmark_title_words, calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel>();
            CreateMap<calriVio.DBv15.Entity.BookmarkEntity.sqlite_sequence, calriVio.DB.iOSModel.BookMarksModel.sqlite_sequenceModel>();
            // With these reverse maps, models filled from any earlier version can be written into
            // the v15 entities, as far as member names match.
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.sqlite_sequenceModel, calriVio.DBv15.Entity.BookmarkEntity.sqlite_sequence>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmarksModel, calriVio.DBv15.Entity.BookmarkEntity.bookmarks>();
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.folder_ancestorsModel, calriVio.DBv15.Entity.BookmarkEntity.folder_ancestors>();
            // Last model-to-entity map for v15, completing the same eight-map set registered for
            // v10 through v14.
            CreateMap<calriVio.DB.iOSModel.BookMarksModel.bookmark_title_wordsModel, calriVio.DBv15.Entity.BookmarkEntity.bookmark_title_words>();
        }
    }
}
