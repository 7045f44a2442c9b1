/*
 * String helpers that cut a file extension or a file name out of URL or path text. On failure they
 * return "", or the input unchanged for ClearExistExtensionName.
 */
using System;
using System.IO;

namespace calriVio.AndroidCore.Android.Utility
{
    public class HttpTools
    {
        /// <summary>
        /// 获取url路径里面的文件后缀名
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetExtension(string url)
        {
            string hz = "";
            try
            {
                int dot = url.LastIndexOf(".");
                int slash = url.LastIndexOfAny(new[] { '/', '\\' });
                int scheme = url.IndexOf("://");
                if (dot > slash && !(scheme >= 0 && slash == scheme + 2))
                    hz = url.Substring(dot + 1, url.Length - dot - 1);
            }
            catch (Exception)
            {
            }

            return hz;
        }

        public static string ClearExistExtensionName(string fileName)
        {
            string hz = fileName;
            try
            {
                hz = Path.GetFileNameWithoutExtension(fileName); 
            }
            catch (Exception)
            {
            }

            return hz;
        }

        /// <summary>
        /// 获取url路径里面文件名
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetFileName(string url)
        {
            string hz = "";
            try
            {
                // Takes everything after the last "/"; text without one comes back whole, and a
                // null url throws and yields "".
                hz = url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);
            }
            catch (Exception)
            {
            }

            return hz;
        }
    }
}
