namespace AppTrans.Theme.Default.Utilities
{
    /// <summary>
    /// The document modes that IEHelper writes to FEATURE_BROWSER_EMULATION: each value is the
    /// registry value of that mode.
    /// </summary>
    public enum BroserModel : uint
    {
        IE7Embedded = 7000,
        IE8 = 8000,
        IE9Standards = 9000,
        IE10Standards = 10000,
        IE11Edge = 11001,
    }
}
