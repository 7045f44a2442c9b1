using System.IO;
using System.Reflection;

namespace calriVio.Service.MobileDeviceMonitor.Utility
{
    /// <summary>
    /// Writes a file embedded in this assembly (under Resources\) to disk. The helper programs
    /// (adb.exe, aapt.exe, inf2cat) are unpacked this way when they are not beside the program; a
    /// name that is not embedded leaves the target untouched.
    /// </summary>
    public static class ResourceTool
    {
        public static void ReleaseResource(string sourceName, string releasePath)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            using (Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".Resources." + sourceName))
            {
                if (stream == null)
                {
                    return;
                }
                using (FileStream fs = new FileStream(releasePath, FileMode.Create, FileAccess.Write))
                {
                    stream.CopyTo(fs);
                }
            }
        }
    }
}
