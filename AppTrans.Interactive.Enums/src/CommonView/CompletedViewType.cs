namespace AppTrans.Interactive.Enums.CommonView
{
    /// <summary>
    /// The values are implicit, FixiOS 0 to iOSReset 4, so adding a member anywhere but the end
    /// renumbers the ones after it.
    /// </summary>
    public enum CompletedViewType
    {
        /// <summary>
        /// FixIOS
        /// </summary>
        FixiOS,

        /// <summary>
        /// FixiTunes
        /// </summary>
        FixiTunes,

        /// <summary>
        /// iOSRecover
        /// </summary>
        iOSRecover,

        /// <summary>
        /// iOSReinstall
        /// </summary>
        iOSReinstall,
        /// <summary>
        /// iOSReset
        /// </summary>
        iOSReset
    }
}
