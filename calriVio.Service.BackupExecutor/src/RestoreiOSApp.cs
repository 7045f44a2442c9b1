/*
 * Declares RestoreiOSApp, which holds no state and only has an empty constructor.
 */
using calriVio.Core.iTunesAPI;
using calriVio.Utilities.Log;
using calriVio.Core.iTunesSupport;

namespace calriVio.Service.BackupExecutor
{
    public class RestoreiOSApp
    {
        public RestoreiOSApp() { }
    }
}
