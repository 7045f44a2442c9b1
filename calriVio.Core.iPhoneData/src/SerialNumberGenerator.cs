using System;
using System.Text;
using System.Security.Cryptography;

namespace calriVio.Core.iPhoneData
{
    class SerialNumberGenerator
    {
        /// <summary>  
        /// Add salt information to the plain text, and then compute its SHA1 hash          
        /// </summary>  
        /// <param name="plainText">The text to hash</param>  
        /// <param name="saltBytes">Salt byte[] array; a random salt is generated if it is null</param>  
        /// <returns>Base64 string of the hash followed by the salt</returns>  
        internal static string ComputeHash(string plainText, byte[] saltBytes)
        {
            //如果saltBytes为空，将会生成一个随机的Salt  
            if (saltBytes == null)
            {
                int saltSizeMin = 4;
                int saltSizeMax = 8;
                Random random = new Random();
                saltBytes = new byte[random.Next(saltSizeMin, saltSizeMax)];
                RNGCryptoServiceProvider rngCryptoServicer = new RNGCryptoServiceProvider();
                rngCryptoServicer.GetNonZeroBytes(saltBytes);
            }

            //将明文转化为字节数组  
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            //将明文和salt合并放置到字节数组内  
            byte[] plainTextWithSalt = new byte[plainTextBytes.Length + saltBytes.Length];
            for (int i = 0; i < plainTextBytes.Length; i++)
            {
                plainTextWithSalt[i] = plainTextBytes[i];
            }
            for (int i = 0; i < saltBytes.Length; i++)
            {
                plainTextWithSalt[plainTextBytes.Length + i] = saltBytes[i];
            }

            //使用Managed SHA1 Algrithm获得Hash对象  
            SHA1 hash = new SHA1Managed();

            //Hash绑定的字节数组  
            byte[] hashBytesArray = hash.ComputeHash(plainTextWithSalt);

            //将Hash和salt合并放置到字节数组内  
            byte[] hashWithSalt = new byte[hashBytesArray.Length + saltBytes.Length];
            for (int i = 0; i < hashBytesArray.Length; i++)
                hashWithSalt[i] = hashBytesArray[i];
            for (int i = 0; i < saltBytes.Length; i++)
                hashWithSalt[hashBytesArray.Length + i] = saltBytes[i];

            //将字节数组转化为Base64编码的字符串  
            string finalHashText = Convert.ToBase64String(hashWithSalt);
            return finalHashText;
        }

        /// <summary>  
        /// Verify the plain text against a salted hash value       
        /// </summary>  
        /// <param name="plainText">plain text. Invalid if it is null or "".</param>  
        /// <param name="hashValue">Hash value</param>  
        /// <returns>true if the hash of the plain text matches the hash value</returns>  
        internal static bool VerifyHash(string plainText, string hashValue)
        {
            if (string.IsNullOrEmpty(plainText) || hashValue == "")
            {
                return false;
            }

            byte[] tmpBytes = null;
            try
            {
                tmpBytes = Convert.FromBase64String(hashValue);
            }
            catch (Exception)
            {
                return false;
            }

            int hashSizeInBytes = 160 / 8;
            if (tmpBytes.Length < hashSizeInBytes)
            {
                return false;
            }

            byte[] saltBytes = new byte[tmpBytes.Length - hashSizeInBytes];
            for (int i = 0; i < saltBytes.Length; i++)
            {
                saltBytes[i] = tmpBytes[hashSizeInBytes + i];
            }

            //Calculate hash value with salt and compare it  
            string expectedHashString = ComputeHash(plainText, saltBytes);
            return (hashValue == expectedHashString);
        }
    }
}
