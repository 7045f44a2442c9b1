/*
 * Copies resources embedded in the executing assembly to disk or returns their bytes. Resource
 * names are case-sensitive, and a missing resource gives null rather than an error.
 */
using System.IO;
using System.Reflection;

namespace Core.AndroidConnect.USB.Driver
{
    static class ResourceTool
    {
        /// <summary>
        /// 释放resource资源到
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="releasePath"></param>
        public static void ReleaseResource(string sourceName, string releasePath)
        {
            // Uses a fixed prefix, while ReadResource prefixes with the assembly's name; the two
            // find the same resource only if that name is Core.AndroidConnect.USB.
            byte[] bytes = GetResourceFileBytes("Core.AndroidConnect.USB.Resources." + sourceName);
            if (bytes != null && bytes.Length > 0)
            {
                // FileMode.Create truncates an existing file; a missing or empty resource leaves
                // the target untouched.
                using (FileStream fs = new FileStream(releasePath, FileMode.Create, FileAccess.ReadWrite))
                {
                    BinaryWriter bw = new BinaryWriter(fs);
                    bw.Write(bytes);
                    bw.Close();
                    bw.Dispose();
                }
            }
        }

        public static byte[] ReadResource(string sourceName)
        {
            string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            return GetResourceFileBytes(assemblyName + ".Resources." + sourceName);
        }

        private static byte[] GetResourceFileBytes(string resourceUrl)
        {
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceUrl);
            if (stream == null)
            {
                return null;
            }
            else
            {
                // Reads the whole stream in a single call sized from its Length.
                int dLength = (int)stream.Length;
                byte[] source = new byte[dLength];
                stream.Read(source, 0, dLength);
                stream.Close();
                stream.Dispose();
                return source;
            }
        }
    }
}
