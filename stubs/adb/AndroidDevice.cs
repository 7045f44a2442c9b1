/*
 * Stand-in for the Android phone that adb.exe talks to (the phone is not rebuilt): one device,
 * described by a folder on this machine. The folder is named by the AndroidDeviceFolder setting:
 * the environment variable of that name when it is set (the program and the tests that start adb
 * hand it on that way), else the appSettings key of that name in adb.exe.config beside adb.exe.
 * Neither set (the default): no device is attached.
 *
 * In the folder:
 *   device.properties      key=value lines ('#' starts a comment): the phone's system properties
 *                          (getprop). ro.serialno is the serial number; without it no device is
 *                          attached. ro.product.name, ro.product.model, ro.product.device show in
 *                          "devices -l".
 *   everything else        the phone's file system: device path /sdcard/a.jpg is <folder>/sdcard/a.jpg.
 *   data/app/<package>/    an installed app (base.apk in it, as "install" leaves it).
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Adb
{
    class AndroidDevice
    {
        public const string SettingName = "AndroidDeviceFolder";
        const string AppFolder = "data/app";

        public string Folder { get; private set; }
        public string SerialNumber { get; private set; }
        public SortedDictionary<string, string> Properties { get; private set; }

        /// <summary>
        /// The attached device, or null when the setting names no folder or the folder describes
        /// no phone.
        /// </summary>
        public static AndroidDevice Find()
        {
            string folder = Environment.GetEnvironmentVariable(SettingName);
            if (string.IsNullOrEmpty(folder))
            {
                folder = ConfigurationManager.AppSettings[SettingName];
            }
            string propertiesFile = string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, "device.properties");
            if (propertiesFile == null || !File.Exists(propertiesFile))
            {
                return null;
            }
            var properties = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (string line in File.ReadAllLines(propertiesFile))
            {
                int equals = line.IndexOf('=');
                if (equals > 0 && !line.TrimStart().StartsWith("#"))
                {
                    properties[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            string serialNumber;
            if (!properties.TryGetValue("ro.serialno", out serialNumber) || serialNumber.Length == 0)
            {
                return null;
            }
            return new AndroidDevice { Folder = Path.GetFullPath(folder), SerialNumber = serialNumber, Properties = properties };
        }

        public string GetProperty(string key)
        {
            string value;
            return Properties.TryGetValue(key, out value) ? value : "";
        }

        /// <summary>
        /// The file on this machine that holds a path of the phone ("/sdcard/x" and "sdcard/x" alike).
        /// </summary>
        public string LocalPath(string devicePath)
        {
            string relative = devicePath.Replace('\\', '/').Trim('/');
            return relative.Length == 0 ? Folder : Path.Combine(Folder, relative.Replace('/', Path.DirectorySeparatorChar));
        }

        public IEnumerable<string> InstalledPackages()
        {
            string apps = LocalPath(AppFolder);
            return Directory.Exists(apps) ? Directory.GetDirectories(apps).Select(Path.GetFileName).OrderBy(p => p, StringComparer.Ordinal) : Enumerable.Empty<string>();
        }

        public bool IsInstalled(string package)
        {
            return !string.IsNullOrEmpty(package) && package.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && Directory.Exists(PackageFolder(package));
        }

        public string PackageFolder(string package)
        {
            return LocalPath(AppFolder + "/" + package);
        }

        public string PackageApk(string package)
        {
            return Path.Combine(PackageFolder(package), "base.apk");
        }

        /// <summary>
        /// Reads the package name and versionName from an APK's AndroidManifest.xml, which an APK
        /// holds in Android's binary XML form: a string pool, then element chunks whose attributes
        /// point into the pool. False when the file is no APK (no zip, no manifest, no package).
        /// </summary>
        public static bool ReadManifest(string apkFile, out string package, out string versionName)
        {
            package = null;
            versionName = null;
            byte[] xml;
            try
            {
                using (ZipArchive apk = ZipFile.OpenRead(apkFile))
                {
                    ZipArchiveEntry entry = apk.GetEntry("AndroidManifest.xml");
                    if (entry == null)
                    {
                        return false;
                    }
                    using (Stream stream = entry.Open())
                    using (var memory = new MemoryStream())
                    {
                        stream.CopyTo(memory);
                        xml = memory.ToArray();
                    }
                }
                string[] strings = null;
                // Chunks follow the 8-byte header of the XML chunk; each starts with its type,
                // header size and total size.
                for (int pos = 8; pos + 8 <= xml.Length; pos += BitConverter.ToInt32(xml, pos + 4))
                {
                    int type = BitConverter.ToUInt16(xml, pos);
                    if (type == 0x0001)
                    {
                        strings = ReadStringPool(xml, pos);
                    }
                    else if (type == 0x0102 && strings != null)
                    {
                        // Start of an element: after the 16-byte node header come the namespace,
                        // the name, then where the attributes start, their size and their count.
                        int element = pos + 16;
                        if (strings[BitConverter.ToInt32(xml, element + 4)] != "manifest")
                        {
                            continue;
                        }
                        int attributeStart = BitConverter.ToUInt16(xml, element + 8);
                        int attributeSize = BitConverter.ToUInt16(xml, element + 10);
                        int count = BitConverter.ToUInt16(xml, element + 12);
                        for (int i = 0; i < count; i++)
                        {
                            // An attribute: namespace, name, raw string value, then the typed value
                            // (size, reserved, data type, data); type 3 is a string index.
                            int attribute = element + attributeStart + i * attributeSize;
                            string name = strings[BitConverter.ToInt32(xml, attribute + 4)];
                            int raw = BitConverter.ToInt32(xml, attribute + 8);
                            string value = raw >= 0 ? strings[raw] : xml[attribute + 15] == 3 ? strings[BitConverter.ToInt32(xml, attribute + 16)] : null;
                            if (name == "package")
                            {
                                package = value;
                            }
                            else if (name == "versionName")
                            {
                                versionName = value;
                            }
                        }
                        return !string.IsNullOrEmpty(package);
                    }
                }
            }
            catch (Exception ex) when (ex is InvalidDataException || ex is IOException || ex is ArgumentException || ex is IndexOutOfRangeException)
            {
            }
            return false;
        }

        static string[] ReadStringPool(byte[] xml, int pos)
        {
            int count = BitConverter.ToInt32(xml, pos + 8);
            bool utf8 = (BitConverter.ToInt32(xml, pos + 16) & 0x100) != 0;
            int start = pos + BitConverter.ToInt32(xml, pos + 20);
            int offsets = pos + BitConverter.ToUInt16(xml, pos + 2);
            var strings = new string[count];
            for (int i = 0; i < count; i++)
            {
                int p = start + BitConverter.ToInt32(xml, offsets + i * 4);
                if (utf8)
                {
                    // Length in UTF-16 units, then in bytes; each takes two bytes when its high bit is set.
                    p += (xml[p] & 0x80) != 0 ? 2 : 1;
                    int length = xml[p] & 0x7F;
                    if ((xml[p] & 0x80) != 0)
                    {
                        length = (length << 8) | xml[p + 1];
                        p++;
                    }
                    strings[i] = Encoding.UTF8.GetString(xml, p + 1, length);
                }
                else
                {
                    int length = BitConverter.ToUInt16(xml, p);
                    p += 2;
                    if ((length & 0x8000) != 0)
                    {
                        length = ((length & 0x7FFF) << 16) | BitConverter.ToUInt16(xml, p);
                        p += 2;
                    }
                    strings[i] = Encoding.Unicode.GetString(xml, p, length * 2);
                }
            }
            return strings;
        }
    }
}
