namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// Values run from 0 in declaration order (Document to File are 0 to 13), so inserting a member
    /// shifts every value after it.
    /// </summary>
    public enum MessageType
    {
        Document,
        Photo,
        FaceImage,
        Video,
        FaceVideo,
        Contact,
        Contacts,
        Voice,
        Location,
        RealTimeLocation,
        Text,
        System,
        Gif,
        File,

        // Names the chat transfer code (calriVio.Service.WhatsApp.Merge) and the chat view models
        // use. A name set equal to another is the same Android media_wa_type under the name
        // another file gives it (FromAndroid, FromGoogleBackup, ToAndroid).
        Image,
        Audio,
        Sticker,
        VCardContact,
        LiveLocation,
        EventText,
        EventMediaHiden,
        EventMediaDelete,
        EventMediaDeleteAnother,
        Link,
        Call,
        Produc,
        Image2,
        Transition,
        VCard = Contact,
        信息 = Text,//文本消息
        图片 = Image,
        音频 = Audio,
        视频 = Video,
        贴图 = Sticker,
        联系人组 = VCardContact,
        群通知 = Location,
        群设置消息 = LiveLocation,
        Unknown = Text,
        Null50 = System,
        GifVideo = Location,
        Group = VCardContact,
        GroupSubject = LiveLocation,
        GroupInvite = Sticker
    }
}
