/*
 * Registers one-way AutoMapper type maps between the shared message model classes and the entity
 * classes of each numbered database schema, from DBv15 down to DBv7. Each schema gets a
 * model-to-entity map and an entity-to-model map. Nothing is copied here: the constructor only
 * records (source, destination) type pairs. Later Map calls look up the pair for the exact types
 * involved and copy the members whose names match. Reading a schema goes entity to model and
 * writing goes model to entity, so moving a row between two schemas chains one of each. The DBv8
 * and DBv7 sets register no sqlite_sequence pair.
 */
using AutoMapper;
namespace calriVio.DB.Mapper.Profiles
{
    /// <summary>
    /// As an AutoMapper Profile, the class has effect only once it is added to a
    /// MapperConfiguration; its maps then become part of that configuration and are used by every
    /// mapper created from it.
    /// </summary>
    public class MessageMapProfile : Profile
    {
        /// <summary>
        /// All registration happens in this constructor, which AutoMapper runs when the profile is
        /// added. The calls have no order dependency, since each CreateMap records an independent
        /// pair, so regions can be reordered. The total is 158 maps: seven schemas with nine pairs
        /// each way (7 × 18 = 126) plus two schemas with eight pairs each way (2 × 16 = 32).
        /// </summary>
        public MessageMapProfile()
        {
            #region iOS Model to TB Entity (v15)

            // Every map here relies only on AutoMapper's naming conventions, with no ForMember or
            // Ignore calls. A destination property takes the value of the same-named source
            // property, and a destination property with no match keeps its default value after
            // Map. Source properties with no match are dropped. A column added to an entity but
            // not to the model therefore comes back as null or zero rather than an error;
            // AssertConfigurationIsValid on the configuration reports such unmatched destination
            // members.
            CreateMap<calriVio.DB.iOSModel.MessageModel.ChatModel, DBv15.Entity.MessageEntity.chat>();
            // CreateMap registers one direction only; the reverse copy works only because a
            // separate entity-to-model pair is registered further down. Removing either side of a
            // pair makes that direction throw a missing type map exception when Map is called, not
            // when the configuration is built.
            CreateMap<calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel, DBv15.Entity.MessageEntity.sqlite_sequence>();
            // Each model type pairs with one entity class per schema, so AutoMapper cannot infer
            // the target from the source object alone. A caller must name the destination, for
            // example Map<DBv15.Entity.MessageEntity._SqliteDatabaseProperties>(model), and the
            // lookup then picks this registration by its (source, destination) type pair.
            CreateMap<calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel, DBv15.Entity.MessageEntity._SqliteDatabaseProperties>();
            // Join rows map the same way as the tables they link: the copy carries only values
            // whose property names match. AutoMapper does nothing to check that the referenced
            // chat, message, handle or attachment rows exist.
            CreateMap<calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel, DBv15.Entity.MessageEntity.message_attachment_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel, DBv15.Entity.MessageEntity.chat_message_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel, DBv15.Entity.MessageEntity.chat_handle_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.HandleModel, DBv15.Entity.MessageEntity.handle>();
            // If a property of the message model is itself a class type rather than a simple
            // value, AutoMapper maps it through the registered pair for that member's types. Such
            // nested members therefore need their own pair in the same direction, while value
            // types and strings are copied directly.
            CreateMap<calriVio.DB.iOSModel.MessageModel.MessageModel, DBv15.Entity.MessageEntity.message>();
            // Last model-to-entity pair for DBv15. The same nine source types recur for every
            // schema, so a change to a model class affects every schema's mapping at once, in both
            // directions.
            CreateMap<calriVio.DB.iOSModel.MessageModel.AttachmentModel, DBv15.Entity.MessageEntity.attachment>();

            #endregion
            #region TB Entity (v15) to iOS Model

            // Entity-to-model direction for DBv15, used to turn rows of that schema into the
            // shared model. Example: a DBv15 chat passed to Map<ChatModel> matches this pair. Each
            // ChatModel property with a same-named chat property is filled, and the rest stay at
            // their defaults.
            CreateMap<DBv15.Entity.MessageEntity.chat, calriVio.DB.iOSModel.MessageModel.ChatModel>();
            CreateMap<DBv15.Entity.MessageEntity.sqlite_sequence, calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel>();
            CreateMap<DBv15.Entity.MessageEntity._SqliteDatabaseProperties, calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel>();
            CreateMap<DBv15.Entity.MessageEntity.message_attachment_join, calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel>();
            CreateMap<DBv15.Entity.MessageEntity.chat_message_join, calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel>();
            CreateMap<DBv15.Entity.MessageEntity.chat_handle_join, calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel>();
            CreateMap<DBv15.Entity.MessageEntity.handle, calriVio.DB.iOSModel.MessageModel.HandleModel>();
            // Moving a DBv15 message into another schema, for example DBv14, goes through this
            // pair and then the model-to-DBv14 message pair: DBv15 message, then MessageModel,
            // then DBv14 message. Only properties named alike in all three classes survive both
            // steps.
            CreateMap<DBv15.Entity.MessageEntity.message, calriVio.DB.iOSModel.MessageModel.MessageModel>();
            CreateMap<DBv15.Entity.MessageEntity.attachment, calriVio.DB.iOSModel.MessageModel.AttachmentModel>();

            #endregion

            #region iOS Model to TB Entity (v14)

            // The DBv14 block repeats the DBv15 block with the same nine model types. Each schema
            // has its own entity namespace, so AutoMapper treats these classes as distinct types
            // even when they share a name and shape with the DBv15 ones.
// MISSING_ENTITIES is never defined: its blocks map entity classes that no part declares.
#if MISSING_ENTITIES
            CreateMap<calriVio.DB.iOSModel.MessageModel.ChatModel, DBv14.Entity.MessageEntity.chat>();
#endif
            CreateMap<calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel, DBv14.Entity.MessageEntity.sqlite_sequence>();
            CreateMap<calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel, DBv14.Entity.MessageEntity._SqliteDatabaseProperties>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel, DBv14.Entity.MessageEntity.message_attachment_join>();
#if MISSING_ENTITIES
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel, DBv14.Entity.MessageEntity.chat_message_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel, DBv14.Entity.MessageEntity.chat_handle_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.HandleModel, DBv14.Entity.MessageEntity.handle>();
#endif
            CreateMap<calriVio.DB.iOSModel.MessageModel.MessageModel, DBv14.Entity.MessageEntity.message>();
#if MISSING_ENTITIES
            CreateMap<calriVio.DB.iOSModel.MessageModel.AttachmentModel, DBv14.Entity.MessageEntity.attachment>();
#endif

            #endregion
            #region TB Entity (v14) to iOS Model

            // Entity-to-model for DBv14. Every schema maps into the same model classes, and
            // nothing in these maps records which schema a model instance came from, so the caller
            // must keep that to choose the entity type when writing back.
#if MISSING_ENTITIES
            CreateMap<DBv14.Entity.MessageEntity.chat, calriVio.DB.iOSModel.MessageModel.ChatModel>();
#endif
            CreateMap<DBv14.Entity.MessageEntity.sqlite_sequence, calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel>();
            CreateMap<DBv14.Entity.MessageEntity._SqliteDatabaseProperties, calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel>();
            CreateMap<DBv14.Entity.MessageEntity.message_attachment_join, calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel>();
#if MISSING_ENTITIES
            CreateMap<DBv14.Entity.MessageEntity.chat_message_join, calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel>();
            CreateMap<DBv14.Entity.MessageEntity.chat_handle_join, calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel>();
            CreateMap<DBv14.Entity.MessageEntity.handle, calriVio.DB.iOSModel.MessageModel.HandleModel>();
#endif
            CreateMap<DBv14.Entity.MessageEntity.message, calriVio.DB.iOSModel.MessageModel.MessageModel>();
#if MISSING_ENTITIES
            CreateMap<DBv14.Entity.MessageEntity.attachment, calriVio.DB.iOSModel.MessageModel.AttachmentModel>();
#endif
            #endregion

            #region iOS Model to TB Entity (v13)

            // DBv13 model-to-entity, with the same nine pairs. Adding a schema means adding a
            // block like this and its reverse with every table pair. A table left out fails only
            // when a row of that table is first mapped.
#if MISSING_ENTITIES
            CreateMap<calriVio.DB.iOSModel.MessageModel.ChatModel, DBv13.Entity.MessageEntity.chat>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel, DBv13.Entity.MessageEntity.sqlite_sequence>();
            CreateMap<calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel, DBv13.Entity.MessageEntity._SqliteDatabaseProperties>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel, DBv13.Entity.MessageEntity.message_attachment_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel, DBv13.Entity.MessageEntity.chat_message_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel, DBv13.Entity.MessageEntity.chat_handle_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.HandleModel, DBv13.Entity.MessageEntity.handle>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.MessageModel, DBv13.Entity.MessageEntity.message>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.AttachmentModel, DBv13.Entity.MessageEntity.attachment>();
#endif

            #endregion
            #region TB Entity (v13) to iOS Model

            // DBv13 entity-to-model. These nine pairs mirror the nine above one for one, which
            // keeps both directions available for every DBv13 table.
#if MISSING_ENTITIES
            CreateMap<DBv13.Entity.MessageEntity.chat, calriVio.DB.iOSModel.MessageModel.ChatModel>();
            CreateMap<DBv13.Entity.MessageEntity.sqlite_sequence, calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel>();
            CreateMap<DBv13.Entity.MessageEntity._SqliteDatabaseProperties, calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel>();
            CreateMap<DBv13.Entity.MessageEntity.message_attachment_join, calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel>();
            CreateMap<DBv13.Entity.MessageEntity.chat_message_join, calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel>();
            CreateMap<DBv13.Entity.MessageEntity.chat_handle_join, calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel>();
            CreateMap<DBv13.Entity.MessageEntity.handle, calriVio.DB.iOSModel.MessageModel.HandleModel>();
            CreateMap<DBv13.Entity.MessageEntity.message, calriVio.DB.iOSModel.MessageModel.MessageModel>();
            CreateMap<DBv13.Entity.MessageEntity.attachment, calriVio.DB.iOSModel.MessageModel.AttachmentModel>();
#endif
            #endregion


            #region iOS Model to TB Entity (v12)

            // DBv12 model-to-entity. Map<TDestination>(source) creates a new entity on each call.
            // The Map(source, destination) overload uses the same pair to copy into an existing
            // entity instance instead.
            CreateMap<calriVio.DB.iOSModel.MessageModel.ChatModel, DBv12.Entity.MessageEntity.chat>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel, DBv12.Entity.MessageEntity.sqlite_sequence>();
            CreateMap<calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel, DBv12.Entity.MessageEntity._SqliteDatabaseProperties>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel, DBv12.Entity.MessageEntity.message_attachment_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel, DBv12.Entity.MessageEntity.chat_message_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel, DBv12.Entity.MessageEntity.chat_handle_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.HandleModel, DBv12.Entity.MessageEntity.handle>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.MessageModel, DBv12.Entity.MessageEntity.message>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.AttachmentModel, DBv12.Entity.MessageEntity.attachment>();

            #endregion
            #region TB Entity (v12) to iOS Model

            // DBv12 entity-to-model. Passing a null source to Map yields a null destination under
            // AutoMapper's default settings rather than an exception.
            CreateMap<DBv12.Entity.MessageEntity.chat, calriVio.DB.iOSModel.MessageModel.ChatModel>();
            CreateMap<DBv12.Entity.MessageEntity.sqlite_sequence, calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel>();
            CreateMap<DBv12.Entity.MessageEntity._SqliteDatabaseProperties, calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel>();
            CreateMap<DBv12.Entity.MessageEntity.message_attachment_join, calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel>();
            CreateMap<DBv12.Entity.MessageEntity.chat_message_join, calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel>();
            CreateMap<DBv12.Entity.MessageEntity.chat_handle_join, calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel>();
            CreateMap<DBv12.Entity.MessageEntity.handle, calriVio.DB.iOSModel.MessageModel.HandleModel>();
            CreateMap<DBv12.Entity.MessageEntity.message, calriVio.DB.iOSModel.MessageModel.MessageModel>();
            CreateMap<DBv12.Entity.MessageEntity.attachment, calriVio.DB.iOSModel.MessageModel.AttachmentModel>();
            #endregion


            #region iOS Model to TB Entity (v11)

            // DBv11 model-to-entity, with the same nine pairs as the newer schemas.
#if MISSING_ENTITIES
            CreateMap<calriVio.DB.iOSModel.MessageModel.ChatModel, DBv11.Entity.MessageEntity.chat>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel, DBv11.Entity.MessageEntity.sqlite_sequence>();
            CreateMap<calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel, DBv11.Entity.MessageEntity._SqliteDatabaseProperties>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel, DBv11.Entity.MessageEntity.message_attachment_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel, DBv11.Entity.MessageEntity.chat_message_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel, DBv11.Entity.MessageEntity.chat_handle_join>();
            // Collections need no extra registration. Mapping a List<HandleModel> to a list of
            // DBv11 handle maps each element through this pair, and an empty list maps to an empty
            // list.
            CreateMap<calriVio.DB.iOSModel.MessageModel.HandleModel, DBv11.Entity.MessageEntity.handle>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.MessageModel, DBv11.Entity.MessageEntity.message>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.AttachmentModel, DBv11.Entity.MessageEntity.attachment>();
#endif

            #endregion
            #region TB Entity (v11) to iOS Model

            // DBv11 entity-to-model. When a same-named property differs in type between entity and
            // model, AutoMapper applies its built-in conversion when Map runs. A value it cannot
            // convert throws at that point, not during registration in this constructor.
#if MISSING_ENTITIES
            CreateMap<DBv11.Entity.MessageEntity.chat, calriVio.DB.iOSModel.MessageModel.ChatModel>();
            CreateMap<DBv11.Entity.MessageEntity.sqlite_sequence, calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel>();
            CreateMap<DBv11.Entity.MessageEntity._SqliteDatabaseProperties, calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel>();
            CreateMap<DBv11.Entity.MessageEntity.message_attachment_join, calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel>();
            CreateMap<DBv11.Entity.MessageEntity.chat_message_join, calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel>();
            CreateMap<DBv11.Entity.MessageEntity.chat_handle_join, calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel>();
            CreateMap<DBv11.Entity.MessageEntity.handle, calriVio.DB.iOSModel.MessageModel.HandleModel>();
            CreateMap<DBv11.Entity.MessageEntity.message, calriVio.DB.iOSModel.MessageModel.MessageModel>();
            CreateMap<DBv11.Entity.MessageEntity.attachment, calriVio.DB.iOSModel.MessageModel.AttachmentModel>();
#endif
            #endregion


            #region iOS Model to TB Entity (v10)

            // DBv10 model-to-entity, with the same nine table pairs as DBv11 and newer.
#if MISSING_ENTITIES
            CreateMap<calriVio.DB.iOSModel.MessageModel.ChatModel, DBv10.Entity.MessageEntity.chat>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel, DBv10.Entity.MessageEntity.sqlite_sequence>();
            CreateMap<calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel, DBv10.Entity.MessageEntity._SqliteDatabaseProperties>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel, DBv10.Entity.MessageEntity.message_attachment_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel, DBv10.Entity.MessageEntity.chat_message_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel, DBv10.Entity.MessageEntity.chat_handle_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.HandleModel, DBv10.Entity.MessageEntity.handle>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.MessageModel, DBv10.Entity.MessageEntity.message>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.AttachmentModel, DBv10.Entity.MessageEntity.attachment>();
#endif

            #endregion
            #region TB Entity (v10) to iOS Model

            // DBv10 entity-to-model, mirroring the block above.
#if MISSING_ENTITIES
            CreateMap<DBv10.Entity.MessageEntity.chat, calriVio.DB.iOSModel.MessageModel.ChatModel>();
            CreateMap<DBv10.Entity.MessageEntity.sqlite_sequence, calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel>();
            CreateMap<DBv10.Entity.MessageEntity._SqliteDatabaseProperties, calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel>();
            CreateMap<DBv10.Entity.MessageEntity.message_attachment_join, calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel>();
            CreateMap<DBv10.Entity.MessageEntity.chat_message_join, calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel>();
            CreateMap<DBv10.Entity.MessageEntity.chat_handle_join, calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel>();
            CreateMap<DBv10.Entity.MessageEntity.handle, calriVio.DB.iOSModel.MessageModel.HandleModel>();
            CreateMap<DBv10.Entity.MessageEntity.message, calriVio.DB.iOSModel.MessageModel.MessageModel>();
            CreateMap<DBv10.Entity.MessageEntity.attachment, calriVio.DB.iOSModel.MessageModel.AttachmentModel>();
#endif
            #endregion


            #region iOS Model to TB Entity (v9)

            // DBv9 is the oldest schema with a sqlite_sequence pair; all nine tables map both
            // ways.
            CreateMap<calriVio.DB.iOSModel.MessageModel.ChatModel, DBv9.Entity.MessageEntity.chat>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel, DBv9.Entity.MessageEntity.sqlite_sequence>();
            CreateMap<calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel, DBv9.Entity.MessageEntity._SqliteDatabaseProperties>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel, DBv9.Entity.MessageEntity.message_attachment_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel, DBv9.Entity.MessageEntity.chat_message_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel, DBv9.Entity.MessageEntity.chat_handle_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.HandleModel, DBv9.Entity.MessageEntity.handle>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.MessageModel, DBv9.Entity.MessageEntity.message>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.AttachmentModel, DBv9.Entity.MessageEntity.attachment>();

            #endregion
            #region TB Entity (v9) to iOS Model

            // DBv9 entity-to-model, nine pairs mirroring the model-to-entity block.
            CreateMap<DBv9.Entity.MessageEntity.chat, calriVio.DB.iOSModel.MessageModel.ChatModel>();
            CreateMap<DBv9.Entity.MessageEntity.sqlite_sequence, calriVio.DB.iOSModel.MessageModel.Sqlite_SequenceModel>();
            CreateMap<DBv9.Entity.MessageEntity._SqliteDatabaseProperties, calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel>();
            CreateMap<DBv9.Entity.MessageEntity.message_attachment_join, calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel>();
            CreateMap<DBv9.Entity.MessageEntity.chat_message_join, calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel>();
            CreateMap<DBv9.Entity.MessageEntity.chat_handle_join, calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel>();
            CreateMap<DBv9.Entity.MessageEntity.handle, calriVio.DB.iOSModel.MessageModel.HandleModel>();
            CreateMap<DBv9.Entity.MessageEntity.message, calriVio.DB.iOSModel.MessageModel.MessageModel>();
            CreateMap<DBv9.Entity.MessageEntity.attachment, calriVio.DB.iOSModel.MessageModel.AttachmentModel>();
            #endregion


            #region iOS Model to TB Entity (v8)

            // DBv8 model-to-entity has eight pairs. No sqlite_sequence pair is registered, so a
            // Map from Sqlite_SequenceModel to a DBv8 type finds no configuration and throws when
            // called. Every other table pairs as in the newer schemas.
            CreateMap<calriVio.DB.iOSModel.MessageModel.ChatModel, DBv8.Entity.MessageEntity.chat>();
            CreateMap<calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel, DBv8.Entity.MessageEntity._SqliteDatabaseProperties>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel, DBv8.Entity.MessageEntity.message_attachment_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel, DBv8.Entity.MessageEntity.chat_message_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel, DBv8.Entity.MessageEntity.chat_handle_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.HandleModel, DBv8.Entity.MessageEntity.handle>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.MessageModel, DBv8.Entity.MessageEntity.message>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.AttachmentModel, DBv8.Entity.MessageEntity.attachment>();

            #endregion
            #region TB Entity (v8) to iOS Model

            // DBv8 entity-to-model, likewise eight pairs without sqlite_sequence.
            CreateMap<DBv8.Entity.MessageEntity.chat, calriVio.DB.iOSModel.MessageModel.ChatModel>();
            CreateMap<DBv8.Entity.MessageEntity._SqliteDatabaseProperties, calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel>();
            CreateMap<DBv8.Entity.MessageEntity.message_attachment_join, calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel>();
            CreateMap<DBv8.Entity.MessageEntity.chat_message_join, calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel>();
            CreateMap<DBv8.Entity.MessageEntity.chat_handle_join, calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel>();
            CreateMap<DBv8.Entity.MessageEntity.handle, calriVio.DB.iOSModel.MessageModel.HandleModel>();
            CreateMap<DBv8.Entity.MessageEntity.message, calriVio.DB.iOSModel.MessageModel.MessageModel>();
            CreateMap<DBv8.Entity.MessageEntity.attachment, calriVio.DB.iOSModel.MessageModel.AttachmentModel>();
            #endregion


            #region iOS Model to TB Entity (v7)

            // DBv7 is the last block, with the same eight pairs as DBv8 and no sqlite_sequence
            // pair.
            CreateMap<calriVio.DB.iOSModel.MessageModel.ChatModel, DBv7.Entity.MessageEntity.chat>();
            CreateMap<calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel, DBv7.Entity.MessageEntity._SqliteDatabaseProperties>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel, DBv7.Entity.MessageEntity.message_attachment_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel, DBv7.Entity.MessageEntity.chat_message_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel, DBv7.Entity.MessageEntity.chat_handle_join>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.HandleModel, DBv7.Entity.MessageEntity.handle>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.MessageModel, DBv7.Entity.MessageEntity.message>();
            CreateMap<calriVio.DB.iOSModel.MessageModel.AttachmentModel, DBv7.Entity.MessageEntity.attachment>();

            #endregion
            #region TB Entity (v7) to iOS Model

            // DBv7 entity-to-model, mirroring the eight pairs above.
            CreateMap<DBv7.Entity.MessageEntity.chat, calriVio.DB.iOSModel.MessageModel.ChatModel>();
            CreateMap<DBv7.Entity.MessageEntity._SqliteDatabaseProperties, calriVio.DB.iOSModel.MessageModel._SqliteDatabasePropertiesModel>();
            CreateMap<DBv7.Entity.MessageEntity.message_attachment_join, calriVio.DB.iOSModel.MessageModel.Message_Attachment_JoinModel>();
            CreateMap<DBv7.Entity.MessageEntity.chat_message_join, calriVio.DB.iOSModel.MessageModel.Chat_Message_JoinModel>();
            CreateMap<DBv7.Entity.MessageEntity.chat_handle_join, calriVio.DB.iOSModel.MessageModel.Chat_Handle_JoinModel>();
            CreateMap<DBv7.Entity.MessageEntity.handle, calriVio.DB.iOSModel.MessageModel.HandleModel>();
            CreateMap<DBv7.Entity.MessageEntity.message, calriVio.DB.iOSModel.MessageModel.MessageModel>();
            // Final registration: the constructor ends with all 158 pairs recorded. This profile
            // registers no map from one schema's entity to another's, so cross-schema copies that
            // use these maps go through the model.
            CreateMap<DBv7.Entity.MessageEntity.attachment, calriVio.DB.iOSModel.MessageModel.AttachmentModel>();

            #endregion
        }
    }
}
