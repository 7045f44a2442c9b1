/*
 * Registers AutoMapper maps in both directions between one shared set of note models and the note
 * entities of every supported schema version, so that a mapper built from this profile can turn
 * rows read from any version into models and turn models back into rows. Versions 7 through 12 use
 * the older layout of note, note body and primary-key tables. Versions 9 through 15 use the newer
 * layout of syncing-object, primary-key and note-data tables, and version 9 also maps the
 * cloud-state table. Most members are copied by matching names. Explicit member pairings cover the
 * columns whose numeric suffix differs between the model and a version's entity.
 */
using AutoMapper;
using calriVio.DB.iOSModel.NoteLowModel;
using calriVio.DB.iOSModel.NoteModel;
using EntityV7 = calriVio.DBv7.Entity.NoteEntity;
using EntityV8 = calriVio.DBv8.Entity.NoteEntity;
using EntityV9 = calriVio.DBv9.Entity.NoteEntity;
using EntityV10 = calriVio.DBv10.Entity.NoteEntity;
using EntityV11 = calriVio.DBv11.Entity.NoteEntity;
using EntityV12 = calriVio.DBv12.Entity.NoteEntity;
using EntityV13 = calriVio.DBv13.Entity.NoteEntity;
// MISSING_ENTITIES is never defined: its blocks map entity classes that no part declares.
#if MISSING_ENTITIES
using EntityV14 = calriVio.DBv14.Entity.NoteEntity;
#endif
using EntityV15 = calriVio.DBv15.Entity.NoteEntity;


namespace calriVio.DB.Mapper.Profiles
{
    /// <summary>
    /// Each version's types are reached through a separate namespace alias, and versions 9 to 12
    /// have distinct Low and New entity types. Because of this, the maps registered here have
    /// distinct type pairs and never replace one another.
    /// </summary>
    public class NoteMapProfile : Profile
    {
        /// <summary>
        /// Every region method runs exactly once while the profile is built. A version whose region
        /// is not called here has no maps, and mapping its entities would fail at runtime.
        /// </summary>
        public NoteMapProfile()
        {
            RegionV7();
            RegionV8();
            RegionV9_Low();
            RegionV10_Low();
            RegionV11_Low();
            RegionV12_Low();

            RegionV9_New();
            RegionV10_New();
            RegionV11_New();
            RegionV12_New();
            RegionV13_New();
            RegionV14_New();
            RegionV15_New();
        }

        #region NotesV7
        /// <summary>
        /// Each map is declared once in each direction, because a map from model to entity does not
        /// by itself allow mapping from entity back to model. Here every member is matched by name,
        /// so an entity member with no same-named model member is left at its default.
        /// </summary>
        private void RegionV7()
        {
            CreateMap<ZNOTEModel, EntityV7.ZNOTE>();
            CreateMap<ZNOTEBODYModel, EntityV7.ZNOTEBODY>();
            CreateMap<Z_PRIMARYKEYModel, EntityV7.Z_PRIMARYKEY>();
            
            CreateMap<EntityV7.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV7.ZNOTE, ZNOTEModel>();
            CreateMap<EntityV7.ZNOTEBODY, ZNOTEBODYModel>();
        }
        private void RegionV8()
        {
            CreateMap<ZNOTEModel, EntityV8.ZNOTE>();
            CreateMap<ZNOTEBODYModel, EntityV8.ZNOTEBODY>();
            CreateMap<Z_PRIMARYKEYModel, EntityV8.Z_PRIMARYKEY>();
            
            CreateMap<EntityV8.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV8.ZNOTE, ZNOTEModel>();
            CreateMap<EntityV8.ZNOTEBODY, ZNOTEBODYModel>();
        }
        /// <summary>
        /// The older layout for versions 9 to 12 lives in the Low namespaces. The same three model
        /// types are reused for every older version.
        /// </summary>
        private void RegionV9_Low()
        {
            CreateMap<ZNOTEModel, EntityV9.Low.ZNOTE>();
            CreateMap<ZNOTEBODYModel, EntityV9.Low.ZNOTEBODY>();
            CreateMap<Z_PRIMARYKEYModel, EntityV9.Low.Z_PRIMARYKEY>();
            
            CreateMap<EntityV9.Low.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV9.Low.ZNOTE, ZNOTEModel>();
            CreateMap<EntityV9.Low.ZNOTEBODY, ZNOTEBODYModel>();
        }
        private void RegionV10_Low()
        {
            CreateMap<ZNOTEModel, EntityV10.Low.ZNOTE>();
#if MISSING_ENTITIES
            CreateMap<ZNOTEBODYModel, EntityV10.Low.ZNOTEBODY>();
#endif
            CreateMap<Z_PRIMARYKEYModel, EntityV10.Low.Z_PRIMARYKEY>();
            
            CreateMap<EntityV10.Low.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV10.Low.ZNOTE, ZNOTEModel>();
#if MISSING_ENTITIES
            CreateMap<EntityV10.Low.ZNOTEBODY, ZNOTEBODYModel>();
#endif
        }
        private void RegionV11_Low()
        {
#if MISSING_ENTITIES
            CreateMap<ZNOTEModel, EntityV11.Low.ZNOTE>();
            CreateMap<ZNOTEBODYModel, EntityV11.Low.ZNOTEBODY>();
            CreateMap<Z_PRIMARYKEYModel, EntityV11.Low.Z_PRIMARYKEY>();
            
            CreateMap<EntityV11.Low.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV11.Low.ZNOTE, ZNOTEModel>();
            CreateMap<EntityV11.Low.ZNOTEBODY, ZNOTEBODYModel>();
#endif
        }
        private void RegionV12_Low()
        {
            CreateMap<ZNOTEModel, EntityV12.Low.ZNOTE>();
            CreateMap<ZNOTEBODYModel, EntityV12.Low.ZNOTEBODY>();
            CreateMap<Z_PRIMARYKEYModel, EntityV12.Low.Z_PRIMARYKEY>();

            CreateMap<EntityV12.Low.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV12.Low.ZNOTE, ZNOTEModel>();
            CreateMap<EntityV12.Low.ZNOTEBODY, ZNOTEBODYModel>();
        }
        #endregion

        #region NotesV9+
        /// <summary>
        /// The newer layout for version 9 numbers some columns one lower than the shared model
        /// does. Every pairing on the forward map must be mirrored on the reverse map, otherwise a
        /// round trip moves values into a different column.
        /// </summary>
        private void RegionV9_New()
        {
            // For example, the model's ZACCOUNT4 fills the entity's ZACCOUNT3, and the model's
            // ZACCOUNT3 fills ZACCOUNT2. Without these pairings, name matching would copy the
            // model's ZACCOUNT3 straight into the entity's ZACCOUNT3, shifting each account value
            // by one slot.
            CreateMap<ZICCLOUDSYNCINGOBJECTModel, EntityV9.New.ZICCLOUDSYNCINGOBJECT>()
                .ForMember(t => t.ZACCOUNT3, s => s.MapFrom(i => i.ZACCOUNT4))
                .ForMember(t => t.ZACCOUNT2, s => s.MapFrom(i => i.ZACCOUNT3))
                .ForMember(t => t.ZACCOUNT, s => s.MapFrom(i => i.ZACCOUNT1))
                .ForMember(t => t.ZMERGEABLEDATA, s => s.MapFrom(i => i.ZMERGEABLEDATA1))
                ;
            CreateMap<Z_PRIMARYKEYModel, EntityV9.New.Z_PRIMARYKEY>();
            // Only the syncing-object reference column differs in number. The model's Z2 column
            // feeds the entity's Z3 column, and every other state column is matched by name.
            CreateMap<ZICCLOUDSTATEModel, EntityV9.New.ZICCLOUDSTATE>()
                .ForMember(t => t.Z3_CLOUDSYNCINGOBJECT, s => s.MapFrom(i => i.Z2_CLOUDSYNCINGOBJECT))
                ;
            CreateMap<ZICNOTEDATAModel, EntityV9.New.ZICNOTEDATA>();

            // This is the exact inverse of the forward map. An entity's ZACCOUNT3 returns to the
            // model's ZACCOUNT4, so the entity → model → entity path keeps every account value in
            // its original column.
            CreateMap<EntityV9.New.ZICCLOUDSYNCINGOBJECT, ZICCLOUDSYNCINGOBJECTModel>()
				.ForMember(t => t.ZACCOUNT4, s => s.MapFrom(i => i.ZACCOUNT3))
                .ForMember(t => t.ZACCOUNT3, s => s.MapFrom(i => i.ZACCOUNT2))
                .ForMember(t => t.ZACCOUNT1, s => s.MapFrom(i => i.ZACCOUNT))
                .ForMember(t => t.ZMERGEABLEDATA1, s => s.MapFrom(i => i.ZMERGEABLEDATA))
                ;
            CreateMap<EntityV9.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            // This mirrors the forward cloud-state pairing, so Z3 returns to Z2 when a row is read
            // into the model.
            CreateMap<EntityV9.New.ZICCLOUDSTATE, ZICCLOUDSTATEModel>()
                .ForMember(t => t.Z2_CLOUDSYNCINGOBJECT, s => s.MapFrom(i => i.Z3_CLOUDSYNCINGOBJECT))
                ;
            CreateMap<EntityV9.New.ZICNOTEDATA, ZICNOTEDATAModel>();
        }
        /// <summary>
        /// Versions 10 and 11 match the model's account column names directly, so only the
        /// mergeable-data column needs a pairing. The account columns are copied by name.
        /// </summary>
        private void RegionV10_New()
        {
            // The model's ZMERGEABLEDATA1 holds this version's ZMERGEABLEDATA. Name matching alone
            // would leave the entity's column unset, because no model member has that exact name.
            CreateMap<ZICCLOUDSYNCINGOBJECTModel, EntityV10.New.ZICCLOUDSYNCINGOBJECT>()
                .ForMember(t => t.ZMERGEABLEDATA, s => s.MapFrom(i => i.ZMERGEABLEDATA1))
                ;
            CreateMap<Z_PRIMARYKEYModel, EntityV10.New.Z_PRIMARYKEY>();
            CreateMap<Z_PRIMARYKEYModel, EntityV10.New.Z_PRIMARYKEY>();
#if MISSING_ENTITIES
            CreateMap<ZICNOTEDATAModel, EntityV10.New.ZICNOTEDATA>();
#endif

            CreateMap<EntityV10.New.ZICCLOUDSYNCINGOBJECT, ZICCLOUDSYNCINGOBJECTModel>()
                .ForMember(t => t.ZMERGEABLEDATA1, s => s.MapFrom(i => i.ZMERGEABLEDATA))
                ;
            CreateMap<EntityV10.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV10.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
#if MISSING_ENTITIES
            CreateMap<EntityV10.New.ZICNOTEDATA, ZICNOTEDATAModel>();
#endif
        }
        /// <summary>
        /// This uses the same pairing as version 10. Only the mergeable-data column has a different
        /// name in this schema.
        /// </summary>
        private void RegionV11_New()
        {
#if MISSING_ENTITIES
            CreateMap<ZICCLOUDSYNCINGOBJECTModel, EntityV11.New.ZICCLOUDSYNCINGOBJECT>()
                .ForMember(t => t.ZMERGEABLEDATA, s => s.MapFrom(i => i.ZMERGEABLEDATA1))
                ;
            CreateMap<Z_PRIMARYKEYModel, EntityV11.New.Z_PRIMARYKEY>();
            CreateMap<Z_PRIMARYKEYModel, EntityV11.New.Z_PRIMARYKEY>();
            CreateMap<ZICNOTEDATAModel, EntityV11.New.ZICNOTEDATA>();

            CreateMap<EntityV11.New.ZICCLOUDSYNCINGOBJECT, ZICCLOUDSYNCINGOBJECTModel>()
                .ForMember(t => t.ZMERGEABLEDATA1, s => s.MapFrom(i => i.ZMERGEABLEDATA))
                ;
            CreateMap<EntityV11.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV11.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV11.New.ZICNOTEDATA, ZICNOTEDATAModel>();
#endif
        }
        /// <summary>
        /// Version 12 shifts its account columns again, in the same way as version 9. The four
        /// pairings here and their inverses below must stay in step with each other.
        /// </summary>
        private void RegionV12_New()
        {
            CreateMap<ZICCLOUDSYNCINGOBJECTModel, EntityV12.New.ZICCLOUDSYNCINGOBJECT>()
                .ForMember(t => t.ZACCOUNT3, s => s.MapFrom(i => i.ZACCOUNT4))
                .ForMember(t => t.ZACCOUNT2, s => s.MapFrom(i => i.ZACCOUNT3))
                .ForMember(t => t.ZACCOUNT, s => s.MapFrom(i => i.ZACCOUNT1))
                .ForMember(t => t.ZMERGEABLEDATA, s => s.MapFrom(i => i.ZMERGEABLEDATA1))
                ;
            CreateMap<Z_PRIMARYKEYModel, EntityV12.New.Z_PRIMARYKEY>();
            CreateMap<Z_PRIMARYKEYModel, EntityV12.New.Z_PRIMARYKEY>();
            CreateMap<ZICNOTEDATAModel, EntityV12.New.ZICNOTEDATA>();

            CreateMap<EntityV12.New.ZICCLOUDSYNCINGOBJECT, ZICCLOUDSYNCINGOBJECTModel>()
                .ForMember(t => t.ZACCOUNT4, s => s.MapFrom(i => i.ZACCOUNT3))
                .ForMember(t => t.ZACCOUNT3, s => s.MapFrom(i => i.ZACCOUNT2))
                .ForMember(t => t.ZACCOUNT1, s => s.MapFrom(i => i.ZACCOUNT))
                .ForMember(t => t.ZMERGEABLEDATA1, s => s.MapFrom(i => i.ZMERGEABLEDATA))
                ;
            CreateMap<EntityV12.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV12.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV12.New.ZICNOTEDATA, ZICNOTEDATAModel>();          
        }
        /// <summary>
        /// From version 13 on, the entity column names match the shared model exactly, so every
        /// member is mapped by name. If a later schema renames a column, that change needs an
        /// explicit pairing in both directions.
        /// </summary>
        private void RegionV13_New()
        {
#if MISSING_ENTITIES
            CreateMap<ZICCLOUDSYNCINGOBJECTModel, EntityV13.New.ZICCLOUDSYNCINGOBJECT>();
            CreateMap<Z_PRIMARYKEYModel, EntityV13.New.Z_PRIMARYKEY>();
            CreateMap<Z_PRIMARYKEYModel, EntityV13.New.Z_PRIMARYKEY>();
            CreateMap<ZICNOTEDATAModel, EntityV13.New.ZICNOTEDATA>();

            CreateMap<EntityV13.New.ZICCLOUDSYNCINGOBJECT, ZICCLOUDSYNCINGOBJECTModel>();
            CreateMap<EntityV13.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV13.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV13.New.ZICNOTEDATA, ZICNOTEDATAModel>();           
#endif
        }
        /// <summary>
        /// This is the same all-by-name mapping as version 13, applied to the version 14 entity
        /// types.
        /// </summary>
        private void RegionV14_New()
        {
#if MISSING_ENTITIES
            CreateMap<ZICCLOUDSYNCINGOBJECTModel, EntityV14.New.ZICCLOUDSYNCINGOBJECT>();
            CreateMap<Z_PRIMARYKEYModel, EntityV14.New.Z_PRIMARYKEY>();
            CreateMap<Z_PRIMARYKEYModel, EntityV14.New.Z_PRIMARYKEY>();
            CreateMap<ZICNOTEDATAModel, EntityV14.New.ZICNOTEDATA>();

            CreateMap<EntityV14.New.ZICCLOUDSYNCINGOBJECT, ZICCLOUDSYNCINGOBJECTModel>();
            CreateMap<EntityV14.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV14.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV14.New.ZICNOTEDATA, ZICNOTEDATAModel>();  
#endif
        }
        /// <summary>
        /// This is the same all-by-name mapping as version 13, applied to the version 15 entity
        /// types. Any column that only exists in this version's entities stays at its default when
        /// mapped from a model without a same-named member.
        /// </summary>
        private void RegionV15_New()
        {
            CreateMap<ZICCLOUDSYNCINGOBJECTModel, EntityV15.New.ZICCLOUDSYNCINGOBJECT>();
            CreateMap<Z_PRIMARYKEYModel, EntityV15.New.Z_PRIMARYKEY>();
            CreateMap<Z_PRIMARYKEYModel, EntityV15.New.Z_PRIMARYKEY>();
            CreateMap<ZICNOTEDATAModel, EntityV15.New.ZICNOTEDATA>();

            CreateMap<EntityV15.New.ZICCLOUDSYNCINGOBJECT, ZICCLOUDSYNCINGOBJECTModel>();
            CreateMap<EntityV15.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV15.New.Z_PRIMARYKEY, Z_PRIMARYKEYModel>();
            CreateMap<EntityV15.New.ZICNOTEDATA, ZICNOTEDATAModel>();  
        }
        #endregion
    }
}
