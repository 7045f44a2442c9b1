/*
 * Holds one key string with an Object value, so callers cast value to the type they expect.
 */
using System;

namespace calriVio.DB.iOSModel.SafariHistoryModel
{
    public class metadataModel
    {
        public string key { get; set; }
        public Object value { get; set; }
    }
}
