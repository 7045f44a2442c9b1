/*
 * Load actions and sync control kinds. SyncCtrType numbers are explicit, with None at -1 and
 * Playlists at 4.
 */
namespace calriVio.Core.iPhoneData
{
    public enum IPodLoadAction
    {
        NoSync,
        SyncPlayCounts
    }

    public enum SyncCtrType
    {
        None = -1,
        AddFile = 0,
        Playlists = 4,
        DelFile = 1,
        Other = 2,
        Refresh = 3
    }
}
