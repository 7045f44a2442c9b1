/*
 * A list that raises list-changed notifications, so views bound to the track and playlist lists
 * follow additions and removals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace calriVio.Core.iPhoneData.Databinding
{
    [Serializable]
    public class DataBoundList<T> : BindingList<T>
    {
        public DataBoundList()
        {
        }

        public DataBoundList(IList<T> items) : base(items)
        {
        }
    }
}
