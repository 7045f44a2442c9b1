/*
 * Builds a quick integer fingerprint of a file by reading up to three len-byte samples, from the
 * start, the middle and the end, and adding up all their byte values. Files with the same sampled
 * bytes get the same number, so equal results only hint at equal content. A missing or unreadable
 * file throws.
 */
using System;
using System.IO;

namespace calriVio.AndroidCore.Android.Utility
{
    public class FileToHeavyHelper
    {
        public int GetFileIdentification(string filePath, int len = 64)
        {
            int identification = 0;

            try
            {
                byte[] bytesBegin = new byte[len];
                byte[] bytesCenter = new byte[len];
                byte[] bytesEnd = new byte[len];
                long fileLength = 0;

                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    fileLength = stream.Length;
                    // 取文件开头部分数据
                    if (stream.Length >= len) stream.Read(bytesBegin, 0, len);
                    else stream.Read(bytesBegin, 0, (int)fileLength);

                    // 取中间部分数据
                    if (stream.Length >= len * 2)
                    {
                        // The middle sample starts at half the length: a 1000-byte file with len
                        // 64 reads bytes 500 to 563.
                        long index = stream.Length / 2;
                        stream.Seek(index, SeekOrigin.Begin);
                        stream.Read(bytesCenter, 0, len);
                    }

                    // 取文件结尾部分数据
                    if (stream.Length >= len * 3)
                    {
                        stream.Seek(-len, SeekOrigin.End);
                        stream.Read(bytesEnd, 0, len);
                    }
                }

                // Samples that were skipped for a short file stay zero and add nothing to the sum.
                foreach (byte b in bytesBegin)
                {
                    identification += b;
                }
                foreach (byte b in bytesCenter)
                {
                    identification += b;
                }
                foreach (byte b in bytesEnd)
                {
                    identification += b;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return identification;
        }
    }
}
