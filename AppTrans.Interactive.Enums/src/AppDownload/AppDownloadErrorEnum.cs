namespace AppTrans.Interactive.Enums.AppDownload
{
    /// <summary>
    /// Values run from None = 0 to NoneError = 13, so the order has to stay fixed if they are ever
    /// stored as numbers.
    /// </summary>
    public enum AppDownloadErrorEnum
    {
        None,
        Cancel,
        WebEx,
        AppStore_2042,
        AppStore_9610,
        NoneAppleID,
        TaskSkip,
        GetURLError,
        NetworkError,
        ApplicationMarketSlow,
        AccountUnavailable,
        AccountLocation,
        AndroidAppDownloadTail,
        NoneError
    }
}
