/*
 * Builds a digit string from the current local tick count followed by a non-negative random int,
 * seeded from the first four bytes of a new Guid, and cuts it to at most 32 characters.
 */
using System;

namespace calriVio.Internet.NetworkToolkit.HttpBase.util
{
    public class GenerateUiqueId
    {
        public static string GenerateId()
        {
            Random _RANDOM = new Random(BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0));

            string str = DateTime.Now.Ticks.ToString() + _RANDOM.Next().ToString();
            if (str.Length > 32)
                return str.Substring(0, 32);
            else
                return str;
        }
    }
}
