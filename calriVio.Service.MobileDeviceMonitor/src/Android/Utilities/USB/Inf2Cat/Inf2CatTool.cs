using calriVio.Service.MobileDeviceMonitor.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.Inf2Cat
{
    /// <summary>
    /// Runs inf2cat.exe, unpacked next to the service, to build catalog files for a driver folder.
    /// </summary>
    public static class Inf2CatTool
    {
        /// <summary>
        /// Runs once per process before the first use. It unpacks the tool and its libraries into
        /// the inf2Cat folder, and files already there are kept as they are.
        /// </summary>
        static Inf2CatTool()
        {
            List<string> filesName = new List<string>()
            {
                "inf2cat.exe",
                "Microsoft.UniversalStore.HardwareWorkflow.Cabinets.dll",
                "Microsoft.UniversalStore.HardwareWorkflow.Catalogs.dll",
                "Microsoft.UniversalStore.HardwareWorkflow.InfReader.dll",
                "Microsoft.UniversalStore.HardwareWorkflow.SubmissionBuilder.dll",
                "WindowsProtectedFiles.xml"
            };

            string folderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _infoCatFolerName);
            Directory.CreateDirectory(folderPath);

            foreach (var item in filesName)
            {
                var filePath = Path.Combine(folderPath, item);
                if (!File.Exists(filePath))
                {
                    ResourceTool.ReleaseResource("inf2cat." + item, filePath);
                }
            }
        }



        /// <summary>
        /// create cat by infofileFolderPath. 
        /// </summary>
        /// <param name="infoFileFolderPath">A folder path contains .inf file(s).
        /// /// <example code="/// /// static void Main()
        ///{
        ///    string infoFilePath = "F:\\project\\StudyProj\\InfCatTest\\androidwinusb";
        ///    string output = Inf2CatTool.CreateCatFile(infoFilePath);
        ///    Console.WriteLine(output);
        ///    Console.Write("press any key to exit...");
        ///    Console.Read();
        ///} 
        ///  ///  
        /// /// /// </example>
        /// </param>
        /// <returns></returns>
        public static bool CreateCatFile(string infoFileFolderPath)
        {
            /// fileName: inf2cat.exe
            /// Useful Links:
            /// 
            /// https://docs.microsoft.com/en-us/windows-hardware/drivers/devtest/inf2cat
            /// https://docs.microsoft.com/en-us/windows-hardware/drivers/install/creating-catalog-files--for-universal-windows-drivers--manually#build-the-catalog-file-using-the-inf2cat-tool
            /// https://docs.microsoft.com/en-us/windows-hardware/drivers/develop/specifying-device-architectures
            string command_inf2cat = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _infoCatFolerName, "inf2cat.exe");

            // The path is inserted between double quotes on the command line, so a quote inside it
            // would end the argument early. Such paths are refused.
            if (!string.IsNullOrEmpty(infoFileFolderPath) && infoFileFolderPath.IndexOf('"') >= 0)
            {
                System.Diagnostics.Trace.TraceWarning("create cat file of <" + infoFileFolderPath + "> failed: invalid path");
                return false;
            }

            /// CMD: inf2cat.exe /driver:"F:\project\StudyProj\InfCatTest\AndroidWinUsb-9-2-2017\AndroidWinUsb" /os:XP_X64,XP_X86
            string result = CMDTool.RunCMDWidthOutput(string.Format(_commandLine, command_inf2cat, infoFileFolderPath, GetSupportOS()));
            bool created = false;
            if (!string.IsNullOrEmpty(result))
            {
                foreach (string line in result.Split(new string[] { "\r\n" }, StringSplitOptions.None))
                {
                    if (line.Contains("Catalog generation complete."))
                    {
                        created = true;
                        break;
                    }
                }
            }
            if (!created)
            {
                System.Diagnostics.Trace.TraceWarning("create cat file of <" + infoFileFolderPath + "> failed: " + result);
            }
            return created;
        }

        #region private section

        /// <summary>
        /// Arguments are the tool path, the driver folder and the comma-separated OS list, with
        /// both paths quoted.
        /// </summary>
        static readonly string _commandLine = "\"{0}\" /driver:\"{1}\" /os:{2}";

        static readonly string _infoCatFolerName = "inf2Cat";
        /// <summary>
        /// inf2cat.exe /os:2000,XP_X86,XP_X64,Vista_X86,Vista_X64,7_X86,7_X64,8_X86,8_X64,6_3_X86,6_3_X64,10_X86,10_X64,10_AU_X86,10_AU_X64,10_RS2_X86,10_RS2_X64,10_RS3_X86,10_RS3_X64,10_RS4_X86,10_RS4_X64
        /// </summary>
        /// <returns></returns>
        private static string GetSupportOS()
        {
            //Microsoft Windows Version Operating System Name Build Number Platform Architecture Protected?
            //Windows 10 October 2018 Update(Redstone 5) 1809  x86, ARM32, x64, ARM64
            //Windows 10 May 2019 Update(Redstone 6) 1903  x86, ARM32, x64, ARM64
            //Windows 10, Version 1809(October Update) 17763  x86, x64
            //Windows 10, Version 1803(April Update) 17134  x86, x64
            //Windows 10, Version 1709(Fall Creators Update) 16299  x86, x64
            //Windows 10, Version 1703(Creators Update) 15063  x86, x64
            //Windows 10 Anniversary Update 14393  x86, x64
            //Windows 10 November Update 10586  x86, x64
            //Windows 10 RTM 10240  x86, x64
            //Windows Server 2012 R2 9600  x64
            //Windows Server 2012 9200  x64
            //Windows Server 2008 R2 7601  x64
            //Windows Server 2008 6000  x64
            //Windows Server 2003 3790  x86
            //Windows 8.1 9600  x86, x64
            //Windows 8 9200  x86, x64
            //Windows 7 SP1 7601 Yes x86, x64
            //Windows Vista SP2 6002 Yes x86, x64
            //Windows XP SP3 2600 Yes x86, x64
            //Windows 2000 SP4  2195 Yes x86
            //https://msdn.microsoft.com/zh-cn/library/windows/desktop/ms724832(v=vs.85).aspx
            //http://www.geoffchappell.com/studies/windows/km/ntoskrnl/api/rtl/version/getversion.html

            List<string> osVersion = new List<string>();
            osVersion.Add("2000");
            osVersion.Add("XP_X86");
            osVersion.Add("XP_X64");
            osVersion.Add("Vista_X86");
            osVersion.Add("Vista_X64");
            osVersion.Add("7_X86");
            osVersion.Add("7_X64");
            osVersion.Add("8_X86");
            osVersion.Add("8_X64");
            osVersion.Add("6_3_X86");
            osVersion.Add("6_3_X64");
            osVersion.Add("10_X86");
            osVersion.Add("10_X64");
            osVersion.Add("10_AU_X86");
            osVersion.Add("10_AU_X64");
            osVersion.Add("10_RS2_X86");
            osVersion.Add("10_RS2_X64");
            osVersion.Add("10_RS3_X86");
            osVersion.Add("10_RS3_X64");
            osVersion.Add("10_RS4_X86");
            osVersion.Add("10_RS4_X64");


            StringBuilder stringBuilder_OS = new StringBuilder();
            for (int i = 0; i < osVersion.Count; i++)
            {
                stringBuilder_OS.Append(osVersion[i]);
                if (i < osVersion.Count - 1)
                {
                    stringBuilder_OS.Append(",");
                }
            }

            return stringBuilder_OS.ToString();
        }


        #endregion
    }
}
