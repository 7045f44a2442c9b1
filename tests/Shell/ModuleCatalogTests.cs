using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Prism.Modularity;
using Xunit;

namespace Tests.Shell
{
    public class ModuleCatalogTests
    {
        /// <summary>The tests' output folder (tests/bin/Configuration/net48) and the repository root above it.</summary>
        internal static DirectoryInfo Bin => new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));

        internal static string Root => Bin.Parent.Parent.Parent.Parent.FullName;

        /// <summary>
        /// The build puts the four tool modules into Modules beside the program's exe, where the
        /// shell's catalog finds them; in the shell's order ('&amp;'-separated ModuleName, sorted by
        /// its last part) each has a title in the language dictionary, an icon and a home view key.
        /// </summary>
        [Fact]
        public void TheCatalogFindsTheFourToolModulesInTheProgramsModulesFolder()
        {
            var bin = Bin;
            var root = Root;
            var catalog = new DirectoryModuleCatalog { ModulePath = Path.Combine(root, "PhoneTrans.Shell", "bin", bin.Parent.Name, bin.Name, "Modules") };
            catalog.Initialize();

            var modules = catalog.Modules.OrderBy(i => i.ModuleName.Split('&').Last()).Select(i => i.ModuleName.Split('&')).ToList();
            Assert.Equal(new[] { "T_Main_Title", "R_Main_Title", "B_Main_Title", "I_Main_Title" }, modules.Select(m => m[0]));
            Assert.Equal(new[] { "Main_Transfer_Home", "Main_Restore_Home", "Main_Backup_Home", "Main_Install_Home" }, modules.Select(m => m[2]));

            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            var keys = XDocument.Load(Path.Combine(root, "PhoneTrans.Shell", "src", "Languages", "en-US.xaml")).Root.Elements().Select(e => (string)e.Attribute(x + "Key"));
            foreach (var module in modules)
            {
                Assert.Contains(module[0], keys);
                Assert.True(File.Exists(Path.Combine(root, "AppTrans.Theme.Default", "src") + module[1] + ".png"), module[1]);
            }
        }
    }
}
