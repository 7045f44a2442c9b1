/*
 * Stands in for Prism's shared helpers (Prism.Common), which the package registry does not serve:
 * the keyed values that navigation and dialogs hand to their targets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Common
{
    public abstract class KeyedParameters : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        public object this[string key] => _entries.FirstOrDefault(e => e.Key == key).Value;

        public IEnumerable<string> Keys => _entries.Select(e => e.Key);

        public void Add(string key, object value) => _entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => _entries.Any(e => e.Key == key);

        /// <summary>The value under the key, converted to T where it is of another type; default(T) when the key is missing.</summary>
        public T GetValue<T>(string key)
        {
            var value = this[key];
            if (value == null)
                return default(T);
            if (value is T typed)
                return typed;
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum)
                return (T)(value is string text ? Enum.Parse(type, text) : Enum.ToObject(type, value));
            return (T)Convert.ChangeType(value, type);
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
