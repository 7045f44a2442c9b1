using System;
using System.Collections.Generic;

namespace calriVio.Utilities.Extensions
{
    public static class DictionaryExtension
    {
        /// <summary>
        /// The value under key as T. A missing key, a null dictionary or a value that is no T and
        /// does not convert to T gives default(T); numbers and text convert (a plist integer
        /// read as long, asked for as int).
        /// </summary>
        public static T GetValue<T>(this Dictionary<string, object> dictionary, string key)
        {
            object value;
            if (dictionary == null || key == null || !dictionary.TryGetValue(key, out value) || value == null)
            {
                return default(T);
            }
            if (value is T)
            {
                return (T)value;
            }
            try
            {
                Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)Convert.ChangeType(value, type);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Adds the value, or replaces the one already under key.
        /// </summary>
        public static void AddValue<T>(this Dictionary<string, object> dictionary, string key, T value)
        {
            dictionary[key] = value;
        }

        /// <summary>
        /// Removes key if it is there.
        /// </summary>
        public static bool RemoveKey(this Dictionary<string, object> dictionary, string key)
        {
            return key != null && dictionary.Remove(key);
        }
    }
}
