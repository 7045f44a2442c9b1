using System;

namespace calriVio.Utilities.Extensions
{
    public static class EnumExtension
    {
        /// <summary>
        /// The enum member with this number; a number that no member has still gives that value.
        /// </summary>
        public static T ToEnum<T>(this int value) where T : struct
        {
            return (T)Enum.ToObject(typeof(T), value);
        }

        /// <summary>
        /// The enum member with this name (any case) or number; anything else gives default(T).
        /// </summary>
        public static T ToEnum<T>(this string value) where T : struct
        {
            T result;
            return Enum.TryParse(value, true, out result) ? result : default(T);
        }
    }
}
