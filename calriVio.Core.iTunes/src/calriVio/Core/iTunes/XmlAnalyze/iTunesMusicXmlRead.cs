/*
 * Reads an exported library plist (XML) into Track objects, each carrying a list of Playlist
 * objects. AnalyzeData loads the whole file with LINQ to XML and flattens every track dictionary
 * into an element whose children are named after the plist keys with spaces removed, then copies
 * the known keys into a Track. For each track it walks the playlist array, flattens each playlist
 * the same way, decodes SmartInfo and SmartCriteria through Base64Decode and collects member track
 * IDs. The only state is the path given to the constructor, so each call rereads the file.
 */
using calriVio.Core.iTunes.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;

namespace calriVio.Core.iTunes.XmlAnalyze
{
    public class iTunesMusicXmlRead
    {

        #region //Private Field

        /// <summary>
        /// Path of the XML library, set once by the constructor and read by AnalyzeData.
        /// </summary>
        private String _xmlpath = "";

        #endregion

        #region //Constructors

        public iTunesMusicXmlRead(String xmlpath) {
            _xmlpath = xmlpath;
        }

        #endregion

        #region //Public Method

        /// <summary>
        /// 解析音乐数据xml文件中的数据
        /// </summary>
        public List<Track> AnalyzeData() {

            List<Track> tracklist = new List<Track>();

            
            // Checked first, so a missing file surfaces as a FileNotFoundException that carries
            // this message and the path.
            if (!File.Exists(_xmlpath))
            {
                throw new FileNotFoundException("Cannot find the iTunes library.", _xmlpath);
            }

            var iTunesXmlDoc = XDocument.Load(_xmlpath);

            // Every dict two levels below the root's dict is treated as a track. Each key becomes
            // an element named after its text without spaces and holding the text of the element
            // that follows it, e.g. <key>Track ID</key><integer>42</integer> becomes
            // <TrackID>42</TrackID>; an empty element such as <true/> yields an empty value.
            var itunesDoc = from track in 
                            (iTunesXmlDoc.Root.Elements("dict").Elements("dict").Elements("dict"))
                            select new XElement("track", from key in track.Descendants("key")
                                                         select new XElement(((String)key).Replace(" ", ""), (String)((XElement)key.NextNode)));

            Track t = null;

            foreach (var t1 in itunesDoc) {

                // A new Track per dictionary; keys absent from the dictionary leave the Track's
                // default values in place.
                t = new Track();

                // Each field is copied only when its key is present, and Element takes the first
                // match if a key occurs twice.
                if (t1.Elements("TrackID").Count() > 0)
                {
                    // Numeric fields go through Convert.ToInt32, so non-numeric text throws
                    // FormatException and a value outside the Int32 range throws
                    // OverflowException, which ends the whole parse.
                    t.Trackid = Convert.ToInt32(t1.Element("TrackID").Value);
                }

                if (t1.Elements("Name").Count() > 0)
                {
                    t.Name = t1.Element("Name").Value;
                }

                if (t1.Elements("Artist").Count() > 0)
                {
                    t.Artist = t1.Element("Artist").Value;
                }

                if (t1.Elements("Album").Count() > 0)
                {
                    t.Album = t1.Element("Album").Value;
                }

                if (t1.Elements("Genre").Count() > 0)
                {
                    t.Genre = t1.Element("Genre").Value;
                }

                if (t1.Elements("Kind").Count() > 0)
                {
                    t.Kind = t1.Element("Kind").Value;
                }

                if (t1.Elements("Size").Count() > 0)
                {
                    // A size of 2,147,483,648 or more exceeds Int32.MaxValue and leaves Size at its default.
                    long size = Convert.ToInt64(t1.Element("Size").Value);
                    if (size <= Int32.MaxValue)
                    {
                        t.Size = (int)size;
                    }
                }

                if (t1.Elements("TotalTime").Count() > 0)
                {
                    // Stored as found; UtilTool.GetTimeString treats its argument as milliseconds.
                    t.Totaltime = Convert.ToInt32(t1.Element("TotalTime").Value);
                }

                if (t1.Elements("DateModified").Count() > 0)
                {
                    // Dates are kept as the raw text of the date element, not parsed.
                    t.Datemodified = t1.Element("DateModified").Value;
                }

                if (t1.Elements("DateAdded").Count() > 0)
                {
                    t.Dateadded = t1.Element("DateAdded").Value;
                }

                if (t1.Elements("BitRate").Count() > 0)
                {
                    t.Bitrate = Convert.ToInt32(t1.Element("BitRate").Value);
                }

                if (t1.Elements("SampleRate").Count() > 0)
                {
                    t.Samplerate = Convert.ToInt32(t1.Element("SampleRate").Value);
                }

                if (t1.Elements("PersistentID").Count() > 0)
                {
                    t.Persistentid = t1.Element("PersistentID").Value;
                }

                if (t1.Elements("TrackType").Count() > 0)
                {
                    t.Tracktype = t1.Element("TrackType").Value;
                }

                if (t1.Elements("Location").Count() > 0)
                {
                    t.Location = t1.Element("Location").Value;
                }

                if (t1.Elements("FileFolderCount").Count() > 0)
                {
                    t.Filefoldercount = Convert.ToInt32(t1.Element("FileFolderCount").Value);
                }

                if (t1.Elements("LibraryFolderCount").Count() > 0)
                {
                    t.Libraryfoldercount = Convert.ToInt32(t1.Element("LibraryFolderCount").Value);
                }


                // Selects the root's dict, then its array, then one dict per playlist. The query
                // is rebuilt for every track, so each Track gets its own freshly built copy of
                // every playlist, not only the ones that list it.
                var itunesPlaylist = from plc in (iTunesXmlDoc.Root.Elements("dict").Elements("array").Elements("dict"))
                                     select plc;

                List<Playlist> playlistlist = new List<Playlist>();
                Playlist p = null;

                foreach (var pl in itunesPlaylist) {

                    // The playlist is serialized and reparsed as a standalone document, so
                    // Descendants below sees only this playlist's keys, including those inside its
                    // nested item dictionaries.
                    String playlist = pl.ToString();

                    if (!String.IsNullOrEmpty(playlist))
                    {

                        // Turns every key in the playlist, nested ones included, into its own
                        // <playlist> element with a single child. When the following element has
                        // no text, as with <true/>, that element's name is used instead, so a
                        // Visible flag becomes "false" and Boolean.Parse below can read it.
                        var itunesPlaylist2 = from plt in ((XDocument.Parse(playlist)).Root.Descendants("key").Select(key => new { key = key, nnode = (XElement)key.NextNode }).Select(a => new XElement("playlist", new XElement(((String)a.key).Replace(" ", ""), (String.IsNullOrEmpty((String)a.nnode) ? (a.nnode).Name.ToString() : (String)a.nnode))))) select plt;

                        p = new Playlist();

                        foreach (var pl2 in itunesPlaylist2)
                        {

                            // Each flattened element holds exactly one key, so at most one branch
                            // of this chain matches; the chain only picks which field to set.
                            if (pl2.Elements("Name").Count() > 0)
                            {
                                p.Name = pl2.Element("Name").Value;
                            }
                            else if (pl2.Elements("Master").Count() > 0)
                            {
                                // Boolean.Parse accepts "true" or "false" in any case, which is
                                // the form the element-name substitution above produces.
                                p.Master = Boolean.Parse(pl2.Element("Master").Value);
                            }
                            else if (pl2.Elements("PlaylistID").Count() > 0)
                            {
                                p.Playlistid = Int32.Parse(pl2.Element("PlaylistID").Value);
                            }
                            else if (pl2.Elements("DistinguishedKind").Count() > 0)
                            {
                                p.Distinguishedkind = Int32.Parse(pl2.Element("DistinguishedKind").Value);
                            }
                            else if (pl2.Elements("Music").Count() > 0)
                            {
                                p.Music = pl2.Element("Music").Value;
                            }
                            else if (pl2.Elements("PlaylistPersistentID").Count() > 0)
                            {
                                p.Playlistpersistentid = pl2.Element("PlaylistPersistentID").Value;
                            }
                            else if (pl2.Elements("TVShows").Count() > 0)
                            {
                                p.Tvshows = Boolean.Parse(pl2.Element("TVShows").Value);
                            }
                            else if (pl2.Elements("Visible").Count() > 0)
                            {
                                p.Visible = Boolean.Parse(pl2.Element("Visible").Value);
                            }
                            else if (pl2.Elements("AllItems").Count() > 0)
                            {
                                p.Allitems = Boolean.Parse(pl2.Element("AllItems").Value);
                            }

                            // Newlines and tabs are removed before decoding; Base64Decode.decode
                            // also strips any remaining whitespace.
                            if (pl2.Elements("SmartInfo").Count() > 0)
                            {
                                Byte[] smartinfo = Util.Base64Decode.decode(pl2.Element("SmartInfo").Value.Replace("\n", "").Replace("\t", ""));
                                p.Smartinfo = smartinfo;
                            }

                            if (pl2.Elements("SmartCriteria").Count() > 0)
                            {
                                Byte[] smartcriteria = Util.Base64Decode.decode(pl2.Element("SmartCriteria").Value.Replace("\n", "").Replace("\t", ""));
                                p.Smartcriteria = smartcriteria;
                            }
                            // Each nested item dictionary contributes a TrackID key, so member
                            // track IDs are appended in file order.
                            if (pl2.Elements("TrackID").Count() > 0)
                            {
                                p.AddItem(Convert.ToInt32(pl2.Element("TrackID").Value));
                            }
                        }

                        // Added even when no Name key was found, so such playlists keep default
                        // field values.
                        playlistlist.Add(p);

                    }

                }

                // Since playlists are rebuilt inside the track loop, no Playlist instance is
                // shared between tracks.
                t.Playlistlist = playlistlist;
                tracklist.Add(t);

            }

            return tracklist;

        }

        #endregion

    }
}
