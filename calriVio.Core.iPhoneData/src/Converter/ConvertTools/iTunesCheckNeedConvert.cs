/*
 * Decides whether a file bound for the device must be converted first. Init asks
 * GetSupportFileTool for two semicolon-separated extension lists for the given node type: the
 * extensions the device plays directly, and the extensions that can be converted. NeedConvert then
 * checks the file's extension against them. A supported extension wins over a convertible one. A
 * file that does not exist, or whose extension is in neither list, is not converted. A file with
 * no extension is always converted.
 */
using calriVio.Core.iPhoneData.Converter.MediaEntity;
using calriVio.Utilities;
using calriVio.Core.iPhoneData.CommonEnum;
using calriVio.Utilities.Device;
using System.IO;
using System.Linq;

namespace calriVio.Core.iPhoneData.Converter.ConvertTools
{
    public class iTunesCheckNeedConvert
    {
        private Nodes _nodes;
        public Nodes Nodes
        {
            get
            {
                return _nodes;
            }
        }

        private string[] _deviceSupprtExt;
        public string[] DeviceSupprtExt
        {
            get
            {
                return _deviceSupprtExt;
            }
        }

        private string[] _supportConvertExt;
        public string[] SupportConvertExt
        {
            get
            {
                return _supportConvertExt;
            }
        }

        public iTunesCheckNeedConvert(Nodes nodes, bool supportVideo, bool supportAudio)
        {
            _nodes = nodes;
            Init(supportVideo, supportAudio);
        }

        public void Init(bool supportVideo, bool supportAudio)
        {
            // Only the returned extension string is used here. If a lookup returns null or empty,
            // its array is not assigned. A fresh object then has a null list, and every check
            // against that list returns false.
            string Extension = GetSupportFileTool.GetSupportFile(_nodes.ToString(), ref supportVideo, ref supportAudio, true, false);
            if (!string.IsNullOrEmpty(Extension))
            {
                _deviceSupprtExt = Extension.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            }

            string supportConvert = GetSupportFileTool.GetConvertFile(_nodes.ToString());
            if (!string.IsNullOrEmpty(supportConvert))
            {
                _supportConvertExt = supportConvert.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>
        /// 导入设备的文件是否需要转换
        /// 先判文件是否存在后判扩展名
        /// </summary>
        public bool NeedConvert(string path)
        {
            if(!File.Exists(path))
            {
                return false;
            }

            // Path.GetExtension keeps the leading dot, as in ".mp4", and returns empty for a name
            // without one. That empty case is what sends extensionless files to conversion.
            string extension = Path.GetExtension(path);
            if (!string.IsNullOrEmpty(extension))
            {
                if (CheckIsSupportImportFile(extension))
                {
                    return false;
                }
                if (CheckIsConvertFile(extension))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        private bool CheckIsConvertFile(string extension)
        {
            bool isConvertFile = false;
            string fileExt = extension.ToLower();
            if (!string.IsNullOrEmpty(fileExt) && SupportConvertExt != null)
            {
                // Each list entry has its "*" replaced by a space and is trimmed, so "*.avi"
                // becomes ".avi" before the comparison. Only the file's extension is lowered, so
                // only lower-case list entries can match.
                isConvertFile = SupportConvertExt.Where(e => e.Replace('*', ' ').Trim() == fileExt).ToList().Count > 0;
            }
            return isConvertFile;
        }

        private bool CheckIsSupportImportFile(string extension)
        {
            string fileExt = "";
            bool result = false;
            fileExt = extension.ToLower();
            if (!string.IsNullOrEmpty(fileExt) && DeviceSupprtExt != null)
            {
                try
                {
                    result = DeviceSupprtExt.Where(e => e.Replace('*', ' ').Trim() == fileExt).ToList().Count > 0;
                }
                catch
                {
                    result = false;
                }
            }
            return result;
        }
    }
}
