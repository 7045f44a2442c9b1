using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using calriVio.Core.iTunes.Entity;
using calriVio.Core.iTunes.LibraryAnalyze;
using calriVio.Core.iTunes.Util;
using calriVio.Core.iTunes.XmlAnalyze;
using calriVio.Utilities.Plist;
using Xunit;

namespace Tests.iTunesLibrary
{
    public class ParseLibraryTests
    {
        internal static string WriteLibrary(string dir)
        {
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "iTunes Library.itl");
            new ItlFile()
                .Track(101, "Blue Train", "John Coltrane", "file://localhost/C:/Music/blue.mp3")
                .Track(102, "Naima", "John Coltrane", "file://localhost/C:/Music/naima.m4a")
                .Track(103, "Stream", "Radio", null)
                .Playlist("Library", true, 0, 101, 102, 103)
                .Playlist("Music", false, (byte)iTunesType.Music, 101, 102)
                .Playlist("Road", false, 0, 102)
                .Save(path);
            return path;
        }

        [Fact]
        public void Parse_ReadsTracksAndPlaylistsOfTheLibraryFile()
        {
            string path = WriteLibrary(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

            var parser = new ParseLibrary();
            Library lib = parser.parse(new FileInfo(path));

            Assert.False(parser.IsItlDamage);
            // Tracks without a location (103) are dropped.
            Assert.Equal(new[] { "101 Blue Train John Coltrane file://localhost/C:/Music/blue.mp3", "102 Naima John Coltrane file://localhost/C:/Music/naima.m4a" },
                lib.Tracks.Select(t => $"{t.Trackid} {t.Name} {t.Artist} {t.Location}"));
            Assert.Equal(4096, lib.Tracks[0].Size);
            Assert.Equal(new[] { "Library True 0 101,102,103", "Music False 4 101,102", "Road False 0 102" },
                lib.Playlists.Select(p => $"{p.Name} {p.Master} {p.Distinguishedkind} {string.Join(",", p.Items)}"));
        }

        [Fact]
        public void Parse_MarksACutOrForeignFileDamagedAndReturnsNull()
        {
            string path = WriteLibrary(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            byte[] whole = File.ReadAllBytes(path);
            File.WriteAllBytes(path, whole.Take(whole.Length - 10).ToArray());

            var parser = new ParseLibrary();
            Assert.Null(parser.parse(new FileInfo(path)));
            Assert.True(parser.IsItlDamage);

            File.WriteAllText(path, "<?xml version=\"1.0\"?><plist version=\"1.0\"><dict/></plist>");
            Assert.Null(parser.parse(new FileInfo(path)));
            Assert.True(parser.IsItlDamage);
        }

        /// <summary>
        /// Parses the library at path, runs write on that parser and parses the result anew. The
        /// rebuilt file is written under TEMP first and copied back over the library.
        /// </summary>
        private static Library Rewrite(string path, System.Action<ParseLibrary> write)
        {
            string temp = Path.GetDirectoryName(path) + "-temp";
            Directory.CreateDirectory(temp);
            string old = System.Environment.GetEnvironmentVariable("TEMP");
            System.Environment.SetEnvironmentVariable("TEMP", temp);
            try
            {
                var parser = new ParseLibrary();
                parser.parse(new FileInfo(path));
                write(parser);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("TEMP", old);
                // The program joins with a backslash: in the folder on Windows, beside it elsewhere.
                File.Delete(temp + "\\" + "iTunes Library.itl");
            }
            return new ParseLibrary().parse(new FileInfo(path));
        }

        private static Track NewTrack(string name, string location)
        {
            var track = new Track { Name = name };
            track.Location = location;
            return track;
        }

        [Fact]
        public void WriteData_AddsTheNewTrackToTheLibraryFile()
        {
            string path = WriteLibrary(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            var track = new Track { Name = "Giant Steps", Bitrate = 320, Samplerate = 22050 };
            track.Location = "file://localhost/C:/Music/giant.mp3";

            Library lib = Rewrite(path, parser => parser.WriteData(new List<Track> { track }, iTunesType.Music));

            // The new track record goes in front of the parsed ones. Its id follows the highest,
            // that of the track without a location (103), and the track list (htlm, after the
            // 96-byte hdsm) counts all four records.
            Assert.Equal(new[] { "104 Giant Steps 320 22050", "101 Blue Train 0 0", "102 Naima 0 0" },
                lib.Tracks.Select(t => $"{t.Trackid} {t.Name} {t.Bitrate} {t.Samplerate}"));
            Assert.Equal(new byte[] { 0, 0, 0, 4 }, lib.hdr.fileData.Skip(96 + 8).Take(4));
        }

        [Fact]
        public void WriteData_AddsTheTrack_WhenNoPlaylistIsOfItsKind()
        {
            string path = WriteLibrary(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

            Library lib = Rewrite(path, parser => parser.WriteData(new List<Track> { NewTrack("Film", "file://localhost/C:/Movies/film.mp4") }, iTunesType.Movie));

            Assert.Equal(new[] { "Film", "Blue Train", "Naima" }, lib.Tracks.Select(t => t.Name));
        }

        [Fact]
        public void WriteData_KeepsTheFirstNewTrack_WhenTheSameParserWritesAgain()
        {
            string path = WriteLibrary(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

            Library lib = Rewrite(path, parser =>
            {
                parser.WriteData(new List<Track> { NewTrack("Giant Steps", "file://localhost/C:/Music/giant.mp3") }, iTunesType.Music);
                parser.WriteData(new List<Track> { NewTrack("Alabama", "file://localhost/C:/Music/alabama.mp3") }, iTunesType.Music);
            });

            Assert.Equal(new[] { "Alabama", "Giant Steps", "Blue Train", "Naima" }, lib.Tracks.Select(t => t.Name));
        }

        [Fact]
        public void AnalyzeData_ReadsALibraryHoldingAFileOver2GB()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(path, "<plist version=\"1.0\"><dict><key>Tracks</key><dict><key>7</key><dict>" +
                "<key>Track ID</key><integer>7</integer><key>Name</key><string>Film</string>" +
                "<key>Size</key><integer>3000000000</integer></dict></dict><key>Playlists</key><array/></dict></plist>");

            Assert.Equal(new[] { "7 Film" }, new iTunesMusicXmlRead(path).AnalyzeData().Select(t => $"{t.Trackid} {t.Name}"));
        }

        [Fact]
        public void AnAppTrack_KeepsItsSize_WhenItsPackageIsRead()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string ipa = Path.Combine(dir, "Notes.ipa");
            using (var zip = new ZipArchive(File.Create(ipa), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("iTunesMetadata.plist").Open()))
            {
                writer.Write(PListReadWrite.writeXml(new Dictionary<string, object> { { "itemName", "Notes" }, { "softwareVersionBundleId", "com.example.notes" } }));
            }

            var track = new Track { Size = 5000000 };
            track.Location = ipa;

            Assert.Equal((5000000, "Notes", "com.example.notes"), (track.Size, track.AppName, track.AppKey));
        }

        [Fact]
        public void Base64Decode_GivesNoBytesForThePadding()
        {
            Assert.Equal(new byte[] { 77, 97 }, Base64Decode.decode("TWE="));
        }
    }
}
