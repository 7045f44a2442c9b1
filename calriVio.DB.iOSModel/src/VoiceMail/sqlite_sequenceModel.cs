/*
 * Because name and seq are typed as Object, they accept whatever value the reader supplies, and
 * callers cast them before use.
 */
using System;

namespace calriVio.DB.iOSModel.VoiceMail
{
    public class sqlite_sequenceModel
    {
        public Object name { get; set; }
        public Object seq { get; set; }
    }
}
