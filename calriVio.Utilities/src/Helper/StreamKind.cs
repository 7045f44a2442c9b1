namespace calriVio.Utilities.Helper
{
    /// <summary>
    /// The stream kinds of the MediaInfo library, with its numbers.
    /// </summary>
    public enum StreamKind
    {
        General,
        Video,
        Audio,
        Text,
        Other,
        Image,
        Menu
    }
}
