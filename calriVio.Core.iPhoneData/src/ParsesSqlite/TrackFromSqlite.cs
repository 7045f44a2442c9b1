/*
 * A track as a media library database row gives it: the file's folder and name apart, tags, play
 * data and the stored media kind.
 */
using calriVio.Core.iPhoneData.DataTypes;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;

namespace calriVio.Core.iPhoneData.ParsesSqlite
{
    public class TrackFromSqlite
    {
        public string Path { get; set; } = "";
        public string Location { get; set; } = "";
        public string Title { get; set; } = "";
        public string Album { get; set; } = "";
        public string Artist { get; set; } = "";
        public string AlbumArtist { get; set; } = "";
        public string Genre { get; set; } = "";
        public string Composer { get; set; } = "";
        public string Comment { get; set; } = "";
        public string Kind { get; set; } = "";
        public uint Year { get; set; }
        public uint TrackNumber { get; set; }
        public uint TrackCount { get; set; }
        public uint DiscNumber { get; set; }
        public uint DiscCount { get; set; }
        public uint Bitrate { get; set; }
        public uint SampleRate { get; set; }
        public IPodTrackLength TrackLength { get; set; } = new IPodTrackLength(0);
        public uint PlayCountUser { get; set; }
        public uint UserRating { get; set; }
        public IPodDateTime DatePlayed { get; set; } = new IPodDateTime(0);
        public MediaType Mediakind { get; set; } = MediaType.Music;
    }
}
