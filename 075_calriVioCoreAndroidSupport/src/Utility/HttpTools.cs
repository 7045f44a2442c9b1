using System;
using System.IO;

namespace calriVio.Core.AndroidSupport.Utility
{
    public class HttpTools
    {
        /// <summary>
        /// Text after the last "."; with no dot LastIndexOf is -1, so the whole string comes back.
        /// A null url is caught and gives "".
        /// </summary>
        public static string GetExtension(string url)
        {
            var file = "";
            try
            {
                file = url.Substring(url.LastIndexOf(".") + 1, url.Length - url.LastIndexOf(".") - 1);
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
