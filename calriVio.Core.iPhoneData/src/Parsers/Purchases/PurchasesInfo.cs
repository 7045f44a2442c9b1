/*
 * Holds the results of a purchases scan: the list of Track objects, a flag saying whether any were
 * found, the time of the last update, and a map from artist id to artist name. Purchases fills the
 * track list and flag. AddArtist and FindArtistById give an id-to-name lookup.
 */
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using System;
using System.Collections.Generic;

namespace calriVio.Core.iPhoneData.Parsers.Purchases
{
    public class PurchasesInfo
    {
        private bool _hasPurchases;
        private DateTime _lastUpdateTime;
        /// <summary>
        /// The key is an artist id. AddArtist only inserts, so the first name recorded for an id is
        /// kept.
        /// </summary>
        private Dictionary<long, String> _artisDic = new Dictionary<long, string>();
        private List<Track> _purchasesTracks = new List<Track>();

        public bool HasPurchases
        {
            get
            {
                return _hasPurchases;
            }
            set
            {
                _hasPurchases = value;
            }
        }

        public DateTime LastUpdateTime
        {
            get
            {
                return _lastUpdateTime;
            }
            set
            {
                _lastUpdateTime = value;
            }
        }

        public List<Track> PurchasesTracks
        {
            get
            {
                return _purchasesTracks;
            }
            // Replacing the list also replaces what FindByDBId searches.
            set
            {
                _purchasesTracks = value;
            }
        }
        /// <summary>
        /// Does a linear search by DBId and returns the first matching track, or null when none
        /// matches.
        /// </summary>
        public Track FindByDBId(long id)
        {
            return PurchasesTracks.Find(t=>
            {
                return t.DBId == id;
            });
        }
        /// <summary>
        /// Returns an empty string rather than null for an unknown id, so callers can show the
        /// result without a null check.
        /// </summary>
        public string FindArtistById(long id)
        {
            if (_artisDic.ContainsKey(id))
            {
                return _artisDic[id];
            }
            return "";
        }
        /// <summary>
        /// A duplicate pid is ignored instead of throwing, so later names for the same id are
        /// dropped.
        /// </summary>
        internal void AddArtist(long pid, string v)
        {
            if (!_artisDic.ContainsKey(pid))
            {
                _artisDic.Add(pid, v);
            }
        }
    }
}
