namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// Values run from 0 to 13 in declaration order, so inserting a member shifts every value after
    /// it.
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
        File
    }
}
