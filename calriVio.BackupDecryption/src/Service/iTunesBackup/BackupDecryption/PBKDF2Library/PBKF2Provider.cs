/*
 * Builds PBKDF2DeriveBytes objects whose pseudo-random function is an HMAC of type T keyed with
 * the password bytes; the three overloads differ only in how the password and salt arrive.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Linq.Expressions;

namespace calriVio.Service.iTunesBackup.BackupDecryption.PBKDF2Library
{
    /// <summary>
    /// Builds PBKDF2 derivers over a chosen HMAC. String passwords are encoded as UTF-8, as
    /// Rfc2898DeriveBytes does with a string password; string salts are encoded as ASCII.
    /// </summary>
    public class PBKF2Provider
    {
        /// <summary>
        /// ASCII-encoding the salt turns every non-ASCII character into a '?' byte.
        /// </summary>
        public static PBKDF2DeriveBytes GetProvider<T>(String input, string salt, long iterationCount) where T : HMAC
        {
            byte[] bytes = Encoding.UTF8.GetBytes(input);
            byte[] saltBytes = ASCIIEncoding.ASCII.GetBytes(salt);
            HMACPseudoRandomFunction<T> hMACPseudoRandomFunction = new HMACPseudoRandomFunction<T>(bytes);
            return new PBKDF2DeriveBytes(hMACPseudoRandomFunction, saltBytes, iterationCount);
        }

        /// <summary>
        /// Used by Keybag's double-salt step with a string passcode and the DPSL salt bytes.
        /// </summary>
        public static PBKDF2DeriveBytes GetProvider<T>(String input, byte[] saltBytes, long iterationCount) where T : HMAC
        {
            byte[] bytes = Encoding.UTF8.GetBytes(input);
            HMACPseudoRandomFunction<T> hMACPseudoRandomFunction = new HMACPseudoRandomFunction<T>(bytes);
            return new PBKDF2DeriveBytes(hMACPseudoRandomFunction, saltBytes, iterationCount);
        }

        /// <summary>
        /// Takes raw password bytes, as Keybag does when the 32-byte output of the first PBKDF2
        /// round becomes the password for the second.
        /// </summary>
        public static PBKDF2DeriveBytes GetProvider<T>(byte[] inputBytes, byte[] saltBytes, long iterationCount) where T : HMAC
        {
            HMACPseudoRandomFunction<T> hMACPseudoRandomFunction = new HMACPseudoRandomFunction<T>(inputBytes);
            return new PBKDF2DeriveBytes(hMACPseudoRandomFunction, saltBytes, iterationCount);
        }
    }
}
