namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// Members take default values 0 to 3 in declaration order; reordering them changes those
    /// values.
    /// </summary>
    public enum Flags
    {
        FaceImage,
        Contacts,
        Video,
        Normal
    }
}
