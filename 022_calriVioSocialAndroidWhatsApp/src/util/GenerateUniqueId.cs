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
                // An even draw yields a digit from k % 10 and an odd one a letter from k % 26; for
                // example, k = 7 gives 'H'.
                if (k % 2 == 0)
                {
                    num = (char)('0' + (char)(k % 10));
                }
                else
                {
                    num = (char)('A' + (char)(k % 26));
                }
                RandomCode += num.ToString();
            }
            return RandomCode;
        }
    }
}
