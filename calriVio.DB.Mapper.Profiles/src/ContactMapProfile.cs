/*
 * Registers AutoMapper type maps that copy contact-database records between per-schema entity
 * classes and one shared set of *Model classes. Each schema namespace from v7 to v15 gets a
 * one-way map from every table it lists into the matching model type. Only the v14 and v15
 * entities also get maps from the model back again, so rows from any of these schemas can be
 * lifted into the model but can be written out only as v14 or v15 entities. Almost every map
 * relies on AutoMapper's same-name member matching. The exception is the full-text content table
 * of v9, v8 and v7, whose columns from c7Department onward are each moved one number up to meet
 * the model's numbering. The constructor only records these pairs; nothing is copied until a
 * mapper built from a configuration that includes this profile is asked to map one of them.
 */
using AutoMapper;
using calriVio.DB.iOSModel.ContactModel;
using calriVio.DBv14.Entity.ContactEntity;

namespace calriVio.DB.Mapper.Profiles
{
    /// <summary>
    /// 联系人数据映射
    /// </summary>
    public class ContactMapProfile : Profile
    {
        /// <summary>
        /// Each CreateMap call registers one independent source/destination pair, so the order of
        /// the regions, with v15 placed after v7, has no effect on how a record is mapped. The
        /// unqualified entity names resolve to the v14 namespace through the using directive, which
        /// is why every other schema's types are written with their full namespace; dropping the
        /// prefix from one of them would point that map at the v14 type instead. Members are
        /// matched by name: a model member with no same-named source member stays at its default
        /// value, and a source member with no model counterpart is ignored.
        /// </summary>
        public ContactMapProfile()
        {
            #region calriVio.DBv14.Entity.ContactEntity
            // 账户表
            CreateMap<ABAccount, ABAccountModel>();

            // 店铺表
            CreateMap<ABStore, ABStoreModel>();

            // 分组表
            CreateMap<ABGroup, ABGroupModel>();

            // 分组改变表
            CreateMap<ABGroupChanges, ABGroupChangesModel>();

            // 分组成员表
            CreateMap<ABGroupMembers, ABGroupMembersModel>();

            // 键值表
            CreateMap<ABMultiValue, ABMultiValueModel>();

            // 键值条目表
            CreateMap<ABMultiValueEntry, ABMultiValueEntryModel>();

            // 键值条目key表
            CreateMap<ABMultiValueEntryKey, ABMultiValueEntryKeyModel>();

            // 键值标签表
            CreateMap<ABMultiValueLabel, ABMultiValueLabelModel>();

            // 人员表
            CreateMap<ABPerson, ABPersonModel>();

            // 人员改变表
            CreateMap<ABPersonChanges, ABPersonChangesModel>();

            // 索引表
            CreateMap<ABPersonFullTextSearch_content, ABPersonFullTextSearch_contentModel>();

            // The four full-text side tables (docsize, segdir, segments, stat) have no member
            // overrides in this schema, so each of their columns reaches the model only through an
            // identically named model member.
            CreateMap<ABPersonFullTextSearch_docsize, ABPersonFullTextSearch_docsizeModel>();

            CreateMap<ABPersonFullTextSearch_segdir, ABPersonFullTextSearch_segdirModel>();

            // Segment rows pass through unchanged in shape; since nothing is renamed, adding a
            // column to the model's segments type fills it from v14 only if the v14 entity already
            // has a member with that exact name.
            CreateMap<ABPersonFullTextSearch_segments, ABPersonFullTextSearch_segmentsModel>();

            CreateMap<ABPersonFullTextSearch_stat, ABPersonFullTextSearch_statModel>();

            // Person links have no renames either; a column that exists only on the v14 entity is
            // simply not copied, because the model has no member to receive it.
            CreateMap<ABPersonLink, ABPersonLinkModel>();

            // 人员多键删除表
            CreateMap<ABPersonMultiValueDeletes, ABPersonMultiValueDeletesModel>();

            // Search keys get their own name-matched map, separate from the full-text content
            // group above, so changes to the content column numbering don't affect this pair.
            CreateMap<ABPersonSearchKey, ABPersonSearchKeyModel>();

            // 人员手机尾号表
            CreateMap<ABPhoneLastFour, ABPhoneLastFourModel>();

            // 分段分组
            CreateMap<FirstSortSectionCount, FirstSortSectionCountModel>();

            // Each Total table has a map of its own, separate from the per-section count map above
            // it; asking the mapper to turn one of these types into the other model type finds no
            // matching pair in this profile.
            CreateMap<FirstSortSectionCountTotal, FirstSortSectionCountTotalModel>();

            CreateMap<LastSortSectionCount, LastSortSectionCountModel>();

            // This is the last v14 read map. v14 registers no sqlite_sequence pair, while v13 down
            // to v9 each register one, so sqlite_sequenceModel is only ever filled from those five
            // schemas.
            CreateMap<LastSortSectionCountTotal, LastSortSectionCountTotalModel>();
            #endregion

            #region calriVio.DBv13.Entity.ContactEntity
            // 账户表
// MISSING_ENTITIES is never defined: its blocks map entity classes that no part declares.
#if MISSING_ENTITIES
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABAccount, ABAccountModel>();

            // 店铺表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABStore, ABStoreModel>();

            // 分组表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABGroup, ABGroupModel>();

            // 分组改变表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABGroupChanges, ABGroupChangesModel>();

            // 分组成员表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABGroupMembers, ABGroupMembersModel>();

            // 键值表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABMultiValue, ABMultiValueModel>();

            // 键值条目表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABMultiValueEntry, ABMultiValueEntryModel>();

            // 键值条目key表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABMultiValueEntryKey, ABMultiValueEntryKeyModel>();

            // 键值标签表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABMultiValueLabel, ABMultiValueLabelModel>();

            // 人员表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABPerson, ABPersonModel>();

            // 人员改变表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABPersonChanges, ABPersonChangesModel>();

            // 索引表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABPersonFullTextSearch_content, ABPersonFullTextSearch_contentModel>();

            // From here down to v7 the same table list repeats against older namespaces. Every
            // region maps into the same model types, because the write maps at the end of the
            // constructor take only those model types as their source.
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABPersonFullTextSearch_docsize, ABPersonFullTextSearch_docsizeModel>();

            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABPersonFullTextSearch_segdir, ABPersonFullTextSearch_segdirModel>();

            // Like v14, the v13 full-text content map above has no ForMember overrides, so its
            // columns are copied only where the v13 entity already uses the model's member names.
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABPersonFullTextSearch_segments, ABPersonFullTextSearch_segmentsModel>();

            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABPersonFullTextSearch_stat, ABPersonFullTextSearch_statModel>();

            // v13's person-link and later maps are identical in form to v14's; this block differs
            // from v14 only by the sqlite_sequence map at its end.
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABPersonLink, ABPersonLinkModel>();

            // 人员多键删除表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABPersonMultiValueDeletes, ABPersonMultiValueDeletesModel>();

            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABPersonSearchKey, ABPersonSearchKeyModel>();

            // 人员手机尾号表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.ABPhoneLastFour, ABPhoneLastFourModel>();

            // 分段分组
            CreateMap<calriVio.DBv13.Entity.ContactEntity.FirstSortSectionCount, FirstSortSectionCountModel>();

            CreateMap<calriVio.DBv13.Entity.ContactEntity.FirstSortSectionCountTotal, FirstSortSectionCountTotalModel>();

            CreateMap<calriVio.DBv13.Entity.ContactEntity.LastSortSectionCount, LastSortSectionCountModel>();

            // Last section-count map for v13; the sqlite_sequence pair that follows is what sets
            // v13 apart from v14 and v15.
            CreateMap<calriVio.DBv13.Entity.ContactEntity.LastSortSectionCountTotal, LastSortSectionCountTotalModel>();

            // 自增序列表
            CreateMap<calriVio.DBv13.Entity.ContactEntity.sqlite_sequence, sqlite_sequenceModel>();
#endif
            #endregion

            #region calriVio.DBv12.Entity.ContactEntity
            // 账户表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABAccount, ABAccountModel>();

            // 店铺表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABStore, ABStoreModel>();

            // 分组表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABGroup, ABGroupModel>();

            // 分组改变表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABGroupChanges, ABGroupChangesModel>();

            // 分组成员表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABGroupMembers, ABGroupMembersModel>();

            // 键值表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABMultiValue, ABMultiValueModel>();

            // 键值条目表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABMultiValueEntry, ABMultiValueEntryModel>();

            // 键值条目key表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABMultiValueEntryKey, ABMultiValueEntryKeyModel>();

            // 键值标签表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABMultiValueLabel, ABMultiValueLabelModel>();

            // 人员表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABPerson, ABPersonModel>();

            // 人员改变表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABPersonChanges, ABPersonChangesModel>();

            // 索引表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABPersonFullTextSearch_content, ABPersonFullTextSearch_contentModel>();

            // The v12 content map above has no overrides, so its columns must already carry the
            // model's names to be copied; only v9, v8 and v7 need a column shift.
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABPersonFullTextSearch_docsize, ABPersonFullTextSearch_docsizeModel>();

            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABPersonFullTextSearch_segdir, ABPersonFullTextSearch_segdirModel>();

            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABPersonFullTextSearch_segments, ABPersonFullTextSearch_segmentsModel>();

            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABPersonFullTextSearch_stat, ABPersonFullTextSearch_statModel>();

            // Person links for v12 are matched purely by name, like every other schema's
            // person-link map.
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABPersonLink, ABPersonLinkModel>();

            // 人员多键删除表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABPersonMultiValueDeletes, ABPersonMultiValueDeletesModel>();

            // Search keys for v12 follow the same name-only rule; no schema in this profile
            // customises this pair.
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABPersonSearchKey, ABPersonSearchKeyModel>();

            // 人员手机尾号表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.ABPhoneLastFour, ABPhoneLastFourModel>();

            // 分段分组
            CreateMap<calriVio.DBv12.Entity.ContactEntity.FirstSortSectionCount, FirstSortSectionCountModel>();

            CreateMap<calriVio.DBv12.Entity.ContactEntity.FirstSortSectionCountTotal, FirstSortSectionCountTotalModel>();

            CreateMap<calriVio.DBv12.Entity.ContactEntity.LastSortSectionCount, LastSortSectionCountModel>();

            // Ends v12's section-count group; as with v13, a sqlite_sequence map follows.
            CreateMap<calriVio.DBv12.Entity.ContactEntity.LastSortSectionCountTotal, LastSortSectionCountTotalModel>();

            // 自增序列表
            CreateMap<calriVio.DBv12.Entity.ContactEntity.sqlite_sequence, sqlite_sequenceModel>();
            #endregion

            #region calriVio.DBv11.Entity.ContactEntity
            // 账户表
#if MISSING_ENTITIES
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABAccount, ABAccountModel>();

            // 店铺表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABStore, ABStoreModel>();

            // 分组表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABGroup, ABGroupModel>();

            // 分组改变表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABGroupChanges, ABGroupChangesModel>();

            // 分组成员表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABGroupMembers, ABGroupMembersModel>();

            // 键值表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABMultiValue, ABMultiValueModel>();

            // 键值条目表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABMultiValueEntry, ABMultiValueEntryModel>();

            // 键值条目key表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABMultiValueEntryKey, ABMultiValueEntryKeyModel>();

            // 键值标签表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABMultiValueLabel, ABMultiValueLabelModel>();

            // 人员表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABPerson, ABPersonModel>();

            // 人员改变表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABPersonChanges, ABPersonChangesModel>();

            // 索引表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABPersonFullTextSearch_content, ABPersonFullTextSearch_contentModel>();

            // v11's full-text side tables are name-matched, and its content map above, like v12's,
            // carries no overrides.
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABPersonFullTextSearch_docsize, ABPersonFullTextSearch_docsizeModel>();

            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABPersonFullTextSearch_segdir, ABPersonFullTextSearch_segdirModel>();

            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABPersonFullTextSearch_segments, ABPersonFullTextSearch_segmentsModel>();

            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABPersonFullTextSearch_stat, ABPersonFullTextSearch_statModel>();

            // Person links for v11; nothing in this region differs from v12 apart from the
            // namespace.
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABPersonLink, ABPersonLinkModel>();

            // 人员多键删除表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABPersonMultiValueDeletes, ABPersonMultiValueDeletesModel>();

            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABPersonSearchKey, ABPersonSearchKeyModel>();

            // 人员手机尾号表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.ABPhoneLastFour, ABPhoneLastFourModel>();

            // 分段分组
            CreateMap<calriVio.DBv11.Entity.ContactEntity.FirstSortSectionCount, FirstSortSectionCountModel>();

            CreateMap<calriVio.DBv11.Entity.ContactEntity.FirstSortSectionCountTotal, FirstSortSectionCountTotalModel>();

            CreateMap<calriVio.DBv11.Entity.ContactEntity.LastSortSectionCount, LastSortSectionCountModel>();

            // Ends v11's section-count group, followed by its sqlite_sequence map.
            CreateMap<calriVio.DBv11.Entity.ContactEntity.LastSortSectionCountTotal, LastSortSectionCountTotalModel>();

            // 自增序列表
            CreateMap<calriVio.DBv11.Entity.ContactEntity.sqlite_sequence, sqlite_sequenceModel>();
#endif
            #endregion

            #region calriVio.DBv10.Entity.ContactEntity
            // 账户表
#if MISSING_ENTITIES
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABAccount, ABAccountModel>();

            // 店铺表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABStore, ABStoreModel>();

            // 分组表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABGroup, ABGroupModel>();

            // 分组改变表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABGroupChanges, ABGroupChangesModel>();

            // 分组成员表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABGroupMembers, ABGroupMembersModel>();

            // 键值表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABMultiValue, ABMultiValueModel>();

            // 键值条目表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABMultiValueEntry, ABMultiValueEntryModel>();

            // 键值条目key表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABMultiValueEntryKey, ABMultiValueEntryKeyModel>();

            // 键值标签表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABMultiValueLabel, ABMultiValueLabelModel>();

            // 人员表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABPerson, ABPersonModel>();

            // 人员改变表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABPersonChanges, ABPersonChangesModel>();

            // 索引表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABPersonFullTextSearch_content, ABPersonFullTextSearch_contentModel>();

            // v10 is the last schema, counting down, whose content map needs no column shift; from
            // v9 downward the content columns are renumbered.
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABPersonFullTextSearch_docsize, ABPersonFullTextSearch_docsizeModel>();

            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABPersonFullTextSearch_segdir, ABPersonFullTextSearch_segdirModel>();

            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABPersonFullTextSearch_segments, ABPersonFullTextSearch_segmentsModel>();

            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABPersonFullTextSearch_stat, ABPersonFullTextSearch_statModel>();

            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABPersonLink, ABPersonLinkModel>();

            // 人员多键删除表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABPersonMultiValueDeletes, ABPersonMultiValueDeletesModel>();

            // Search keys for v10, name-matched like every schema's.
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABPersonSearchKey, ABPersonSearchKeyModel>();

            // 人员手机尾号表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.ABPhoneLastFour, ABPhoneLastFourModel>();

            // 分段分组
            CreateMap<calriVio.DBv10.Entity.ContactEntity.FirstSortSectionCount, FirstSortSectionCountModel>();

            CreateMap<calriVio.DBv10.Entity.ContactEntity.FirstSortSectionCountTotal, FirstSortSectionCountTotalModel>();

            CreateMap<calriVio.DBv10.Entity.ContactEntity.LastSortSectionCount, LastSortSectionCountModel>();

            // Ends v10's section-count group, followed by its sqlite_sequence map.
            CreateMap<calriVio.DBv10.Entity.ContactEntity.LastSortSectionCountTotal, LastSortSectionCountTotalModel>();

            // 自增序列表
            CreateMap<calriVio.DBv10.Entity.ContactEntity.sqlite_sequence, sqlite_sequenceModel>();
#endif
            #endregion

            #region calriVio.DBv9.Entity.ContactEntity
            // 账户表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABAccount, ABAccountModel>();

            // 店铺表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABStore, ABStoreModel>();

            // 分组表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABGroup, ABGroupModel>();

            // 分组改变表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABGroupChanges, ABGroupChangesModel>();

            // 分组成员表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABGroupMembers, ABGroupMembersModel>();

            // 键值表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABMultiValue, ABMultiValueModel>();

            // 键值条目表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABMultiValueEntry, ABMultiValueEntryModel>();

            // 键值条目key表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABMultiValueEntryKey, ABMultiValueEntryKeyModel>();

            // 键值标签表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABMultiValueLabel, ABMultiValueLabelModel>();

            // 人员表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABPerson, ABPersonModel>();

            // 人员改变表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABPersonChanges, ABPersonChangesModel>();

            // 索引表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABPersonFullTextSearch_content, ABPersonFullTextSearch_contentModel>()
                .ForMember(t => t.c8Department, s => s.MapFrom(i => i.c7Department))
                .ForMember(t => t.c9Note, s => s.MapFrom(i => i.c8Note))
                .ForMember(t => t.c10Birthday, s => s.MapFrom(i => i.c9Birthday))
                .ForMember(t => t.c11JobTitle, s => s.MapFrom(i => i.c10JobTitle))
                .ForMember(t => t.c12Nickname, s => s.MapFrom(i => i.c11Nickname))
                .ForMember(t => t.c13Prefix, s => s.MapFrom(i => i.c12Prefix))
                .ForMember(t => t.c14Suffix, s => s.MapFrom(i => i.c13Suffix))
                .ForMember(t => t.c15DisplayName, s => s.MapFrom(i => i.c14DisplayName))
                .ForMember(t => t.c16Phone, s => s.MapFrom(i => i.c15Phone))
                .ForMember(t => t.c17Email, s => s.MapFrom(i => i.c16Email))
                .ForMember(t => t.c18Address, s => s.MapFrom(i => i.c17Address))
                .ForMember(t => t.c19SocialProfile, s => s.MapFrom(i => i.c18SocialProfile))
                .ForMember(t => t.c20URL, s => s.MapFrom(i => i.c19URL))
                .ForMember(t => t.c21RelatedNames, s => s.MapFrom(i => i.c20RelatedNames))
                .ForMember(t => t.c22IM, s => s.MapFrom(i => i.c21IM))
                .ForMember(t => t.c23Date, s => s.MapFrom(i => i.c22Date))
                .ForMember(t => t.c24SupplementalCompositeNameTerms, s => s.MapFrom(i => i.c23SupplementalCompositeNameTerms));

            // Only the content map just above needs explicit column pairs. The v9 entity numbers
            // columns one lower than the model from Department onward, so c7Department feeds
            // c8Department and c23SupplementalCompositeNameTerms feeds
            // c24SupplementalCompositeNameTerms. For example, a v9 row whose c14DisplayName is "X"
            // yields a model whose c15DisplayName is "X". Without those ForMember calls the
            // shifted model columns would not be filled from the renumbered source columns.
            // Columns below c7 in that map, and this docsize table, go by name only.
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABPersonFullTextSearch_docsize, ABPersonFullTextSearch_docsizeModel>();

            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABPersonFullTextSearch_segdir, ABPersonFullTextSearch_segdirModel>();

            // Full-text segments for v9 are not renumbered; the one-number shift applies to the
            // content table alone.
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABPersonFullTextSearch_segments, ABPersonFullTextSearch_segmentsModel>();

            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABPersonFullTextSearch_stat, ABPersonFullTextSearch_statModel>();

            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABPersonLink, ABPersonLinkModel>();

            // 人员多键删除表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABPersonMultiValueDeletes, ABPersonMultiValueDeletesModel>();

            // Search keys for v9 need no shift either, even though the v9 content table does.
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABPersonSearchKey, ABPersonSearchKeyModel>();

            // 人员手机尾号表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.ABPhoneLastFour, ABPhoneLastFourModel>();

            // 分段分组
            CreateMap<calriVio.DBv9.Entity.ContactEntity.FirstSortSectionCount, FirstSortSectionCountModel>();

            CreateMap<calriVio.DBv9.Entity.ContactEntity.FirstSortSectionCountTotal, FirstSortSectionCountTotalModel>();

            CreateMap<calriVio.DBv9.Entity.ContactEntity.LastSortSectionCount, LastSortSectionCountModel>();

            // v9 is the oldest schema here that has a sqlite_sequence map; v8 and v7 stop at the
            // section-count tables.
            CreateMap<calriVio.DBv9.Entity.ContactEntity.LastSortSectionCountTotal, LastSortSectionCountTotalModel>();

            // 自增序列表
            CreateMap<calriVio.DBv9.Entity.ContactEntity.sqlite_sequence, sqlite_sequenceModel>();
            #endregion

            #region calriVio.DBv8.Entity.ContactEntity
            // 账户表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABAccount, ABAccountModel>();

            // 店铺表

            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABStore, ABStoreModel>();

            // 分组表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABGroup, ABGroupModel>();

            // 分组改变表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABGroupChanges, ABGroupChangesModel>();

            // 分组成员表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABGroupMembers, ABGroupMembersModel>();

            // 键值表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABMultiValue, ABMultiValueModel>();

            // 键值条目表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABMultiValueEntry, ABMultiValueEntryModel>();

            // 键值条目key表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABMultiValueEntryKey, ABMultiValueEntryKeyModel>();

            // 键值标签表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABMultiValueLabel, ABMultiValueLabelModel>();

            // 人员表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABPerson, ABPersonModel>();

            // 人员改变表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABPersonChanges, ABPersonChangesModel>();

            // 索引表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABPersonFullTextSearch_content, ABPersonFullTextSearch_contentModel>()
                .ForMember(t => t.c8Department, s => s.MapFrom(i => i.c7Department))
                .ForMember(t => t.c9Note, s => s.MapFrom(i => i.c8Note))
                .ForMember(t => t.c10Birthday, s => s.MapFrom(i => i.c9Birthday))
                .ForMember(t => t.c11JobTitle, s => s.MapFrom(i => i.c10JobTitle))
                .ForMember(t => t.c12Nickname, s => s.MapFrom(i => i.c11Nickname))
                .ForMember(t => t.c13Prefix, s => s.MapFrom(i => i.c12Prefix))
                .ForMember(t => t.c14Suffix, s => s.MapFrom(i => i.c13Suffix))
                .ForMember(t => t.c15DisplayName, s => s.MapFrom(i => i.c14DisplayName))
                .ForMember(t => t.c16Phone, s => s.MapFrom(i => i.c15Phone))
                .ForMember(t => t.c17Email, s => s.MapFrom(i => i.c16Email))
                .ForMember(t => t.c18Address, s => s.MapFrom(i => i.c17Address))
                .ForMember(t => t.c19SocialProfile, s => s.MapFrom(i => i.c18SocialProfile))
                .ForMember(t => t.c20URL, s => s.MapFrom(i => i.c19URL))
                .ForMember(t => t.c21RelatedNames, s => s.MapFrom(i => i.c20RelatedNames))
                .ForMember(t => t.c22IM, s => s.MapFrom(i => i.c21IM))
                .ForMember(t => t.c23Date, s => s.MapFrom(i => i.c22Date));

            // The v8 content map just above stops at c22Date → c23Date. Unlike v9 it has no
            // supplemental-name-terms pair, so the model's c24SupplementalCompositeNameTerms is
            // filled only if the v8 entity has a member with exactly that name.
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABPersonFullTextSearch_docsize, ABPersonFullTextSearch_docsizeModel>();

            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABPersonFullTextSearch_segdir, ABPersonFullTextSearch_segdirModel>();

            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABPersonFullTextSearch_segments, ABPersonFullTextSearch_segmentsModel>();

            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABPersonFullTextSearch_stat, ABPersonFullTextSearch_statModel>();

            // Person links for v8 are name-matched; the content-table shift does not carry over to
            // any other v8 table.
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABPersonLink, ABPersonLinkModel>();

            // 人员多键删除表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABPersonMultiValueDeletes, ABPersonMultiValueDeletesModel>();

            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABPersonSearchKey, ABPersonSearchKeyModel>();

            // 人员手机尾号表
            CreateMap<calriVio.DBv8.Entity.ContactEntity.ABPhoneLastFour, ABPhoneLastFourModel>();

            // 分段分组
            CreateMap<calriVio.DBv8.Entity.ContactEntity.FirstSortSectionCount, FirstSortSectionCountModel>();

            CreateMap<calriVio.DBv8.Entity.ContactEntity.FirstSortSectionCountTotal, FirstSortSectionCountTotalModel>();

            CreateMap<calriVio.DBv8.Entity.ContactEntity.LastSortSectionCount, LastSortSectionCountModel>();

            // v8 registers no sqlite_sequence map, so this is its last pair.
            CreateMap<calriVio.DBv8.Entity.ContactEntity.LastSortSectionCountTotal, LastSortSectionCountTotalModel>();
            #endregion

            #region calriVio.DBv7.Entity.ContactEntity
            // 账户表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABAccount, ABAccountModel>();

            // 店铺表
#if MISSING_ENTITIES
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABStore, ABStoreModel>();
#endif

            // 分组表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABGroup, ABGroupModel>();

            // 分组改变表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABGroupChanges, ABGroupChangesModel>();

            // 分组成员表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABGroupMembers, ABGroupMembersModel>();

            // 键值表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABMultiValue, ABMultiValueModel>();

            // 键值条目表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABMultiValueEntry, ABMultiValueEntryModel>();

            // 键值条目key表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABMultiValueEntryKey, ABMultiValueEntryKeyModel>();

            // 键值标签表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABMultiValueLabel, ABMultiValueLabelModel>();

            // 人员表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABPerson, ABPersonModel>();

            // 人员改变表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABPersonChanges, ABPersonChangesModel>();

            // 索引表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABPersonFullTextSearch_content, ABPersonFullTextSearch_contentModel>()
                .ForMember(t => t.c8Department, s => s.MapFrom(i => i.c7Department))
                .ForMember(t => t.c9Note, s => s.MapFrom(i => i.c8Note))
                .ForMember(t => t.c10Birthday, s => s.MapFrom(i => i.c9Birthday))
                .ForMember(t => t.c11JobTitle, s => s.MapFrom(i => i.c10JobTitle))
                .ForMember(t => t.c12Nickname, s => s.MapFrom(i => i.c11Nickname))
                .ForMember(t => t.c13Prefix, s => s.MapFrom(i => i.c12Prefix))
                .ForMember(t => t.c14Suffix, s => s.MapFrom(i => i.c13Suffix))
                .ForMember(t => t.c15DisplayName, s => s.MapFrom(i => i.c14DisplayName))
                .ForMember(t => t.c16Phone, s => s.MapFrom(i => i.c15Phone))
                .ForMember(t => t.c17Email, s => s.MapFrom(i => i.c16Email))
                .ForMember(t => t.c18Address, s => s.MapFrom(i => i.c17Address))
                .ForMember(t => t.c19SocialProfile, s => s.MapFrom(i => i.c18SocialProfile))
                .ForMember(t => t.c20URL, s => s.MapFrom(i => i.c19URL))
                .ForMember(t => t.c21RelatedNames, s => s.MapFrom(i => i.c20RelatedNames))
                .ForMember(t => t.c22IM, s => s.MapFrom(i => i.c21IM))
                .ForMember(t => t.c23Date, s => s.MapFrom(i => i.c22Date));

            // The v7 content overrides above match v8's exactly: c7Department through c22Date each
            // move up one number, and there is no c24 pair.
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABPersonFullTextSearch_docsize, ABPersonFullTextSearch_docsizeModel>();

            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABPersonFullTextSearch_segdir, ABPersonFullTextSearch_segdirModel>();

#if MISSING_ENTITIES
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABPersonFullTextSearch_segments, ABPersonFullTextSearch_segmentsModel>();

            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABPersonFullTextSearch_stat, ABPersonFullTextSearch_statModel>();

            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABPersonLink, ABPersonLinkModel>();

            // 人员多键删除表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABPersonMultiValueDeletes, ABPersonMultiValueDeletesModel>();

            // Search keys for v7 are name-matched like every other schema's.
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABPersonSearchKey, ABPersonSearchKeyModel>();

            // 人员手机尾号表
            CreateMap<calriVio.DBv7.Entity.ContactEntity.ABPhoneLastFour, ABPhoneLastFourModel>();

            // 分段分组
            CreateMap<calriVio.DBv7.Entity.ContactEntity.FirstSortSectionCount, FirstSortSectionCountModel>();

            CreateMap<calriVio.DBv7.Entity.ContactEntity.FirstSortSectionCountTotal, FirstSortSectionCountTotalModel>();

            CreateMap<calriVio.DBv7.Entity.ContactEntity.LastSortSectionCount, LastSortSectionCountModel>();

            // v7 also has no sqlite_sequence map; this closes the read maps for the older schemas.
            CreateMap<calriVio.DBv7.Entity.ContactEntity.LastSortSectionCountTotal, LastSortSectionCountTotalModel>();
#endif
            #endregion

            #region calriVio.DBv15.Entity.ContactEntity
            // 账户表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABAccount, ABAccountModel>();

            // 店铺表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABStore, ABStoreModel>();

            // 分组表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABGroup, ABGroupModel>();

            // 分组改变表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABGroupChanges, ABGroupChangesModel>();

            // 分组成员表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABGroupMembers, ABGroupMembersModel>();

            // 键值表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABMultiValue, ABMultiValueModel>();

            // 键值条目表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABMultiValueEntry, ABMultiValueEntryModel>();

            // 键值条目key表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABMultiValueEntryKey, ABMultiValueEntryKeyModel>();

            // 键值标签表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABMultiValueLabel, ABMultiValueLabelModel>();

            // 人员表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABPerson, ABPersonModel>();

            // 人员改变表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABPersonChanges, ABPersonChangesModel>();

            // 索引表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABPersonFullTextSearch_content, ABPersonFullTextSearch_contentModel>();

            // v15 is the only schema besides v14 with maps in both directions; its read-side
            // content map is name-matched, like v10 through v14.
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABPersonFullTextSearch_docsize, ABPersonFullTextSearch_docsizeModel>();

            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABPersonFullTextSearch_segdir, ABPersonFullTextSearch_segdirModel>();

            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABPersonFullTextSearch_segments, ABPersonFullTextSearch_segmentsModel>();

            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABPersonFullTextSearch_stat, ABPersonFullTextSearch_statModel>();

            // Person links for v15 are read by name; the matching write map appears in the last
            // region.
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABPersonLink, ABPersonLinkModel>();

            // 人员多键删除表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABPersonMultiValueDeletes, ABPersonMultiValueDeletesModel>();

            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABPersonSearchKey, ABPersonSearchKeyModel>();

            // 人员手机尾号表
            CreateMap<calriVio.DBv15.Entity.ContactEntity.ABPhoneLastFour, ABPhoneLastFourModel>();

            // 分段分组
            CreateMap<calriVio.DBv15.Entity.ContactEntity.FirstSortSectionCount, FirstSortSectionCountModel>();

            CreateMap<calriVio.DBv15.Entity.ContactEntity.FirstSortSectionCountTotal, FirstSortSectionCountTotalModel>();

            CreateMap<calriVio.DBv15.Entity.ContactEntity.LastSortSectionCount, LastSortSectionCountModel>();

            // Ends v15's read maps. Like v14, v15 has no sqlite_sequence pair in either direction.
            CreateMap<calriVio.DBv15.Entity.ContactEntity.LastSortSectionCountTotal, LastSortSectionCountTotalModel>();
            #endregion

            #region calriVio.DBv14.Entity.ContactEntity
            // From here the direction flips: model types become v14 entities, the unqualified
            // names from the using directive. Combined with the read maps, a v9 content row
            // reaches v14 in two steps, c7Department → model c8Department → a v14 member named
            // c8Department, with the second step done by name alone. These v14 write maps and the
            // v15 ones below are the only maps out of the model, so this profile cannot write data
            // back to v7 through v13.
            CreateMap<ABAccountModel, ABAccount>();

            // 店铺表
            CreateMap<ABStoreModel, ABStore>();

            // 分组表
            CreateMap<ABGroupModel, ABGroup>();

            // 分组改变表
            CreateMap<ABGroupChangesModel, ABGroupChanges>();

            // 分组成员表
            CreateMap<ABGroupMembersModel, ABGroupMembers>();

            // 键值表
            CreateMap<ABMultiValueModel, ABMultiValue>();

            // 键值条目表
            CreateMap<ABMultiValueEntryModel, ABMultiValueEntry>();

            // 键值条目key表
            CreateMap<ABMultiValueEntryKeyModel, ABMultiValueEntryKey>();

            // 键值标签表
            CreateMap<ABMultiValueLabelModel, ABMultiValueLabel>();

            // 人员表
            CreateMap<ABPersonModel, ABPerson>();

            // 人员改变表
            CreateMap<ABPersonChangesModel, ABPersonChanges>();

            // 索引表
            CreateMap<ABPersonFullTextSearch_contentModel, ABPersonFullTextSearch_content>();

            // The write-side full-text maps also copy by name; a v14 member with no same-named
            // model member keeps whatever value the new entity was constructed with.
            CreateMap<ABPersonFullTextSearch_docsizeModel, ABPersonFullTextSearch_docsize>();

            CreateMap<ABPersonFullTextSearch_segdirModel, ABPersonFullTextSearch_segdir>();

            CreateMap<ABPersonFullTextSearch_segmentsModel, ABPersonFullTextSearch_segments>();

            CreateMap<ABPersonFullTextSearch_statModel, ABPersonFullTextSearch_stat>();

            // Writing person links back depends on the model's member names matching v14's
            // exactly, since no overrides are given.
            CreateMap<ABPersonLinkModel, ABPersonLink>();

            // 人员多键删除表
            CreateMap<ABPersonMultiValueDeletesModel, ABPersonMultiValueDeletes>();

            // Search keys are written back by name, the mirror of the v14 read map.
            CreateMap<ABPersonSearchKeyModel, ABPersonSearchKey>();

            // 人员手机尾号表
            CreateMap<ABPhoneLastFourModel, ABPhoneLastFour>();

            // 分段分组
            CreateMap<FirstSortSectionCountModel, FirstSortSectionCount>();

            // The write list mirrors the v14 read list table for table, including separate maps
            // for each Total table.
            CreateMap<FirstSortSectionCountTotalModel, FirstSortSectionCountTotal>();

            CreateMap<LastSortSectionCountModel, LastSortSectionCount>();

            // Like the v14 read list, the write list has no sqlite_sequence pair, so sequence rows
            // read from v13 down to v9 have no v14 target here.
            CreateMap<LastSortSectionCountTotalModel, LastSortSectionCountTotal>();

            #endregion

            #region calriVio.DBv15.Entity.ContactEntity
            // 账户表
            CreateMap<ABAccountModel, calriVio.DBv15.Entity.ContactEntity.ABAccount>();

            // 店铺表
            CreateMap<ABStoreModel, calriVio.DBv15.Entity.ContactEntity.ABStore>();

            // 分组表
            CreateMap<ABGroupModel, calriVio.DBv15.Entity.ContactEntity.ABGroup>();

            // 分组改变表
            CreateMap<ABGroupChangesModel, calriVio.DBv15.Entity.ContactEntity.ABGroupChanges>();

            // 分组成员表
            CreateMap<ABGroupMembersModel, calriVio.DBv15.Entity.ContactEntity.ABGroupMembers>();

            // 键值表
            CreateMap<ABMultiValueModel, calriVio.DBv15.Entity.ContactEntity.ABMultiValue>();

            // 键值条目表
            CreateMap<ABMultiValueEntryModel, calriVio.DBv15.Entity.ContactEntity.ABMultiValueEntry>();

            // 键值条目key表
            CreateMap<ABMultiValueEntryKeyModel, calriVio.DBv15.Entity.ContactEntity.ABMultiValueEntryKey>();

            // 键值标签表
            CreateMap<ABMultiValueLabelModel, calriVio.DBv15.Entity.ContactEntity.ABMultiValueLabel>();

            // 人员表
            CreateMap<ABPersonModel, calriVio.DBv15.Entity.ContactEntity.ABPerson>();

            // 人员改变表
            CreateMap<ABPersonChangesModel, calriVio.DBv15.Entity.ContactEntity.ABPersonChanges>();

            // 索引表
            CreateMap<ABPersonFullTextSearch_contentModel, calriVio.DBv15.Entity.ContactEntity.ABPersonFullTextSearch_content>();

            // The v15 write maps use the same model types as their source as the v14 ones above;
            // which entity is produced depends only on the destination type the caller asks for.
            CreateMap<ABPersonFullTextSearch_docsizeModel, calriVio.DBv15.Entity.ContactEntity.ABPersonFullTextSearch_docsize>();

            CreateMap<ABPersonFullTextSearch_segdirModel, calriVio.DBv15.Entity.ContactEntity.ABPersonFullTextSearch_segdir>();

            CreateMap<ABPersonFullTextSearch_segmentsModel, calriVio.DBv15.Entity.ContactEntity.ABPersonFullTextSearch_segments>();

            CreateMap<ABPersonFullTextSearch_statModel, calriVio.DBv15.Entity.ContactEntity.ABPersonFullTextSearch_stat>();

            // Person links are written to v15 by name, matching the v15 read map.
            CreateMap<ABPersonLinkModel, calriVio.DBv15.Entity.ContactEntity.ABPersonLink>();

            // 人员多键删除表
            CreateMap<ABPersonMultiValueDeletesModel, calriVio.DBv15.Entity.ContactEntity.ABPersonMultiValueDeletes>();

            CreateMap<ABPersonSearchKeyModel, calriVio.DBv15.Entity.ContactEntity.ABPersonSearchKey>();

            // 人员手机尾号表
            CreateMap<ABPhoneLastFourModel, calriVio.DBv15.Entity.ContactEntity.ABPhoneLastFour>();

            // 分段分组
            CreateMap<FirstSortSectionCountModel, calriVio.DBv15.Entity.ContactEntity.FirstSortSectionCount>();

            // Section-count totals get their own v15 write map, as on the read side.
            CreateMap<FirstSortSectionCountTotalModel, calriVio.DBv15.Entity.ContactEntity.FirstSortSectionCountTotal>();

            CreateMap<LastSortSectionCountModel, calriVio.DBv15.Entity.ContactEntity.LastSortSectionCount>();

            // Last registration. The v15 write list, like the v14 one, ends at the section-count
            // totals with no sqlite_sequence target.
            CreateMap<LastSortSectionCountTotalModel, calriVio.DBv15.Entity.ContactEntity.LastSortSectionCountTotal>();
            #endregion
        }
    }
}
