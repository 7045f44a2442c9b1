/*
 * Reads and writes INI settings through the kernel32 profile functions, and extracts embedded
 * resources as byte arrays. A write first creates an empty file when none exists. A read falls
 * back to an empty string or an empty array.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace calriVio.AndroidCore.Android
{
    //ini文件操作 
    public static class InitializationFileHelper
    {
        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retval, int size, string filePath);
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string def, [In, Out] char[] lpReturnedString, int size, string filePath);



        public static long writeValue(string section, string key, string value, string iniPath)
        {
            fileDetect(iniPath);
            return WritePrivateProfileString(section, key, value, iniPath);   // 写INI文件
        }

        public static string getValue(string section, string key, string iniPath)
        {
            // Values longer than the 500-character buffer are cut short. A missing section, key or
            // file gives the "" default.
            StringBuilder temp = new StringBuilder(500);
            GetPrivateProfileString(section, key, "", temp, 500, iniPath);   // 读INI文件
            return temp.ToString();
        }

        /// <summary>
        /// 检查配置文件是否存在
        /// </summary>
        /// <param name="path">目录</param>
        private static void fileDetect(string path)
        {
            // 检查是否有配置文件,并获取当前配置文件
            if (!File.Exists(path))
            {
                // Closing the stream from File.Create releases its handle, so the profile function
                // can open the new file.
                File.Create(path).Close();
            }
        }
        public static string[] iniGetAllKeys(string section, string iniPath)
        {

            string[] keyValueArray = new string[] { };
            if (string.IsNullOrEmpty(section))
                throw new ArgumentException(@"No Section", "section");

            char[] values = new char[1024 * 10];
            // With a null key, the function returns every key name in the section, each ending in
            // a null character, such as "host\0port\0\0". The split below turns that into
            // ["host","port"]. A zero return means no keys or no section.
            if (GetPrivateProfileString(section, null, null, values, 1024 * 10, iniPath) == 0)
                return keyValueArray; 
                

            keyValueArray = new string(values).Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            return keyValueArray;
        }

        //获取资源文件
        public static byte[] GetResourceFile(string resouece)
        {
            byte[] updateByteArray = null;
            // Returns null when no resource has this name or when reading throws. The stream is
            // closed in finally either way.
            Stream sm = Assembly.GetExecutingAssembly().GetManifestResourceStream(resouece);
            if (sm == null)
            {
                return null;
            }
            try
            {
                long length = sm.Length;
                updateByteArray = new byte[length];
                sm.Read(updateByteArray, 0, (int)length);
                return updateByteArray;
            }
            catch (Exception ex)
            {
                updateByteArray = null;
                return updateByteArray;
            }
            finally
            {
                if (sm != null)
                {
                    sm.Close();
                }
            }
        }
    }
}
