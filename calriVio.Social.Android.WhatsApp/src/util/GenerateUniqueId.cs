/*
 * Builds a random string of the requested length from digits and upper-case letters. It seeds
 * Random from the current ticks plus a static call counter, so calls within the same tick get
 * different seeds.
 */
using System;


namespace calriVio.Social.Android.WhatsApp.util
{
    public class GenerateUniqueId
    {

        static int rep = 0;

        public static string Generate(int codeCount)
        {
            string RandomCode = String.Empty;
            long i = DateTime.Now.Ticks + rep;

            // The counter wraps to 0 just below int.MaxValue, so rep++ cannot overflow.
            if (rep > 2147473647)
            {
                rep = 0;
            }
            rep++;
            Random r = new Random((int)(i & 0xffffffffL) | (int)(i >> rep));
            for (int j = 0; j < codeCount; j++)
            {
                char num;
                int k = r.Next();
                // An even draw yields a digit and an odd one a letter, each picked by a further
                // draw from r.
                if (k % 2 == 0)
                {
                    num = (char)('0' + (char)r.Next(10));
                }
                else
                {
                    num = (char)('A' + (char)r.Next(26));
                }
                RandomCode += num.ToString();
            }
            return RandomCode;
        }
    }
}
