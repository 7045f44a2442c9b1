/*
 * Attachment kinds; NULL is the zero value, so the default means none.
 */
namespace AppTrans.Module.Base.Tools.HtmlModel.Enum
{
    public enum AttachmentType
    {
        NULL,
        DOCUMENT,
        AUDIO,
        ZIP,
        CONTACT,
        EMOJI,
        FILE,
        IMAGE,
        LOCATION,
        VIDEO
    }
}
