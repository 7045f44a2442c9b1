using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace calriVio.Utilities.EmbeddedResources
{
    public static class EmbeddedResourcesTool
    {
        /// <summary>
        /// 释放嵌入资源：writes the assembly's embedded resource (its full manifest name, e.g.
        /// "calriVio.Core.iPhoneData.Lib.Config.ini") to targetPath, creating the folder and
        /// replacing what was there.
        /// </summary>
        /// <returns>false when the resource is missing or cannot be written</returns>
        public static bool ReleasingResources(Assembly assembly, string resourceName, string targetPath)
        {
            try
            {
                using (Stream resource = assembly.GetManifestResourceStream(resourceName))
                {
                    if (resource == null)
                    {
                        Trace.TraceWarning($"resource <{resourceName}> not found in {assembly.GetName().Name}");
                        return false;
                    }
                    string folder = Path.GetDirectoryName(targetPath);
                    if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    using (FileStream output = new FileStream(targetPath, FileMode.Create, FileAccess.Write))
                    {
                        resource.CopyTo(output);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError($"release resource <{resourceName}> to <{targetPath}> failed: {e.Message}");
                return false;
            }
        }
    }
}
