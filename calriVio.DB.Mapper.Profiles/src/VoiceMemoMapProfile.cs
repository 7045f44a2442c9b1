/*
 * Registers maps in both directions between the voice memo recording tables of DBv14 and DBv15 and
 * the single ZRECORDINGModel.
 */
using AutoMapper;
using calriVio.DB.iOSModel.VoiceMemosModel;

namespace calriVio.DB.Mapper.Profiles
{
    public class VoiceMemoMapProfile : Profile
    {
        public VoiceMemoMapProfile()
        {
            // Both ZCLOUDRECORDING and ZRECORDING feed ZRECORDINGModel, so the model type alone
            // does not show which table a record came from. When mapping back, the caller must
            // name the target entity type.
            CreateMap<DBv15.Entity.VoiceMemosEntity.ZCLOUDRECORDING, ZRECORDINGModel>();
            CreateMap<DBv15.Entity.VoiceMemosEntity.ZRECORDING, ZRECORDINGModel>();

            CreateMap<ZRECORDINGModel,DBv15.Entity.VoiceMemosEntity.ZCLOUDRECORDING >();
            CreateMap<ZRECORDINGModel, DBv15.Entity.VoiceMemosEntity.ZRECORDING>();


            CreateMap<DBv14.Entity.VoiceMemosEntity.ZCLOUDRECORDING, ZRECORDINGModel>();
            CreateMap<DBv14.Entity.VoiceMemosEntity.ZRECORDING, ZRECORDINGModel>();

            CreateMap<ZRECORDINGModel, DBv14.Entity.VoiceMemosEntity.ZCLOUDRECORDING>();
            CreateMap<ZRECORDINGModel, DBv14.Entity.VoiceMemosEntity.ZRECORDING>();



        }
    }
}
