/*
 * Builds a cheap file fingerprint by adding up the byte values of up to three `len`-byte samples
 * taken from the start, middle and end of the file. Sampling is skipped for files too short to
 * hold it, and any unread part of a sample buffer stays zero.
 */
using System;
using System.IO;

namespace calriVio.Core.AndroidSupport.Utility
{
    public class FileToHeavyHelper
    {
        /// <summary>
        ///     获取文件标识值
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public int GetFileIdentification(string filePath, int len = 64)
        {
            int md5 = 0;
            try
            {
                byte[] frontBuffer = new byte[len];
                byte[] middleBuffer = new byte[len];
                byte[] endBuffer = new byte[len];
                long length = 0;
                using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    length = stream.Length;
                    // A file shorter than `len` fills only part of the front buffer, and the rest
                    // stays zero.
                    if (stream.Length >= len)//判断文件长度够不够len
                    {
                        //从文件头读取len个字节
                        stream.Read(frontBuffer, 0, len);
                    }
                    else
                    {
                        stream.Read(frontBuffer, 0, (int)length);
                    }

                    // The middle sample starts at `length / 2`. For a 200-byte file with `len` 64
                    // it covers bytes 100–163, while the end sample covers 136–199, so some bytes
                    // are added twice.
                    if (stream.Length >= len * 2)
                    {
                        //从文件体读取len个字节
                        long middlePos = stream.Length / 2;
                        stream.Seek(middlePos, SeekOrigin.Begin);
                        stream.Read(middleBuffer, 0, len);
                    }

                    // For a 100-byte file with `len` 64, neither the middle nor the end sample is
                    // read, and the result is the sum of the first 64 bytes.
                    if (stream.Length >= len * 3)
                    {
                        //从文件结尾读取len个字节
                        stream.Seek(-len, SeekOrigin.End);
                        stream.Read(endBuffer, 0, len);
                    }
                }

                //对字节内容 进行累加，获得一个int值
                foreach (var item in frontBuffer)
                {
                    // Each byte adds 0–255, so with the default `len` the total is at most 3 × 64
                    // × 255 = 48,960.
                    md5 += item;
                }

                foreach (var item in middleBuffer)
                {
                    md5 += item;
                }

                foreach (var item in endBuffer)
                {
                    md5 += item;
                }
            }
            catch (Exception)
            {
                // File errors such as a missing path or a denied read are passed to the caller
                // unchanged.
                throw;
            }

            return md5;
        }
    }
}
