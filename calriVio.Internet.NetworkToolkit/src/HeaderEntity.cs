namespace calriVio.Internet.NetworkToolkit
{
    /// <summary>
    /// One extra request header of an upload, e.g. ("merge", "true").
    /// </summary>
    public class HeaderEntity
    {
        /// <summary>
        /// Tells the phone app whether to install an uploaded package ("true") or only store it.
        /// </summary>
        public const string Install = "install";

        public HeaderEntity(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public string Value { get; }
    }
}
