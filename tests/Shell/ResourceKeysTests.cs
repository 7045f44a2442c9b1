using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Tests.Shell
{
    public class ResourceKeysTests
    {
        /// <summary>
        /// Every key the code looks up by name (ResourceManager's brush, picture and object look-ups,
        /// and the views' DynamicResource) is in the dictionaries the program merges at start: those
        /// App.xaml merges and the language dictionary. Brushes are colours; each picture is an image
        /// file that AppTrans.Theme.Default builds in. (WPF does not run here: the XAML is read as XML.)
        /// </summary>
        [Fact]
        public void EveryKeyTheCodeLooksUpIsInTheDictionariesTheProgramMerges()
        {
            var root = ModuleCatalogTests.Root;
            var shell = Path.Combine(root, "PhoneTrans.Shell");
            const string component = "pack://application:,,,/PhoneTrans.Shell;component/";
            var app = XDocument.Load(Path.Combine(shell, "src", "App.xaml"));
            var files = app.Descendants().Select(e => (string)e.Attribute("Source")).Where(s => s != null)
                .Select(s => XDocument.Load(Path.Combine(shell, s.Substring(component.Length))))
                .Concat(new[] { app, XDocument.Load(Path.Combine(shell, "src", "Languages", "en-US.xaml")) });
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            var defined = files.SelectMany(d => d.Descendants()).Where(e => e.Attribute(x + "Key") != null)
                .ToDictionary(e => (string)e.Attribute(x + "Key"));

            var sources = Directory.EnumerateFiles(root, "*.*", SearchOption.AllDirectories)
                .Where(f => (f.EndsWith(".cs") || f.EndsWith(".xaml")) && !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar))
                .Select(File.ReadAllText).ToList();
            var lookups = sources.SelectMany(s => Regex.Matches(s, "(GetBrushValue|GetImageSourceValue|GetResourceObject)\\(\"(\\w+)\"\\)|\\{DynamicResource (\\w+)\\}").Cast<Match>())
                .Select(m => (how: m.Groups[1].Value, key: m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value)).Distinct().ToList();
            Assert.Contains(("GetImageSourceValue", "IMG_Activate"), lookups);

            foreach (var (how, key) in lookups)
            {
                Assert.True(defined.ContainsKey(key), key);
                var element = defined[key];
                if (how == "GetBrushValue")
                    Assert.Equal("SolidColorBrush", element.Name.LocalName);
                if (how == "GetImageSourceValue" || element.Name.LocalName == "BitmapImage")
                {
                    var image = ((string)element.Attribute("UriSource")).Split(new[] { ";component/" }, StringSplitOptions.None);
                    Assert.Equal("pack://application:,,,/AppTrans.Theme.Default", image[0]);
                    Assert.True(File.Exists(Path.Combine(root, "AppTrans.Theme.Default", "src", image[1])), key);
                }
            }
        }
    }
}
