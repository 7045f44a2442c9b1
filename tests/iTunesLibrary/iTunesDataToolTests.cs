using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Claunia.PropertyList;
using calriVio.Core.iTunes.Entity;
using calriVio.Core.iTunes.iTunesLibCom;
using PhoneTrans.Query.iTunes.Data;
using Xunit;

namespace Tests.iTunesLibrary
{
    [Collection(AppDataFolder.Name)]
    public class iTunesDataToolTests
    {
        /// <summary>
        /// Points the application-data folder (Mono: XDG_CONFIG_HOME) at a temp folder for the
        /// duration of one test.
        /// </summary>
        private static void WithAppData(Action<string> test)
        {
            string appData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(appData);
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            try
            {
                test(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
            }
        }

        /// <summary>
        /// Writes the test library and the iTunes prefs that point at its folder.
        /// </summary>
        private static void WriteLibraryAndPrefs(string appData)
        {
            string libraryFolder = Path.Combine(appData, "Music Library");
            ParseLibraryTests.WriteLibrary(libraryFolder);
            // The library folder is stored as UTF-16 bytes, as iTunes writes it.
            var userPrefs = new NSDictionary();
            userPrefs.Add("iTunes Library Location:1", new NSData(Encoding.Unicode.GetBytes(libraryFolder)));
            var prefs = new NSDictionary();
            prefs.Add("User Preferences", userPrefs);
            // The same path the program builds (a subfolder on Windows).
            string prefsPath = Path.Combine(appData, "Apple Computer", "iTunes\\iTunesPrefs.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(prefsPath));
            PropertyListParser.SaveAsXml(prefs, new FileInfo(prefsPath));
        }

        [Fact]
        public void QueryPlaylist_FindsTheLibraryThroughTheiTunesPrefsAndListsItsPlaylists()
        {
            WithAppData(appData =>
            {
                WriteLibraryAndPrefs(appData);
                var tool = iTunesDataTool.Instance;
                var playlists = tool.QueryPlaylist();

                // The master list is dropped; Music (kind 4) and the user playlist (kind 0) stay.
                Assert.Equal(new[] { "Music", "Road" }, playlists.Select(p => p.Name));
                Assert.Equal(new[] { "Naima" }, tool.QueryPlaylistData(playlists[1]).Select(t => t.Name));
            });
        }

        [Fact]
        public void QueryPlaylist_AfterAChangeThePlayerNeverWrites_StillReadsTheLibrary()
        {
            WithAppData(appData =>
            {
                WriteLibraryAndPrefs(appData);
                var tool = iTunesDataTool.Instance;
                // Deleting no tracks starts the watch for a write, but nothing is sent to the
                // player, so the library file is never written.
                Assert.False(tool.DeletePlaylistData(new List<Track>()));
                var query = Task.Run(() => tool.QueryPlaylist());

                Assert.True(query.Wait(TimeSpan.FromSeconds(60)));
                Assert.Equal(new[] { "Music", "Road" }, query.Result.Select(p => p.Name));
            });
        }

        [Fact]
        public void QueryPlaylist_WithoutALibraryReportsNotInitialized()
        {
            WithAppData(appData =>
            {
                var tool = iTunesDataTool.Instance;
                int notInitialized = 0;
                Action handler = () => notInitialized++;
                tool.NotInitializeEvent += handler;
                try
                {
                    Assert.Empty(tool.QueryPlaylist());
                    Assert.Equal(1, notInitialized);
                }
                finally
                {
                    tool.NotInitializeEvent -= handler;
                }
            });
        }

        [Fact]
        public void TrackCom_WithoutThePlayerAnswersFalse()
        {
            // The player is not installed here, so the shared application object stays null.
            var trackCom = new TrackCOM();
            Assert.False(trackCom.SetiTunesWindowMinmized());
            Assert.False(trackCom.AddFileToiTunesLib(Path.Combine(Path.GetTempPath(), "a.mp3"), AddFileEnum.Media));
            Assert.False(trackCom.CheckTrackIsExistiTunesLib("Naima"));
        }
    }
}
