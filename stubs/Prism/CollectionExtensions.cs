// Stand-in for Prism (not served): the collection extension that view models call on their
// ObservableCollections.
using System.Collections.Generic;

namespace System.Collections.ObjectModel
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds the items one by one, so the collection raises its change events for each.
        /// </summary>
        public static Collection<T> AddRange<T>(this Collection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
            return collection;
        }
    }
}
