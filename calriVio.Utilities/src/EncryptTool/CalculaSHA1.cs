using System.Security.Cryptography;
using System.Text;

namespace calriVio.Utilities.EncryptTool
{
    public static class CalculaSHA1
    {
        /// <summary>
        /// The SHA-1 of the UTF-8 text as lower-case hex.
        /// </summary>
        public static string Sha1Signature(string text)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
