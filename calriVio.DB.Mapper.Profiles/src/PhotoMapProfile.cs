//iPhone7.0 & 8.0
using PhotoModelV7 = calriVio.DB.iOSModel.PhotoModel;
using PhotoEntityV7 = calriVio.DBv7.Entity.PhotoEntity;
//iPhone9
using PhotoModelV8 = calriVio.DB.iOSModel.PhotoModel;
using PhotoEntityV8 = calriVio.DBv8.Entity.PhotoEntity;
//iPhone9+
using PhotoModelV9 = calriVio.DB.iOSModel.PhotoModel;
using PhotoEntityV9 = calriVio.DBv9.Entity.PhotoEntity;
//iPhone10
using PhotoModelV10= calriVio.DB.iOSModel.PhotoModel;
using PhotoEntityV10 = calriVio.DBv10.Entity.PhotoEntity;
//iPhone11
using PhotoModelV11 = calriVio.DB.iOSModel.PhotoModel;
using PhotoEntityV11 = calriVio.DBv11.Entity.PhotoEntity;
//iPhoneXS
using PhotoModelV12 = calriVio.DB.iOSModel.PhotoModel;
using PhotoEntityV12 = calriVio.DBv12.Entity.PhotoEntity;


//iPhone iOS 12.1
using PhotoModelV13 = calriVio.DB.iOSModel.PhotoModel;
using PhotoEntityV13 = calriVio.DBv13.Entity.PhotoEntity;

//iPhone iOS 13.1.2
using PhotoModelV14 = calriVio.DB.iOSModel.PhotoModel;
using PhotoEntityV14 = calriVio.DBv14.Entity.PhotoEntity;

//iPhone iOS 14.8.1
using PhotoModelV15 = calriVio.DB.iOSModel.PhotoModel;
using PhotoEntityV15 = calriVio.DBv15.Entity.PhotoEntity;

namespace calriVio.DB.Mapper.Profiles
{
    /// <summary>
    /// Registers AutoMapper maps in both directions between one shared photo model and each
    /// supported on-device database schema, one region per schema. Every alias on the model side
    /// resolves to the same namespace, so the entity type alone tells each map apart. Callers pick
    /// a schema by the entity type they write to or read from. Properties with matching names are
    /// copied by AutoMapper's naming convention. ForMember calls cover only the columns whose names
    /// differ in that schema.
    /// </summary>
    public class PhotoMapProfile : AutoMapper.Profile
    {
        /// <summary>
        /// All maps are registered when this profile is added to a mapper configuration. Each
        /// CreateMap is keyed on its exact source/destination type pair, so the order of the
        /// regions has no effect.
        /// </summary>
        public PhotoMapProfile() {
            #region iPhone7.0 + iPhone8.0
            // The attributes and asset maps have no ForMember calls, so every column reaches the
            // entity only through a property with the same name. A model property with no
            // same-named entity property is not written.
            CreateMap< PhotoModelV7.ZADDITIONALASSETATTRIBUTESModel , PhotoEntityV7.ZADDITIONALASSETATTRIBUTES>();
// MISSING_ENTITIES is never defined: its blocks map entity classes that no part declares.
#if MISSING_ENTITIES
            CreateMap<PhotoModelV7.ZASSETModel, PhotoEntityV7.ZGENERICASSET>();
#endif
            // The join table's album and asset columns carry numeric prefixes that vary between
            // schemas, while the model keeps fixed names (Z_26ALBUMS, Z_3ASSETS). Each schema's
            // prefixes therefore have to be mapped explicitly in both directions.
            CreateMap<PhotoModelV7.Z_ASSETSModel, PhotoEntityV7.Z_11ASSETS>()
                .ForMember(t=>t.Z_11ALBUMS, s=>s.MapFrom(i=>i.Z_26ALBUMS))
                .ForMember(t=>t.Z_17ASSETS, s=>s.MapFrom(i=>i.Z_3ASSETS));

            // Album-list rows follow the same pattern: the model's Z_25ALBUMS and Z_2ALBUMLISTS go
            // to this schema's Z_10ALBUMS and Z_3ALBUMLISTS.
            CreateMap<PhotoModelV7.Z_ALBUMLISTSModel, PhotoEntityV7.Z_10ALBUMLISTS>()
                .ForMember(t=>t.Z_10ALBUMS, s=>s.MapFrom(i=>i.Z_25ALBUMS))
                .ForMember(t=>t.Z_3ALBUMLISTS, s=>s.MapFrom(i=>i.Z_2ALBUMLISTS));

            // The reverse maps read rows back into the shared model. Each ForMember here must
            // mirror its forward counterpart, or a round trip loses that column.
            CreateMap<PhotoEntityV7.ZADDITIONALASSETATTRIBUTES, PhotoModelV7.ZADDITIONALASSETATTRIBUTESModel >();
#if MISSING_ENTITIES
            CreateMap<PhotoEntityV7.ZGENERICASSET, PhotoModelV7.ZASSETModel>();
#endif
            // Worked example: an entity row with Z_11ALBUMS = 5 and Z_17ASSETS = 42 becomes a
            // model with Z_26ALBUMS = 5 and Z_3ASSETS = 42.
            CreateMap<PhotoEntityV7.Z_11ASSETS, PhotoModelV7.Z_ASSETSModel>()
                .ForMember(t => t.Z_26ALBUMS, s=>s.MapFrom(i=>i.Z_11ALBUMS))
                .ForMember(t => t.Z_3ASSETS, s=>s.MapFrom(i=>i.Z_17ASSETS));
            CreateMap<PhotoEntityV7.Z_10ALBUMLISTS, PhotoModelV7.Z_ALBUMLISTSModel>()
                .ForMember(t => t.Z_25ALBUMS, s=>s.MapFrom(i=>i.Z_10ALBUMS))
                .ForMember(t => t.Z_2ALBUMLISTS, s=>s.MapFrom(i=>i.Z_3ALBUMLISTS));
            #endregion

            #region iPhone9
            // The source model types are the same as in the previous region. Only the destination
            // entity types differ, so these maps do not collide with the earlier ones.
            CreateMap<PhotoModelV8.ZADDITIONALASSETATTRIBUTESModel, PhotoEntityV8.ZADDITIONALASSETATTRIBUTES>();
            CreateMap<PhotoModelV8.ZASSETModel, PhotoEntityV8.ZGENERICASSET>();
            // In this schema the join table's columns become Z_16ALBUMS and Z_23ASSETS.
            CreateMap<PhotoModelV8.Z_ASSETSModel, PhotoEntityV8.Z_16ASSETS>()
                .ForMember(t=>t.Z_16ALBUMS, s=>s.MapFrom(i=>i.Z_26ALBUMS))
                .ForMember(t=>t.Z_23ASSETS, s=>s.MapFrom(i=>i.Z_3ASSETS));

            CreateMap<PhotoModelV8.Z_ALBUMLISTSModel, PhotoEntityV8.Z_15ALBUMLISTS>()
                .ForMember(t=>t.Z_15ALBUMS, s=>s.MapFrom(i=>i.Z_25ALBUMS))
                .ForMember(t=>t.Z_3ALBUMLISTS, s=>s.MapFrom(i=>i.Z_2ALBUMLISTS));

            CreateMap<PhotoEntityV8.ZADDITIONALASSETATTRIBUTES, PhotoModelV8.ZADDITIONALASSETATTRIBUTESModel >();
            CreateMap<PhotoEntityV8.ZGENERICASSET, PhotoModelV8.ZASSETModel>();
            // Reading back, Z_16ALBUMS goes to Z_26ALBUMS and Z_23ASSETS to Z_3ASSETS, the reverse
            // of the forward map above.
            CreateMap<PhotoEntityV8.Z_16ASSETS, PhotoModelV8.Z_ASSETSModel>()
                .ForMember(t => t.Z_26ALBUMS, s=>s.MapFrom(i=>i.Z_16ALBUMS))
                .ForMember(t => t.Z_3ASSETS, s=>s.MapFrom(i=>i.Z_23ASSETS));
            CreateMap<PhotoEntityV8.Z_15ALBUMLISTS, PhotoModelV8.Z_ALBUMLISTSModel>()
                .ForMember(t => t.Z_25ALBUMS, s=>s.MapFrom(i=>i.Z_15ALBUMS))
                .ForMember(t => t.Z_2ALBUMLISTS, s=>s.MapFrom(i=>i.Z_3ALBUMLISTS));
            #endregion
            #region iPhone9+
            CreateMap<PhotoModelV9.ZADDITIONALASSETATTRIBUTESModel, PhotoEntityV9.ZADDITIONALASSETATTRIBUTES>();
            CreateMap<PhotoModelV9.ZASSETModel, PhotoEntityV9.ZGENERICASSET>();
            // This schema's prefixes are Z_15 and Z_22, one lower than in the previous region. The
            // names must follow each schema's own entity type.
            CreateMap<PhotoModelV9.Z_ASSETSModel, PhotoEntityV9.Z_15ASSETS>()
                .ForMember(t=>t.Z_15ALBUMS, s=>s.MapFrom(i=>i.Z_26ALBUMS))
                .ForMember(t=>t.Z_22ASSETS, s=>s.MapFrom(i=>i.Z_3ASSETS));

            // The album-list join uses Z_14ALBUMS, and Z_3ALBUMLISTS keeps the same name as in
            // earlier schemas.
            CreateMap<PhotoModelV9.Z_ALBUMLISTSModel, PhotoEntityV9.Z_14ALBUMLISTS>()
                .ForMember(t=>t.Z_14ALBUMS, s => s.MapFrom(i=>i.Z_25ALBUMS))
                .ForMember(t=>t.Z_3ALBUMLISTS, s => s.MapFrom(i=>i.Z_2ALBUMLISTS));


            CreateMap<PhotoEntityV9.ZADDITIONALASSETATTRIBUTES, PhotoModelV9.ZADDITIONALASSETATTRIBUTESModel>();
            CreateMap<PhotoEntityV9.ZGENERICASSET, PhotoModelV9.ZASSETModel>();
            // These reverse member maps mirror the two forward ones for this schema.
            CreateMap<PhotoEntityV9.Z_15ASSETS, PhotoModelV9.Z_ASSETSModel>()
                .ForMember(t => t.Z_26ALBUMS, s => s.MapFrom(i=>i.Z_15ALBUMS))
                .ForMember(t => t.Z_3ASSETS, s => s.MapFrom(i=>i.Z_22ASSETS));
            CreateMap<PhotoEntityV9.Z_14ALBUMLISTS, PhotoModelV9.Z_ALBUMLISTSModel>()
                .ForMember(t => t.Z_25ALBUMS, s => s.MapFrom(i => i.Z_14ALBUMS))
                .ForMember(t => t.Z_2ALBUMLISTS, s => s.MapFrom(i => i.Z_3ALBUMLISTS));

            #endregion
            #region iPhone10
            // Apart from the renamed join columns, this region has the same shape as the earlier
            // ones.
#if MISSING_ENTITIES
            CreateMap<PhotoModelV10.ZADDITIONALASSETATTRIBUTESModel, PhotoEntityV10.ZADDITIONALASSETATTRIBUTES>();
#endif
            CreateMap<PhotoModelV10.ZASSETModel, PhotoEntityV10.ZGENERICASSET>();
            // The prefixes are Z_20 and Z_27 here.
            CreateMap<PhotoModelV10.Z_ASSETSModel, PhotoEntityV10.Z_20ASSETS>()
                .ForMember(t=>t.Z_20ALBUMS, s=>s.MapFrom(i=>i.Z_26ALBUMS))
                .ForMember(t=>t.Z_27ASSETS, s=>s.MapFrom(i=>i.Z_3ASSETS));

            CreateMap<PhotoModelV10.Z_ALBUMLISTSModel, PhotoEntityV10.Z_19ALBUMLISTS>()
                .ForMember(t=>t.Z_19ALBUMS, s=>s.MapFrom(i=>i.Z_25ALBUMS))
                .ForMember(t=>t.Z_3ALBUMLISTS, s=>s.MapFrom(i=>i.Z_2ALBUMLISTS));


#if MISSING_ENTITIES
            CreateMap<PhotoEntityV10.ZADDITIONALASSETATTRIBUTES, PhotoModelV10.ZADDITIONALASSETATTRIBUTESModel >();
#endif
            CreateMap<PhotoEntityV10.ZGENERICASSET, PhotoModelV10.ZASSETModel>();
            CreateMap<PhotoEntityV10.Z_20ASSETS, PhotoModelV10.Z_ASSETSModel>()
                .ForMember(t => t.Z_26ALBUMS, s=>s.MapFrom(i=>i.Z_20ALBUMS))
                .ForMember(t => t.Z_3ASSETS, s=>s.MapFrom(i=>i.Z_27ASSETS));
            CreateMap<PhotoEntityV10.Z_19ALBUMLISTS, PhotoModelV10.Z_ALBUMLISTSModel>()
                .ForMember(t => t.Z_25ALBUMS, s=>s.MapFrom(i=>i.Z_19ALBUMS))
                .ForMember(t => t.Z_2ALBUMLISTS, s=>s.MapFrom(i=>i.Z_3ALBUMLISTS));
            #endregion

            #region iPhone11
#if MISSING_ENTITIES
            CreateMap<PhotoModelV11.ZADDITIONALASSETATTRIBUTESModel, PhotoEntityV11.ZADDITIONALASSETATTRIBUTES>();
#endif
            CreateMap<PhotoModelV11.ZASSETModel, PhotoEntityV11.ZGENERICASSET>();
            // This map uses the same member names as the previous region (Z_20ALBUMS, Z_27ASSETS),
            // but the destination is the Z_20ASSETS type in a different entity namespace. The two
            // are separate type pairs and both are needed.
            CreateMap<PhotoModelV11.Z_ASSETSModel, PhotoEntityV11.Z_20ASSETS>()
                .ForMember(t => t.Z_20ALBUMS, s => s.MapFrom(i=>i.Z_26ALBUMS))
                .ForMember(t => t.Z_27ASSETS, s => s.MapFrom(i=>i.Z_3ASSETS));

            // The album-list join is again Z_19ALBUMS and Z_3ALBUMLISTS. Only the namespace
            // separates it from the previous schema.
            CreateMap<PhotoModelV11.Z_ALBUMLISTSModel, PhotoEntityV11.Z_19ALBUMLISTS>()
                .ForMember(t => t.Z_19ALBUMS, s => s.MapFrom(i => i.Z_25ALBUMS))
                .ForMember(t => t.Z_3ALBUMLISTS, s => s.MapFrom(i => i.Z_2ALBUMLISTS));


#if MISSING_ENTITIES
            CreateMap<PhotoEntityV11.ZADDITIONALASSETATTRIBUTES, PhotoModelV11.ZADDITIONALASSETATTRIBUTESModel >();
#endif
            CreateMap<PhotoEntityV11.ZGENERICASSET, PhotoModelV11.ZASSETModel>();
            CreateMap<PhotoEntityV11.Z_20ASSETS, PhotoModelV11.Z_ASSETSModel>()
                .ForMember(t=>t.Z_26ALBUMS, s => s.MapFrom(i => i.Z_20ALBUMS))
                .ForMember(t=>t.Z_3ASSETS, s => s.MapFrom(i => i.Z_27ASSETS));
            CreateMap<PhotoEntityV11.Z_19ALBUMLISTS, PhotoModelV11.Z_ALBUMLISTSModel>()
                .ForMember(t => t.Z_25ALBUMS, s => s.MapFrom(i=>i.Z_19ALBUMS))
                .ForMember(t => t.Z_2ALBUMLISTS, s => s.MapFrom(i => i.Z_3ALBUMLISTS));

            #endregion

            #region iPhoneXS

            CreateMap<PhotoModelV12.ZADDITIONALASSETATTRIBUTESModel, PhotoEntityV12.ZADDITIONALASSETATTRIBUTES>();
            CreateMap<PhotoModelV12.ZASSETModel, PhotoEntityV12.ZGENERICASSET>();
            // In this schema the join table uses Z_23ALBUMS and Z_30ASSETS.
            CreateMap<PhotoModelV12.Z_ASSETSModel, PhotoEntityV12.Z_23ASSETS>()
                .ForMember(t => t.Z_23ALBUMS, s => s.MapFrom(i=>i.Z_26ALBUMS))
                .ForMember(t => t.Z_30ASSETS, s => s.MapFrom(i=>i.Z_3ASSETS));

            // Z_22ALBUMS receives the model's Z_25ALBUMS. The list column is Z_3ALBUMLISTS, as
            // before.
            CreateMap<PhotoModelV12.Z_ALBUMLISTSModel, PhotoEntityV12.Z_22ALBUMLISTS>()
                .ForMember(t => t.Z_22ALBUMS, s => s.MapFrom(i=>i.Z_25ALBUMS))
                .ForMember(t => t.Z_3ALBUMLISTS, s => s.MapFrom(i=>i.Z_2ALBUMLISTS));


            CreateMap<PhotoEntityV12.ZADDITIONALASSETATTRIBUTES, PhotoModelV12.ZADDITIONALASSETATTRIBUTESModel >();
            CreateMap<PhotoEntityV12.ZGENERICASSET, PhotoModelV12.ZASSETModel>();
            CreateMap<PhotoEntityV12.Z_23ASSETS, PhotoModelV12.Z_ASSETSModel>()
                .ForMember(t => t.Z_26ALBUMS, s=>s.MapFrom(i=>i.Z_23ALBUMS))
                .ForMember(t => t.Z_3ASSETS, s=>s.MapFrom(i=>i.Z_30ASSETS));
            CreateMap<PhotoEntityV12.Z_22ALBUMLISTS, PhotoModelV12.Z_ALBUMLISTSModel>()
                .ForMember(t => t.Z_25ALBUMS, s=>s.MapFrom(i=>i.Z_22ALBUMS))
                .ForMember(t => t.Z_2ALBUMLISTS, s=>s.MapFrom(i=>i.Z_3ALBUMLISTS));
            #endregion

            #region iPhone iOS 12.1

            // From this schema on, some join-table column names coincide with the model's.
            CreateMap<PhotoModelV13.ZADDITIONALASSETATTRIBUTESModel, PhotoEntityV13.ZADDITIONALASSETATTRIBUTES>();
            CreateMap<PhotoModelV13.ZASSETModel, PhotoEntityV13.ZGENERICASSET>();
            // Source and destination are both named Z_26ALBUMS, so this explicit member map copies
            // the same value the naming convention would. Only the asset column is actually
            // renamed, to Z_34ASSETS.
            CreateMap<PhotoModelV13.Z_ASSETSModel, PhotoEntityV13.Z_26ASSETS>()
                .ForMember(t=>t.Z_26ALBUMS, s=>s.MapFrom(i=>i.Z_26ALBUMS))
                .ForMember(t=>t.Z_34ASSETS, s=> s.MapFrom(i=>i.Z_3ASSETS));

            // Only the list column is mapped explicitly. The album column is left to the naming
            // convention, so it reaches the entity only if a property with the same name exists
            // there.
            CreateMap<PhotoModelV13.Z_ALBUMLISTSModel, PhotoEntityV13.Z_25ALBUMLISTS>()
                .ForMember(t=>t.Z_3ALBUMLISTS, s=>s.MapFrom(i=>i.Z_2ALBUMLISTS));


            CreateMap<PhotoEntityV13.ZADDITIONALASSETATTRIBUTES, PhotoModelV13.ZADDITIONALASSETATTRIBUTESModel >();
            CreateMap<PhotoEntityV13.ZGENERICASSET, PhotoModelV13.ZASSETModel>();
            // The reverse map renames only Z_34ASSETS. Z_26ALBUMS comes back through the naming
            // convention.
            CreateMap<PhotoEntityV13.Z_26ASSETS, PhotoModelV13.Z_ASSETSModel>()
                .ForMember(t => t.Z_3ASSETS, s=>s.MapFrom(i=>i.Z_34ASSETS));
            // Only Z_3ALBUMLISTS is renamed when reading album lists back.
            CreateMap<PhotoEntityV13.Z_25ALBUMLISTS, PhotoModelV13.Z_ALBUMLISTSModel>()
                .ForMember(t => t.Z_2ALBUMLISTS, s=>s.MapFrom(i=>i.Z_3ALBUMLISTS));
            #endregion
            #region iPhone13.1.2
            // In this schema, asset rows map to a ZASSET entity instead of ZGENERICASSET.
            CreateMap<PhotoModelV14.ZADDITIONALASSETATTRIBUTESModel, PhotoEntityV14.ZADDITIONALASSETATTRIBUTES>();
            // The model keeps its depth value in ZDEPTHSTATES, while this entity stores it in
            // ZDEPTHTYPE. Without this member map, the value would not be written.
            CreateMap<PhotoModelV14.ZASSETModel, PhotoEntityV14.ZASSET>()
                .ForMember(t => t.ZDEPTHTYPE, s => s.MapFrom(i => i.ZDEPTHSTATES));
            // The join-table maps have no ForMember calls, so every column is copied by name
            // alone. A renamed column on either side would need an explicit member map here.
#if MISSING_ENTITIES
            CreateMap<PhotoModelV14.Z_ASSETSModel, PhotoEntityV14.Z_26ASSETS>();
            CreateMap<PhotoModelV14.Z_ALBUMLISTSModel, PhotoEntityV14.Z_25ALBUMLISTS>();
#endif

            CreateMap<PhotoEntityV14.ZADDITIONALASSETATTRIBUTES, PhotoModelV14.ZADDITIONALASSETATTRIBUTESModel>();
            // Mirrors the forward rename, so depth data read from ZDEPTHTYPE lands in
            // ZDEPTHSTATES.
            CreateMap<PhotoEntityV14.ZASSET, PhotoModelV14.ZASSETModel>()
                .ForMember(t=>t.ZDEPTHSTATES, s=>s.MapFrom(i=>i.ZDEPTHTYPE));
#if MISSING_ENTITIES
            CreateMap<PhotoEntityV14.Z_26ASSETS, PhotoModelV14.Z_ASSETSModel>();
            CreateMap<PhotoEntityV14.Z_25ALBUMLISTS, PhotoModelV14.Z_ALBUMLISTSModel>();
#endif
            #endregion

            #region iPhone15.0
            // This schema uses the same asset and attribute layout as the previous region,
            // including the depth rename.
            CreateMap<PhotoModelV15.ZADDITIONALASSETATTRIBUTESModel, PhotoEntityV15.ZADDITIONALASSETATTRIBUTES>();
            CreateMap<PhotoModelV15.ZASSETModel, PhotoEntityV15.ZASSET>()
                .ForMember(t => t.ZDEPTHTYPE, s => s.MapFrom(i => i.ZDEPTHSTATES));
            // Only the join-table types change here (Z_27ASSETS, Z_26ALBUMLISTS). Their album
            // columns carry the new table prefix and are mapped explicitly.
            CreateMap<PhotoModelV15.Z_ASSETSModel, PhotoEntityV15.Z_27ASSETS>()
                .ForMember(t => t.Z_27ALBUMS, s => s.MapFrom(i => i.Z_26ALBUMS));
            CreateMap<PhotoModelV15.Z_ALBUMLISTSModel, PhotoEntityV15.Z_26ALBUMLISTS>()
                .ForMember(t => t.Z_26ALBUMS, s => s.MapFrom(i => i.Z_25ALBUMS))
                .ForMember(t => t.Z_FOK_26ALBUMS, s => s.MapFrom(i => i.Z_FOK_25ALBUMS));

            CreateMap<PhotoEntityV15.ZADDITIONALASSETATTRIBUTES, PhotoModelV15.ZADDITIONALASSETATTRIBUTESModel>();
            // The depth column maps back the same way as in the previous schema.
            CreateMap<PhotoEntityV15.ZASSET, PhotoModelV15.ZASSETModel>()
                .ForMember(t => t.ZDEPTHSTATES, s => s.MapFrom(i => i.ZDEPTHTYPE));
            // Any column on these entity types with no same-named model property is not read into
            // the model.
            CreateMap<PhotoEntityV15.Z_27ASSETS, PhotoModelV15.Z_ASSETSModel>()
                .ForMember(t => t.Z_26ALBUMS, s => s.MapFrom(i => i.Z_27ALBUMS));
            CreateMap<PhotoEntityV15.Z_26ALBUMLISTS, PhotoModelV15.Z_ALBUMLISTSModel>()
                .ForMember(t => t.Z_25ALBUMS, s => s.MapFrom(i => i.Z_26ALBUMS))
                .ForMember(t => t.Z_FOK_25ALBUMS, s => s.MapFrom(i => i.Z_FOK_26ALBUMS));
            #endregion
        }
    }
}
