/*
 * Eighteen cases with explicit values 0 to 17; casting an outside integer still succeeds but
 * matches no name, and FaceImage and Contacts differ from Flags' numbers.
 */
namespace calriVio.DB.WhatsApp.Model.Enums
{
    public enum MessageType
    {
        Document = 0,
        Photo = 1,
        FaceImage = 2,
        Video = 3,
        FaceVideo = 4,
        Contact = 5,
        Contacts = 6,
        Voice = 7,
        Location = 8,
        RealTimeLocation = 9,
        Text = 10,
        System = 11,
        Gif = 12,
        File = 13,
        Circle_Video = 14,
        DeletedForEveryOne = 15,
        Link = 16,
        HoldMessage = 17
    }
}
