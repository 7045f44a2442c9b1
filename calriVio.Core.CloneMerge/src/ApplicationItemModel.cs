/*
 * Pairs one app key with a list of its group keys.
 */
using System.Collections.Generic;

namespace calriVio.Core.CloneMerge
{
    class ApplicationItemModel
    {
        internal string AppKey;
        internal List<string> AppGroupKey;

    }
}
