/*
 * The track list of the media database ("mhlt").
 */
using System;
using System.Linq;
using calriVio.Core.iPhoneData.Databinding;

namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    [Serializable]
    public class TrackList : RecordList<Track>
    {
        public TrackList() : base("mhlt")
        {
        }

        public DataBoundList<Track> BindingList => _items;

        protected override Track NewItem()
        {
            return new Track();
        }

        public Track FindByDBId(long dbId)
        {
            return _items.FirstOrDefault(t => t.DBId == dbId);
        }

        internal Track FindById(uint id)
        {
            return _items.FirstOrDefault(t => t.Id == id);
        }

        /// <summary>Position of the track in the list, or -1.</summary>
        public int GetTrackIndex(Track track)
        {
            return _items.IndexOf(track);
        }
    }
}
