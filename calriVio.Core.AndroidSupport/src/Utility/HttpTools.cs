using System;
using System.IO;

namespace calriVio.Core.AndroidSupport.Utility
{
    public class HttpTools
    {
        /// <summary>
        /// Text after the last "." of the last path segment; with no such dot, or a dot only in
        /// the host, it is "". A null url is caught and gives "".
        /// </summary>
        public static string GetExtension(string url)
        {
            var file = "";
            try
            {
                int dot = url.LastIndexOf(".");
                int slash = url.LastIndexOfAny(new[] { '/', '\\' });
                int scheme = url.IndexOf("://");
                if (dot > slash && !(scheme >= 0 && slash == scheme + 2))
                    file = url.Substring(dot + 1, url.Length - dot - 1);
            }
            catch (Exception)
            {
            }
            return file;
        }

        /// <summary>
        /// On bad path characters or a null name the input is returned unchanged.
        /// </summary>
        public static string ClearExistExtensionName(string fileName)
        {
            string returnStr = fileName;
            try
            {
                returnStr = Path.GetFileNameWithoutExtension(fileName);
            }
            catch (Exception)
            {
            }
            return returnStr;
        }

        /// <summary>
        /// Text after the last "/", or the whole string without one; a null url gives "".
        /// </summary>
        public static string GetFileName(string url)
        {
            var file = "";
            try
            {
                file = url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);
            }
            catch (Exception)
            {
            }
            return file;
        }
    }
}
