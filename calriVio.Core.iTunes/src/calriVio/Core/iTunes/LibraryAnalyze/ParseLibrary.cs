/*
 * Walks the player's binary library database block by block into tracks, playlists, podcasts and
 * artwork, and splices new track records back into it. parse(FileInfo) gets the decoded body from
 * Hdfm.read, and drain reads that body as tagged blocks: htim, hpim and haim blocks open a current
 * track, playlist or podcast artwork, and the hohm blocks after them fill in its strings. drain
 * also logs each block's offset and type in diagnostics. WriteData(List<Track>, iTunesType) needs
 * those logs from an earlier parse to cut the body, insert htim, hohm and hptm records, raise
 * counts and write the file back. The other WriteData overload imports files through the player's
 * COM interface.
 */
using System;
using iTunesLib;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using calriVio.Core.iTunes.Entity;

namespace calriVio.Core.iTunes.LibraryAnalyze
{
    /// <summary>
    /// Holds both the parse cursor and the parse results for one database. WriteData works on
    /// whatever the last parse on this instance left in these fields, so a parse must come first.
    /// </summary>
    public class ParseLibrary
    {
        /// <summary>
        /// Playlist opened by the last hpim block. Hohm types 100 to 103 attach to it, and hptm
        /// items are added to it.
        /// </summary>
        private Playlist currentPlaylist;
        /// <summary>
        /// Track opened by the last htim block, or a Podcast opened by a haim block. String hohm
        /// blocks are stored into it, and types 300, 305 and 400 cast it to Podcast.
        /// </summary>
        private Track currentTrack;
        /// <summary>
        /// Artwork opened by the last haim block. Hohm types 300, 301 and 306 set its fields and
        /// throw a NullReferenceException if no haim block came first.
        /// </summary>
        private Artwork currentArtwork;
        /// <summary>
        /// Every playlist in file order, one per hpim block; cleared at the start of each
        /// parse(FileInfo).
        /// </summary>
        private List<Playlist> playlists = new List<Playlist>();
        /// <summary>
        /// One Podcast per haim block, in file order.
        /// </summary>
        private List<calriVio.Core.iTunes.Entity.Podcast> podcasts = new List<calriVio.Core.iTunes.Entity.Podcast>();
        /// <summary>
        /// One Track per htim block, with or without a location (Library gets only those with
        /// one). WriteData takes its count and its highest Trackid from this list.
        /// </summary>
        private List<calriVio.Core.iTunes.Entity.Track> tracks = new List<calriVio.Core.iTunes.Entity.Track>();
        /// <summary>
        /// One Artwork per haim block, with or without a persistent id; cleared at the start of
        /// each parse(FileInfo).
        /// </summary>
        private List<calriVio.Core.iTunes.Entity.Artwork> resourcesWithArtwork =new List<Artwork>();
        /// <summary>
        /// One InputRange per block walked by drain, holding its start offset within hdr.fileData,
        /// its length, its type and a key. WriteData finds the htlm block and the hpim playlists to
        /// patch by searching these ranges; cleared at the start of each parse(FileInfo).
        /// </summary>
        private List<calriVio.Core.iTunes.Diagnostics.InputRange> diagnostics = new List<calriVio.Core.iTunes.Diagnostics.InputRange>();


        /// <summary>
        /// Result of the last parse, or null when parsing failed or after a write. WriteData parses
        /// the stored file again when this is null.
        /// </summary>
        public Library lib;

        /// <summary>
        /// 是否对itl文件有损伤
        /// </summary>
        private bool _isItlDamage = false;
        /// <summary>
        /// Set true by parse(FileInfo) whenever reading throws, and false after a read that
        /// completes.
        /// </summary>
        public bool IsItlDamage
        {
            get { return _isItlDamage; }
            set { _isItlDamage = value; }
        }

        /// <summary>
        /// file represent data contains_path
        /// </summary>
        private static string path = "";
        /// <summary>
        /// Eight zero bytes that readPersistentId compares each read id against.
        /// </summary>
        private static byte[] BLANK_ID = new byte[8];
        /// <summary>
        /// File handed to parse(FileInfo). WriteData takes the original path from it, points it at
        /// the temporary copy it writes and, once that copy replaces the original, back at it.
        /// </summary>
        private FileInfo file;
   
        /// <summary>
        /// itunes add file 
        /// </summary>
        /// <param name="pathlst"></param>
        public void WriteData(List<string> pathlst)
        {
            // Each path goes to the player's library playlist through the COM AddFile call, one
            // call per file in list order. The database file is not touched here.
            iTunesLib.iTunesApp iApp = new iTunesLib.iTunesApp();
            iTunesLib.IITLibraryPlaylist itp = iApp.LibraryPlaylist;
            foreach (string temp_path in pathlst)
            {
                itp.AddFile(temp_path);
            }
        }

        /// <summary>
        /// reassembling new itl data .
        /// </summary>
        /// <param name="tls"></param>
        internal void WriteData(List<Track> tls,iTunesType itt)
        {
            // Without a parsed library the stored file is parsed again. When WriteData runs before
            // any parse(FileInfo), there is no file and it throws.
            if (lib == null)
            {
                if (file != null)
                {
                    lib = parse(file);
                }
                else
                {
                    throw new Exception("Was not written to the object file information!");
                }
            }

            FileStream fs = null;
            // The original path is kept here because file is redirected to the temp copy below.
            // The rebuilt data is written under the TEMP directory first and copied back over this
            // path at the end.
            string firstFilePath = file.FullName;
            string disPath = "";
            if (file.Exists)
            {
                // Any earlier temp file with the same name is deleted so that Create starts at
                // zero length. When the original file does not exist, fs stays null and the method
                // does nothing.
                disPath = Environment.GetEnvironmentVariable("TEMP") + "\\" + file.Name;
                file = new FileInfo(disPath);
                if (file.Exists)
                {
                    file.Delete();
                }
                fs = file.Create();
            }

            if (fs != null)
            {
                BinaryWriter bWriter = new BinaryWriter(fs);

                // allMSM holds the whole decoded body, so the diagnostics origins serve directly
                // as positions in it.
                MemoryStream allMSM = new MemoryStream();
                allMSM.Write(lib.hdr.fileData, 0, lib.hdr.fileData.Length);
                Util.ByteToHexString(lib.hdr.fileData);
                long htimNextPos = 0;
                long hptmNextPos = 0;
                long categoryHptmPos = 0;
                long recentlyHptmPos = 0;
                long totalPreHpimPos = 0;
                long categoryHtimPos = 0;
                long recentlyHtimPos = 0;
                if (diagnostics != null)
                {
                    // Splice points are found here. The htlm block's origin fixes where new htim
                    // records go. For each of three playlists, the code finds the hpim whose Key
                    // matches and the next hpim after it. Key is the Distinguishedkind recorded by
                    // drain, so "0", the iTunesType value and "204" select playlists by kind. If
                    // there is no htlm range, First throws out of the method. A playlist that is
                    // not found leaves both of its positions at 0.
                    htimNextPos = diagnostics.Where(ir => ir.Type == "htlm").First().Origin;
                    try
                    {
                        totalPreHpimPos = diagnostics.Where(ir => ir.Type == "hpim" && ir.Key == "0").First().Origin;
                        // hptmNextPos is the start of the playlist after the matched one. That is
                        // where the matched playlist's hptm items end and where new items are
                        // appended.
                        hptmNextPos = diagnostics.Where(ir => ir.Type == "hpim" && ir.Origin > totalPreHpimPos).First().Origin;
                    }
                    catch (Exception)
                    {
                        totalPreHpimPos = 0;
                        hptmNextPos = 0;
                    }
                    try
                    {
                        categoryHtimPos = diagnostics.Where(ir => ir.Type == "hpim" && ir.Key == ((int)itt).ToString()).First().Origin;
                        categoryHptmPos = diagnostics.Where(ir => ir.Type == "hpim" && ir.Origin > categoryHtimPos).First().Origin;
                    }
                    catch (Exception)
                    {
                        categoryHtimPos = 0;
                        categoryHptmPos = 0;
                    }
                    try
                    {
                        recentlyHtimPos = diagnostics.Where(ir => ir.Type == "hpim" && ir.Key == "204").First().Origin;
                        recentlyHptmPos = diagnostics.Where(ir => ir.Type == "hpim" && ir.Origin > recentlyHtimPos).First().Origin;
                    }
                    catch (Exception)
                    {
                        recentlyHtimPos = 0;
                        recentlyHptmPos = 0;
                    }
                }
                // A zero htlm origin is handled as a damaged file in the else branch.
                if (htimNextPos != 0)
                {
                   // The body is cut into five consecutive segments, in file order first, second,
                   // fourth, third and fifth. They end at htlm origin + 92, at the end of the
                   // kind-0 playlist, at the end of the 204 playlist, at the end of the category
                   // playlist, and at the end of the body. A playlist that was not found gives an
                   // empty segment. The lengths assume these end points rise in that order;
                   // otherwise a length goes negative and array creation throws. Example: with
                   // htlm at 1000 and hptmNextPos at 5000, first is 1092 bytes and second is 3908.
                   var firstBytes = new byte[htimNextPos+92];
                   var secondBytes = totalPreHpimPos == 0 ? new byte[0] : new byte[hptmNextPos - firstBytes.Length];
                   var fourthBytes = recentlyHtimPos == 0 ? new byte[0] : new byte[recentlyHptmPos - firstBytes.Length - secondBytes.Length];
                   var thirdBytes = categoryHtimPos == 0 ? new byte[0] : new byte[categoryHptmPos - firstBytes.Length - secondBytes.Length - fourthBytes.Length];
                   // fifthBytes takes everything after the last playlist end point, so the five
                   // lengths always add up to the body length.
                   var fifthBytes = new byte[lib.hdr.fileData.Length - firstBytes.Length - secondBytes.Length - fourthBytes.Length - thirdBytes.Length];


                   allMSM.Seek(0, SeekOrigin.Begin);
                   allMSM.Read(firstBytes, 0, firstBytes.Length);


                   // The stored total is the parsed tracks plus the new ones. It goes into the
                   // four bytes at firstBytes.Length - 84, which is htlm origin + 8, right after
                   // the htlm id and length fields. Example: 120 parsed and 3 new tracks store
                   // 123.
                   byte[] totalTrackBytes = Util.GetBytes(tracks.Count() + tls.Count, 4);

                   for (int i = 0; i < 4; i++)
                   {

                       firstBytes[firstBytes.Length - 84 + i] = totalTrackBytes[i];

                   }

                   // Segments are read back to back from allMSM; each seek just restates the
                   // running offset.
                   allMSM.Seek(firstBytes.Length, SeekOrigin.Begin);
                   allMSM.Read(secondBytes, 0, secondBytes.Length);

                   allMSM.Seek(firstBytes.Length + secondBytes.Length, SeekOrigin.Begin);
                   allMSM.Read(fourthBytes, 0, fourthBytes.Length);

                   allMSM.Seek(firstBytes.Length + secondBytes.Length + fourthBytes.Length, SeekOrigin.Begin);
                   allMSM.Read(thirdBytes, 0, thirdBytes.Length);

                   allMSM.Seek(firstBytes.Length + secondBytes.Length + fourthBytes.Length + thirdBytes.Length, SeekOrigin.Begin);
                   allMSM.Read(fifthBytes, 0, fifthBytes.Length);

                   MemoryStream htimMSM = new MemoryStream();
                   // New track ids continue after the largest parsed Trackid. With a maximum of
                   // 500 and two new tracks, they get 501 and 502. The Track objects in tls are
                   // changed in place. With no parsed tracks, numbering starts at 1.
                   int maxPersistMusic = 0;
                   if (tracks != null && tracks.Count > 0)
                   {
                       maxPersistMusic = tracks.Select(track => track.Trackid).Max();
                   }


             
                   List<MemoryStream> hptmMSMlst = new List<MemoryStream>();
                   // For each new track, its htim header and hohm records go into htimMSM. A
                   // separate 76-byte hptm item pointing at its new id is also built.
                   for (int i = 0; i < tls.Count(); i++)
                   {
                       Track temp_track = tls[i];
                       temp_track.Trackid = maxPersistMusic + i + 1;
                       WriteHtim(ref htimMSM, temp_track);
                       MemoryStream hptmMSM = new MemoryStream();
                       WriteHptm(ref hptmMSM, temp_track.Trackid);
                       hptmMSMlst.Add(hptmMSM);
                   }

                   // All hptm items are joined once, and the same bytes are appended to every
                   // patched playlist.
                   MemoryStream allHptmItems = new MemoryStream();
                   foreach (var hptmItem in hptmMSMlst)
                   {
                       allHptmItems.Write(hptmItem.ToArray(), 0, (int)hptmItem.Length);
                   }

                   // Each patched hpim header gains hptmItemsLength in its +8 field and hptmItemCount in its
                   // +16 field. For two new tracks that is 2 * 76 = 152 bytes and 2 items.
                   int hptmItemsLength = (int)allHptmItems.Length;
                   int hptmItemCount = hptmMSMlst.Count;
                   int new_second_category_htimStartPosLength = hptmItemsLength;
                   int new_second_category_htimCount = hptmItemCount;
                   int new_third_category_htimStartPosLength = hptmItemsLength;
                   int new_third_category_htimCount = hptmItemCount;
                   int new_fourth_category_htimStartPosLength = hptmItemsLength;
                   int new_fourth_category_htimCount = hptmItemCount;
                   // The +8 and +16 ints of the kind-0 hpim are read from secondBytes, at the hpim
                   // origin minus where secondBytes starts. This part is not wrapped in try, so
                   // when that playlist was not found the index is negative and the method throws.
                   byte[] htimOffset = new byte[4];
                  
                   // for htlm category
                   for (int i = 0; i < 4; i++)
                   {
                       htimOffset[i] = secondBytes[totalPreHpimPos - firstBytes.Length + 8 + i];

                   }

                   byte[] htimOccur = new byte[4];
                   for (int i = 0; i < 4; i++)
                   {

                       htimOccur[i] = secondBytes[totalPreHpimPos - firstBytes.Length + 16 + i];
                   }

                   new_second_category_htimStartPosLength += Util.GetInt32(htimOffset);
                   new_second_category_htimCount += Util.GetInt32(htimOccur);

                   //for htir categoryt
                   try
                   {
                       htimOffset = new byte[4];
                       for (int i = 0; i < 4; i++)
                       {
                           htimOffset[i] = fourthBytes[recentlyHtimPos - firstBytes.Length - secondBytes.Length + 8 + i];
                           

                       }

                       htimOccur = new byte[4];
                       for (int i = 0; i < 4; i++)
                       {

                           htimOccur[i] = fourthBytes[recentlyHtimPos - firstBytes.Length - secondBytes.Length + 16 + i];
                       }

                       new_fourth_category_htimStartPosLength += Util.GetInt32(htimOffset);
                       new_fourth_category_htimCount += Util.GetInt32(htimOccur);
                   }
                   catch (Exception)
                   {
                       
                   }

                   //for standard categoty
                   // A library with no playlist of this kind has an empty thirdBytes, which is
                   // neither read nor patched.
                   if (categoryHtimPos != 0)
                   {
                       htimOffset = new byte[4];
                       // The category playlist's offset is taken relative to the start of thirdBytes,
                       // which comes after the first, second and fourth segments in the cut order.
                       for (int i = 0; i < 4; i++)
                       {
                           htimOffset[i] = thirdBytes[categoryHtimPos - firstBytes.Length - secondBytes.Length - fourthBytes.Length + 8 + i];
               
                       }
                       htimOccur = new byte[4];
                       for (int i = 0; i < 4; i++)
                       {

                           htimOccur[i] = thirdBytes[categoryHtimPos - firstBytes.Length - secondBytes.Length - fourthBytes.Length + 16 + i];
                       }

                        new_third_category_htimStartPosLength += Util.GetInt32(htimOffset);
                        new_third_category_htimCount += Util.GetInt32(htimOccur);
                   }

                   // The new totals go back into the same byte positions they were read from:
                   // kind-0 playlist first, then the 204 playlist inside a try, then the category
                   // playlist when there is one.
                   byte[] newHtimStartPosLength = Util.GetBytes(new_second_category_htimStartPosLength, 4);
                   byte[] newHtimCount = Util.GetBytes(new_second_category_htimCount, 4);

                   for (int i = 0; i < newHtimStartPosLength.Length; i++)
                   {
                       secondBytes[totalPreHpimPos - firstBytes.Length + 8 + i] = newHtimStartPosLength[i];
                   }

                   for (int i = 0; i < newHtimCount.Length; i++)
                   {
                       secondBytes[totalPreHpimPos - firstBytes.Length + 16 + i] = newHtimCount[i];
                   }

                   try
                   {
                       newHtimStartPosLength = Util.GetBytes(new_fourth_category_htimStartPosLength, 4);
                       newHtimCount = Util.GetBytes(new_fourth_category_htimCount, 4);

                       for (int i = 0; i < newHtimStartPosLength.Length; i++)
                       {
                           fourthBytes[recentlyHtimPos - firstBytes.Length - secondBytes.Length + 8 + i] = newHtimStartPosLength[i];
                       }

                       for (int i = 0; i < newHtimCount.Length; i++)
                       {
                           fourthBytes[recentlyHtimPos - firstBytes.Length - secondBytes.Length + 16 + i] = newHtimCount[i];
                       }
                   }
                   catch (Exception)
                   {
                       
                   }

                   if (categoryHtimPos != 0)
                   {
                       newHtimStartPosLength = Util.GetBytes(new_third_category_htimStartPosLength, 4);
                       newHtimCount = Util.GetBytes(new_third_category_htimCount, 4);

                       for (int i = 0; i < newHtimStartPosLength.Length; i++)
                       {
                           thirdBytes[categoryHtimPos - firstBytes.Length - secondBytes.Length - fourthBytes.Length + 8 + i] = newHtimStartPosLength[i];
                       }

                       for (int i = 0; i < newHtimCount.Length; i++)
                       {
                           thirdBytes[categoryHtimPos - firstBytes.Length - secondBytes.Length - fourthBytes.Length + 16 + i] = newHtimCount[i];
                       }
                   }





                   // Reassembly runs in file order, and each segment is followed by what it gains.
                   // The htim records follow the first segment, and the hptm items follow each
                   // playlist segment. New items therefore land at the end of each playlist, just
                   // before the next hpim. An empty segment adds nothing, so its playlist gets no
                   // items.
                   MemoryStream data = new MemoryStream();
                   if (firstBytes.Length != 0)
                   {
                       data.Write(firstBytes, 0, firstBytes.Length);
                       data.Write(htimMSM.ToArray(), 0, (int)htimMSM.Length);
                   }
                   if (secondBytes.Length != 0)
                   {
                       data.Write(secondBytes, 0, secondBytes.Length);
                       data.Write(allHptmItems.ToArray(), 0, (int)allHptmItems.Length);
                   }
                   if (fourthBytes.Length != 0)
                   {
                       data.Write(fourthBytes, 0, fourthBytes.Length);
                       data.Write(allHptmItems.ToArray(), 0, (int)allHptmItems.Length);
                   }
                   if (thirdBytes.Length != 0)
                   {
                       data.Write(thirdBytes, 0, thirdBytes.Length);
                       data.Write(allHptmItems.ToArray(), 0, (int)allHptmItems.Length);
                   }
                
                   if (fifthBytes.Length != 0)
                   {
                       data.Write(fifthBytes, 0, fifthBytes.Length);

                       // lib.hdr.write receives the rebuilt body and writes it through bWriter to
                       // the temp file. It runs only inside this branch, so the rebuilt body
                       // reaches the temp file only when the tail segment has bytes.
                       lib.hdr.write(bWriter, data.ToArray());
                   }
                   Util.ByteToHexString( data.ToArray());


                   // The temp file is closed, so that it can be read, and then replaces the
                   // original file, with overwrite allowed. file points at the original again and
                   // lib is dropped, so that a next WriteData parses the file just written.
                   bWriter.Close();
                   File.Copy(disPath, firstFilePath, true);
                   file = new FileInfo(firstFilePath);
                   lib = null;
                }
                else 
                {
                    throw new Exception("File has been damaged!");
                }
                int ilen = Encoding.GetEncoding("iso-8859-1").GetBytes(path).Length;
            
                GC.Collect();
                bWriter.Close();
            }
        }

        /// <summary>
        /// Builds one htim header followed by its twelve hohm records and appends both to ms. The
        /// header size comes from the first diagnostics range whose Type equals "Htim" (compared
        /// case-sensitively), or is 660 when First finds none and throws. Field positions match
        /// what readHtim reads, so values written here come back through parse.
        /// </summary>
        private void WriteHtim(ref MemoryStream ms, Track track)
        {

            int length = 0;
            try
            {
                length = diagnostics.Where(ir => ir.Type == "Htim").First().Length;

            }
            catch (Exception)
            {
                length = 660;
            }
            long totallen = 0;
            int hohmCount = 0;

            List<MemoryStream> hohmList = new List<MemoryStream>();
            // The hohm records hold, in order: name, album, artist, genre, kind, location, local
            // URL, URL, podcast URL, keywords, subtitle and summary, per WriteHOHM's cases. Each
            // is written even when its value is null or empty, so hohmCount is always 12. totallen
            // collects their byte lengths.
            hohmList.Add(WriteHohmField(track, 2, ref totallen));
            hohmList.Add(WriteHohmField(track, 3, ref totallen));
            hohmList.Add(WriteHohmField(track, 4, ref totallen));
            hohmList.Add(WriteHohmField(track, 5, ref totallen));
            hohmList.Add(WriteHohmField(track, 6, ref totallen));
            hohmList.Add(WriteHohmField(track, 13, ref totallen));
            hohmList.Add(WriteHohmField(track, 11, ref totallen));
            hohmList.Add(WriteHohmField(track, 19, ref totallen));
            hohmList.Add(WriteHohmField(track, 37, ref totallen));
            hohmList.Add(WriteHohmField(track, 23, ref totallen));
            hohmList.Add(WriteHohmField(track, 18, ref totallen));
            hohmList.Add(WriteHohmField(track, 22, ref totallen));

            MemoryStream hohmMSlst = new MemoryStream();
            foreach (var msm in hohmList)
            {
                hohmMSlst.Write(msm.ToArray(), 0, (int)msm.Length);
                msm.Close();
                msm.Dispose();
            }
            // The third header int is the header size plus all hohm bytes; for example, a 660-byte
            // header with 600 bytes of hohm gives 1260. The fourth int is the hohm count.
            totallen = totallen + length;
            hohmCount = hohmList.Count;

            GC.Collect();
            var htimAllMSM = new MemoryStream();
            // Casting each char of "htim" to a byte gives the four ASCII tag bytes.
            char[] hTimStr = "htim".ToCharArray();

            byte[] htStr = new byte[4];
            for (int i = 0; i < hTimStr.Length; i++)
            {
                htStr[i] = (byte)hTimStr[i];
            }

            htimAllMSM.Write(htStr, 0, htStr.Length);

            byte[] length_bt = Util.GetBytes(length, 4);

            htimAllMSM.Write(length_bt, 0, length_bt.Length);

            byte[] totallen_bt = Util.GetBytes((int)totallen, 4);

            byte[] hohmCount_bt = Util.GetBytes(hohmCount, 4);
            htimAllMSM.Write(totallen_bt, 0, totallen_bt.Length);

            htimAllMSM.Write(hohmCount_bt, 0, hohmCount_bt.Length);

            // From here the offsets match readHtim: track id at 16, a constant 1 at 20, eight
            // zeros, then date modified at 32, size at 36 and total time at 40.
            byte[] trackidByt = Util.GetBytes(track.Trackid, 4);
            htimAllMSM.Write(trackidByt, 0, trackidByt.Length);

            byte[] sourceidByt = Util.GetBytes(1, 4);

            htimAllMSM.Write(sourceidByt, 0, sourceidByt.Length);

            byte[] skip8 = new byte[8];
            for (int i = 0; i < skip8.Length; i++)
            {
                skip8[i] = 0;
            }
            htimAllMSM.Write(skip8, 0, skip8.Length);

            // Dates are stored on Track as decimal strings of the raw int, which is the form
            // readHtim produces. Null or empty writes 0, and a non-numeric string makes
            // Convert.ToInt32 throw.
            byte[] datemodifiedbt = Util.GetBytes(!string.IsNullOrEmpty(track.Datemodified) ? Convert.ToInt32(track.Datemodified) : 0, 4);

            htimAllMSM.Write(datemodifiedbt, 0, datemodifiedbt.Length);


            byte[] sizebt = Util.GetBytes(track.Size, 4);

            htimAllMSM.Write(sizebt, 0, sizebt.Length);

            byte[] totaltimebt = Util.GetBytes((int)track.Totaltime, 4);

            htimAllMSM.Write(totaltimebt, 0, totaltimebt.Length);

            // Ten zeros put the year at offset 54. Two more zeros put the two 2-byte values at 58
            // and 60, where readHtim reads Bitrate and Samplerate.
            byte[] skip10 = new byte[10];
            for (int i = 0; i < skip10.Length; i++)
            {
                skip10[i] = 0;
            }
            htimAllMSM.Write(skip10, 0, skip10.Length);

            byte[] yearbt = Util.GetBytes(track.Year, 2);

            htimAllMSM.Write(yearbt, 0, yearbt.Length);

            byte[] skip2 = new byte[2];
            for (int i = 0; i < skip2.Length; i++)
            {
                skip2[i] = 0;
            }
            htimAllMSM.Write(skip2, 0, skip2.Length);

            int bit_rate = track.Bitrate;

            byte[] bit_rate_byt = Util.GetBytes(bit_rate, 2);



            byte[] simple_rate_byt;

            int simple_rate = track.Samplerate;
           
            simple_rate_byt = Util.GetBytes(simple_rate, 2);

            htimAllMSM.Write(bit_rate_byt, 0, bit_rate_byt.Length);//不知道是simple_rate  还是bit_rate

            htimAllMSM.Write(simple_rate_byt, 0, simple_rate_byt.Length);

            // Fourteen zeros bring the play count to offset 76, and twenty more bring the last
            // play date to 100, matching readHtim's skips.
            byte[] skip14 = new byte[14];
            for (int i = 0; i < skip14.Length; i++)
            {
                skip14[i] = 0;
            }
            htimAllMSM.Write(skip14, 0, skip14.Length);

            int play_count = track.Playcount;

            byte[] plount_bt = Util.GetBytes(play_count, 4);

            htimAllMSM.Write(plount_bt, 0, plount_bt.Length);

            byte[] skip20 = new byte[20];
            for (int i = 0; i < skip20.Length; i++)
            {
                skip20[i] = 0;
            }
            htimAllMSM.Write(skip20, 0, skip20.Length);

            int lastplaydate = track.Lastplaydate;

            byte[] lastplaydateBt = Util.GetBytes(lastplaydate, 4);

            htimAllMSM.Write(lastplaydateBt, 0, lastplaydateBt.Length);

            byte[] skip4 = new byte[4];
            for (int i = 0; i < skip4.Length; i++)
            {
                skip4[i] = 0;
            }
            htimAllMSM.Write(skip4, 0, skip4.Length);


            // Rating is a single byte at 108. Eleven zeros follow, then date added at 120, four
            // zeros and the 8-byte persistent id at 128.
            byte[] ratingBt = Util.GetBytes(track.Rating, 1);

            htimAllMSM.Write(ratingBt, 0, ratingBt.Length);

            byte[] skip11 = new byte[11];
            for (int i = 0; i < skip11.Length; i++)
            {
                skip11[i] = 0;
            }
            htimAllMSM.Write(skip11, 0, skip11.Length);

            byte[] dateaddedBt = Util.GetBytes(!string.IsNullOrEmpty(track.Dateadded) ? Convert.ToInt32(track.Dateadded) : 0, 4);

            htimAllMSM.Write(dateaddedBt, 0, dateaddedBt.Length);


            skip4 = new byte[4];
            for (int i = 0; i < skip4.Length; i++)
            {
                skip4[i] = 0;
            }
            htimAllMSM.Write(skip4, 0, skip4.Length);


            // The persistent id string is turned back into bytes with the default code page, the
            // same encoding readHtim used to build it. Only an exactly 8-byte result is written;
            // anything else becomes eight zeros.
            string persist_id = track.Persistentid != null ? track.Persistentid.ToString() : "";

            byte[] pst_id_bytes = Encoding.Default.GetBytes(persist_id);
            if (pst_id_bytes.Length == 8)
            {
                htimAllMSM.Write(pst_id_bytes, 0, pst_id_bytes.Length);
            }
            else
            {
                byte[] skip8_2 = new byte[8];
                for (int i = 0; i < skip8_2.Length; i++)
                {
                    skip8_2[i] = 0;
                }
                htimAllMSM.Write(skip8_2, 0, skip8_2.Length);
            }





            // Twenty zeros end the 156-byte base part. The 144 zeros and 8-byte album id that
            // follow fill the extended part, which readHtim reads when a block is longer than 308
            // bytes.
            skip20 = new byte[20];
            for (int i = 0; i < skip20.Length; i++)
            {
                skip20[i] = 0;
            }
            htimAllMSM.Write(skip20, 0, skip20.Length);


            byte[] skip144 = new byte[144];
            for (int i = 0; i < skip144.Length; i++)
            {
                skip144[i] = 0;
            }
            htimAllMSM.Write(skip144, 0, skip144.Length);


            // The album persistent id must be exactly 8 bytes: any other length throws, and null
            // writes zeros.
            if (track.AlbumPersistentid != null)
            {
                byte[] asKey = track.AlbumPersistentid;
                if (asKey.Length == 8)
                {
                    htimAllMSM.Write(asKey, 0, asKey.Length);
                }
                else
                {
                    throw new Exception("Length of albumpersistentid is not 8!");
                }
            }
            else
            {
                byte[] unkFlag = new byte[8];
                for (int i = 0; i < unkFlag.Length; i++)
                {
                    unkFlag[i] = 0;
                }
                htimAllMSM.Write(unkFlag, 0, unkFlag.Length);
            }


            // Zero padding brings the header to exactly length bytes. Since 156 + 144 + 8 = 308
            // bytes are already written, a 660-byte header gets 352 zeros. A length under 308
            // makes the array size negative and throws.
            byte[] loc_bytes = new byte[length - 156 - 152];

            for (int i = 0; i < loc_bytes.Length; i++)
            {
                loc_bytes[i] = 0;
            }

            htimAllMSM.Write(loc_bytes, 0, loc_bytes.Length);


            // The header goes before its hohm records because drain attaches the hohm blocks after
            // an htim to that track.
            ms.Write(htimAllMSM.ToArray(), 0, (int)htimAllMSM.Length);

            ms.Write(hohmMSlst.ToArray(), 0, (int)hohmMSlst.Length);
        }


        /// <summary>
        /// Builds one hohm record into a fresh stream and adds its byte length to the running total
        /// that WriteHtim stores in the htim header.
        /// </summary>
        private MemoryStream WriteHohmField(Track track, int hohmType, ref long totallen)
        {
            MemoryStream hohmMSM = new MemoryStream();
            WriteHOHM(ref hohmMSM, track, hohmType);

            totallen = totallen + hohmMSM.Length;
            return hohmMSM;
        }

        /// <summary>
        /// Write Hohm block from thes source with the specified type  根据传入的数据进行相应内容的hohm组织
        /// </summary>
        /// <param name="source"></param>
        /// <param name="hohmType"></param>
        private void WriteHOHM(ref MemoryStream hohm, Object source, int hohmType)
        {
            // Every record starts with the tag, a header-size field fixed at 24, the full record
            // length and the type. The type decides what source is cast to and which member is
            // written, so passing the wrong kind of object throws InvalidCastException. Most cases
            // write a null string as an empty one.
            char[] header = "hohm".ToCharArray();

            byte[] htStr = new byte[4];
            for (int i = 0; i < header.Length; i++)
            {
                htStr[i] = (byte)header[i];
            }

            byte[] length = Util.GetBytes((int)24, 4);

            int recordLength = 0;
            byte[] flag = Util.GetBytes(hohmType, 4);
            switch (hohmType)
            {
                // Type 1 has no writer and always throws.
                case 1:
                    throw new IOException("Looks complicated...");
                case 2:
                    {
                        String track_name = ((Track)source).Name != null ? ((Track)source).Name : "";

                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, track_name);


                    }
                    break;
                case 3:
                    {
                        String album = ((Track)source).Album != null ? ((Track)source).Album.ToString() : "";

                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, album);


                    }
                    break;
                case 4:
                    {
                        String artist = ((Track)source).Artist != null ? ((Track)source).Artist.ToString() : "";

                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, artist);


                    }
                    break;
                case 5:
                    {
                        String genre = ((Track)source).Genre != null ? ((Track)source).Genre.ToString() : "";

                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, genre);




                    }
                    break;
                case 6:
                    {
                        string kind = ((Track)source).Kind != null ? ((Track)source).Kind.ToString() : "";

                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, kind);


                    }
                    break;
                case 11:
                    {
                        string localUrl = ((Track)source).Localurl != null ? ((Track)source).Localurl.ToString() : "";

                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, localUrl);


                    }
                    break;
                case 13:
                    {
                        string location = ((Track)source).Location != null ? ((Track)source).Location.ToString() : "";

                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, location);


                    }
                    break;
                case 19:
                    {
                        string urlDesc = ((Track)source).Url != null ? ((Track)source).Url.ToString() : "";

                        // Type 19 has its own layout instead of the generic payload. After the 16
                        // header bytes come a 4-byte 1, four zeros and the UTF-16BE text, so the
                        // record is text + 24 bytes; "a" gives 26. drain's case 19 reads it back
                        // through guessEncoding.
                        byte[] encodedDesc = Encoding.GetEncoding("utf-16be").GetBytes(urlDesc);
                        recordLength = encodedDesc.Length + 24;
                        byte[] lengthByte = Util.GetBytes(recordLength, 4);

                        byte[] trackStrLen = Util.GetBytes(1, 4);
                        byte[] skipByte = new byte[4];
                        for (int i = 0; i < skipByte.Length; i++)
                        {
                            skipByte[i] = 0;
                        }

                        hohm.Write(htStr, 0, htStr.Length);
                        hohm.Write(length, 0, length.Length);
                        hohm.Write(lengthByte, 0, lengthByte.Length);
                        hohm.Write(flag, 0, flag.Length);
                        hohm.Write(trackStrLen, 0, trackStrLen.Length);
                        hohm.Write(skipByte, 0, skipByte.Length);

                        hohm.Write(encodedDesc, 0, encodedDesc.Length);


                    }
                    break;
                case 37:
                    {
                        string podcasturl = ((Track)source).Podcasturl != null ? ((Track)source).Podcasturl.ToString() : "";

                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, podcasturl);


                    }
                    break;
                case 100:
                    {
                        string name = ((Playlist)source).Name != null ? ((Playlist)source).Name : "";
                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, name);
                    }
                    break;
                case 305:
                    {
                        String url = ((Podcast)source).Podcasturl;
                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, url);

                    }
                    break;
                case 400:
                    {
                        // Type 400 takes the string itself as source.
                        string destript = (string)source;
                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, destript);


                    }
                    break;
                // podcast 类型
                case 300:
                    {

                        String podcasttitle = ((Podcast)source).Podcasttitle != null ? ((Podcast)source).Podcasttitle.ToString() : "";

                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, podcasttitle);


                    }
                    break;
                case 301:
                    {
                        string artwotkArtist = ((Artwork)source).Artist != null ? ((Artwork)source).Artist.ToString() : "";

                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, artwotkArtist);


                    }
                    break;
                case 306:
                    {
                        string apptitle = ((Artwork)source).Apptitle != null ? ((Artwork)source).Apptitle.ToString() : "";
                        GetHOHMData(ref hohm, htStr, length, recordLength, flag, apptitle);


                    }
                    break;
                case 23:

                    string ituneskeywords = ((Track)source).Ituneskeywords != null ? ((Track)source).Ituneskeywords.ToString() : "";

                    GetHOHMData(ref hohm, htStr, length, recordLength, flag, ituneskeywords);
                    break;
                case 18:
                    string itunessubtitle = ((Track)source).Itunessubtitle != null ? ((Track)source).Itunessubtitle.ToString() : "";

                    GetHOHMData(ref hohm, htStr, length, recordLength, flag, itunessubtitle);

                    break;
                case 22:

                    string summary = ((Track)source).Summary != null ? ((Track)source).Summary.ToString() : "";
                    GetHOHMData(ref hohm, htStr, length, recordLength, flag, summary);
                    break;
                case 101:

                    // Smart criteria (101) and smart info (102) are written raw after eight zeros,
                    // with record length data + 24, matching the way drain reads them back. A null
                    // array writes nothing.
                    if (((Playlist)source).Smartcriteria != null)
                    {
                        byte[] smart_flag = new byte[8];
                        for (int i = 0; i < smart_flag.Length; i++)
                        {
                            smart_flag[i] = 0;
                        }

                        byte[] smartCriteria = ((Playlist)source).Smartcriteria;
                        recordLength = smartCriteria.Length + 24;
                        byte[] recordLengthByte = Util.GetBytes(recordLength, 4);

                        hohm.Write(htStr, 0, htStr.Length);
                        hohm.Write(length, 0, length.Length);
                        hohm.Write(recordLengthByte, 0, recordLengthByte.Length);
                        hohm.Write(flag, 0, flag.Length);
                        hohm.Write(smart_flag, 0, smart_flag.Length);
                        hohm.Write(smartCriteria, 0, smartCriteria.Length);


                    }
                    break;
                case 102:
                    {

                        if (((Playlist)source).Smartinfo != null)
                        {

                            byte[] smart_info_flag = new byte[8];
                            for (int i = 0; i < smart_info_flag.Length; i++)
                            {
                                smart_info_flag[i] = 0;
                            }
                            byte[] smartInfo = ((Playlist)source).Smartinfo;
                            recordLength = smartInfo.Length + 24;
                            byte[] recordLength2 = Util.GetBytes(recordLength, 4);

                            hohm.Write(htStr, 0, htStr.Length);
                            hohm.Write(length, 0, length.Length);
                            hohm.Write(recordLength2, 0, recordLength2.Length);
                            hohm.Write(flag, 0, flag.Length);
                            hohm.Write(smart_info_flag, 0, smart_info_flag.Length);
                            hohm.Write(smartInfo, 0, smartInfo.Length);

                        }


                    }
                    break;
                // Unlisted types write nothing, so the caller's stream stays empty.
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes a generic string record: the four header fields, then the WriteGenericHohm
        /// payload, with a record length of payload + 16. Example: "Rock" gives 8 text bytes, a
        /// 32-byte payload and a 48-byte record.
        /// </summary>
        private void GetHOHMData(ref MemoryStream hohm, byte[] hohmbyte, byte[] lengthbyte, int recLength, byte[] ht, string name)
        {
            byte[] itemOther = WriteGenericHohm(name);

            recLength = itemOther.Length + 16;

            byte[] recordLength = Util.GetBytes(recLength, 4);
            hohm.Write(hohmbyte, 0, hohmbyte.Length);
            hohm.Write(lengthbyte, 0, lengthbyte.Length);
            hohm.Write(recordLength, 0, recordLength.Length);
            hohm.Write(ht, 0, ht.Length);
            hohm.Write(itemOther, 0, itemOther.Length);
        }


        /// <summary>
        /// Builds the generic hohm payload: a 12-byte prefix ending in 1, the string length (4),
        /// 8 zero bytes and the UTF-16BE encoded string.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public byte[] WriteGenericHohm(String str)
        {
            // The last four prefix bytes sit where readGenericHohm reads its encoding flag, and
            // the length field sits where it reads the string's byte length.
            byte[] genericHohm;
            // This local array shadows the static BLANK_ID field.
            byte[] BLANK_ID = new byte[12];
            for (int i = 0; i < BLANK_ID.Length; i++)
            {
                BLANK_ID[i] = 0;

            }

            BLANK_ID[11] = 1;
            // A null str makes GetBytes throw.
            byte[] itemstr = Encoding.GetEncoding("utf-16be").GetBytes(str);
            byte[] strLen = Util.GetBytes(itemstr.Length, 4);

            byte[] unkFlag = new byte[8];
            for (int i = 0; i < unkFlag.Length; i++)
            {
                unkFlag[i] = 0;
            }

            genericHohm = new byte[BLANK_ID.Length + strLen.Length + 8 + itemstr.Length];

            Array.Copy(BLANK_ID, 0, genericHohm, 0, BLANK_ID.Length);

            Array.Copy(strLen, 0, genericHohm, BLANK_ID.Length, strLen.Length);

            Array.Copy(unkFlag, 0, genericHohm, BLANK_ID.Length + strLen.Length, unkFlag.Length);

            Array.Copy(itemstr, 0, genericHohm, BLANK_ID.Length + strLen.Length + unkFlag.Length, itemstr.Length);

            return genericHohm;

        }

        ///<summary>
        /// Writes a 76-byte hptm playlist item block: header id, length twice,
        /// 12 zero bytes, the track id and zero padding.
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="trackid"></param>
        private void WriteHptm(ref MemoryStream ms, int trackid)
        {
            char[] hptmStrs = "hptm".ToCharArray();

            byte[] hptmStrsBytes = new byte[4];

            for (int i = 0; i < hptmStrs.Length; i++)
            {
                hptmStrsBytes[i] = (byte)hptmStrs[i];
            }

            ms.Write(hptmStrsBytes, 0, hptmStrsBytes.Length);

            // The block length is written twice. The track id lands at offset 24, where readHptm
            // reads it after skipping 16 bytes past the tag and length.
            byte[] len = Util.GetBytes(76, 4);

            ms.Write(len, 0, len.Length);
            ms.Write(len, 0, len.Length);

            byte[] unk1 = new byte[12];

            for (int i = 0; i < unk1.Length; i++)
            { 
                     unk1[i]=0; 
            }
          
           
            ms.Write(unk1, 0, unk1.Length);
           
            byte[] trackidtBytes = Util.GetBytes(trackid, 4);
            ms.Write(trackidtBytes, 0, trackidtBytes.Length);

            // Padding is computed from ms.Length, so ms must be empty on entry; WriteData passes a
            // fresh stream for each item. Here 76 - 28 = 48 zeros are added.
            unk1 = new byte[76 - (int)ms.Length];

            for (int i = 0; i < unk1.Length; i++)
            {
                unk1[i] = 0;
            }


            ms.Write(unk1, 0, unk1.Length);
        }
        /// <summary>
        /// Parses a database file from disk into lib, clearing playlists, podcasts, tracks, artwork
        /// and diagnostics first. Any exception while reading is traced, sets IsItlDamage and
        /// returns null instead of propagating. file.Length is read before the try, so a missing
        /// file throws to the caller. The file is opened read-only but shares write access with
        /// other handles.
        /// </summary>
        public Library parse(FileInfo file)
        {
            this.file = file;
            long fileLength = file.Length;
            BinaryReader reader = null;

            if (playlists != null && playlists.Count > 0)
            {
                playlists.Clear();
            }

            if (podcasts != null && podcasts.Count > 0)
            {
                podcasts.Clear();
            }
            if (tracks != null && tracks.Count > 0)
            {
                tracks.Clear();
            }
            diagnostics.Clear();
            resourcesWithArtwork.Clear();

            try
            {
                reader = new BinaryReader(file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                lib = parse(reader, fileLength);
                IsItlDamage = false;
            }
            catch (IOException e)
            {
                IsItlDamage = true;
                Trace.TraceError(e.Message);
                lib = null;
            }
            catch (Exception e)
            {
                IsItlDamage = true;
                Trace.TraceError(e.Message);
                lib = null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return lib;
        }



        /// <summary>
        /// Hdfm.read reads the outer header and supplies the body bytes in fileData. drain walks
        /// that body from offset 0 and returns any trailing text, which is kept in the static path.
        /// Tracks without a location are dropped before Library is built.
        /// </summary>
        public Library parse(BinaryReader reader, long fileLength)
        {

            Hdfm hdr = Hdfm.read(reader, fileLength);
            // drain's offsets, and so every diagnostics Origin, are positions within hdr.fileData,
            // not within the file on disk.
            BinaryReader hdfReader = new BinaryReader(new MemoryStream(hdr.fileData));
            path = drain(hdfReader, hdr.fileData.Length, hdr);

            List<Track> locatedTracks = tracks;
            if (tracks.Count > 0)
            {
                locatedTracks = tracks.FindAll(delegate(Track t)
                {
                    return !string.IsNullOrEmpty(t.Location);
                });
            }

            lib = new Library(hdr, path, playlists, podcasts, locatedTracks, resourcesWithArtwork);
            return lib;
        }

        /// <summary>
        /// Reads blocks until a length of zero or less, or an hdsm block of type 4, ends the loop.
        /// Each block starts with a 4-byte id and a 4-byte length, decoded with the header's
        /// byte-order flag. localRead counts what one iteration consumed and is subtracted from
        /// totalRead, and whatever is left at the end is returned as text. A block that opens an
        /// entity is followed by hohm blocks that fill it through the current fields.
        /// </summary>
        public string drain(BinaryReader reader, int totalLength, Hdfm hdr)
        {
            
            int totalRead=totalLength;
            bool needsNewElement = true;
            while (needsNewElement)
            {
                // The range is recorded before the id is read, so Origin is the block's start
                // offset, which WriteData later uses to cut the body.
                var range = new calriVio.Core.iTunes.Diagnostics.InputRange(reader.BaseStream.Position);
               
                this.diagnostics.Add(range);
                int localRead=0;
                string headerId = Util.toString(Util.ToInt32(reader.ReadBytes(4), 0, hdr.isMustReverse));
                localRead+=4;
                int length = Util.ToInt32(reader.ReadBytes(4), 0, hdr.isMustReverse);
                // A zero or negative length ends the walk at once, and those eight bytes are not
                // deducted from totalRead.
                if(length<=0)
                {
					needsNewElement=false;
					break;
                }
                localRead+=4;

            

                range.Length = length;
                range.Type = headerId;
                int nextObj = 0;
                // For hohm, the length field is only the header size; the third int, nextObj, is
                // the whole record length. Each case reads its payload and sets localRead to
                // nextObj so that the full record counts as consumed.
                if (headerId.Equals("hohm"))
                {
                    nextObj = Util.ToInt32(reader.ReadBytes(4), 0, hdr.isMustReverse);
                    localRead+=4;
                    int Type = Util.ToInt32(reader.ReadBytes(4), 0, hdr.isMustReverse);
                    localRead+=4;

                    range.More = Type;
                    // The type selects which entity field is filled, and string types are read
                    // through readGenericHohm. Cases that check currentTrack throw when no htim or
                    // haim came before. Cases 23, 18 and 22 have no such check and throw a
                    // NullReferenceException instead. Either way, parse(FileInfo) catches the
                    // exception and marks the file damaged.
                    switch (Type)
                    {
                        case 1:
                            Trace.TraceInformation("Looks complicated...");
                            throw new IOException("Looks complicated...");

                        case 2:
                            String track_name = readGenericHohm(reader, hdr.isMustReverse);

                            if (currentTrack == null)
                            {
                                Trace.TraceInformation("Track name with no track defined");
                                throw new Exception("Track name with no track defined");
                            }
                            currentTrack.Name = track_name;
                            localRead = nextObj;
                            break;

                        case 3:
                            String album = readGenericHohm(reader, hdr.isMustReverse);

                            if (currentTrack == null)
                            {
                                Trace.TraceInformation("Album name with no track defined");
                                throw new Exception("Album name with no track defined");
                            }
                            currentTrack.Album = album;
                            localRead = nextObj;
                            break;
                        case 4:
                            String artist = readGenericHohm(reader, hdr.isMustReverse);
                            if (currentTrack == null)
                            {
                                throw new Exception("Artist with no track defined");
                            }
                            currentTrack.Artist = artist;
                            localRead = nextObj;
                            break;
                        case 5:
                            String genre = readGenericHohm(reader, hdr.isMustReverse);
                            if (currentTrack == null)
                            {
                                throw new Exception("Genre with no track defined");
                            }
                            currentTrack.Genre = genre;
                            localRead = nextObj;
                            break;
                        case 6:
                            String kind = readGenericHohm(reader, hdr.isMustReverse);
                            if (currentTrack == null)
                            {
                                throw new Exception("Kind with no track defined");
                            }
                            currentTrack.Kind = kind;
                            localRead = nextObj;
                            break;

                        case 11:
                            String localUrl = readGenericHohm(reader, hdr.isMustReverse);
                            if (currentTrack == null)
                            {
                                throw new Exception("Podcast URL with no track defined");
                            }
                            currentTrack.Localurl = localUrl;
                            localRead = nextObj;
                            break;

                        case 13:
                            string location = readGenericHohm(reader, hdr.isMustReverse);
                            if (currentTrack == null)
                            {
                                throw new Exception("Location with no track defined");
                            }
                            currentTrack.Location = location;
                            localRead = nextObj;
                            break;
                        case 19:
                            // Type 19 has no generic payload. After a 4-byte value and four zero
                            // bytes, the remaining nextObj - 24 bytes are text whose encoding
                            // guessEncoding picks.
                            int unk19 = Util.ToInt32(reader.ReadBytes(4), 0, hdr.isMustReverse);
                            expectZeroBytes(reader, 4);
                            localRead += 8;

                            byte[] urlBytes = new byte[boundedCount(reader, nextObj - localRead)];
                            urlBytes = reader.ReadBytes(urlBytes.Length);
                            string url = this.ToString(urlBytes);
                            if (currentTrack == null)
                            {
                                throw new Exception("URL with no track defined");
                            }
                            currentTrack.Url = url;
                            localRead = nextObj;
                            break;
                        case 37:
                            string url2 = readGenericHohm(reader, hdr.isMustReverse);
                            if (currentTrack == null)
                            {
                                throw new Exception("Podcast URL with no track defined");
                            }
                            currentTrack.Podcasturl = url2;
                            localRead = nextObj;
                            break;
                        case 100:
                            string title = readGenericHohm(reader, hdr.isMustReverse);
                            if (currentPlaylist != null)
                            {
                                if (!string.IsNullOrEmpty(currentPlaylist.Name))
                                {
                                    throw new Exception("Playlist name defined twice");
                                }
                                currentPlaylist.Name = title;
                            }
                            else
                            {
                                throw new Exception("Playlist title without defined playlist");
                            }
                            // The playlist title becomes this hohm range's Key. A second title for
                            // the same playlist throws.
                            range.Key = title;
                            localRead = nextObj;
                            break;
                        // Types 305, 400 and 300 cast currentTrack to Podcast, so they must follow
                        // a haim block; after an htim the cast throws.
                        case 305:
                            string url3 = readGenericHohm(reader, hdr.isMustReverse);
                            ((Podcast)currentTrack).Podcasturl = url3; // maybe stored against the resource???
                            localRead = nextObj;
                            break;
                        case 400:
                            string author = readGenericHohm(reader, hdr.isMustReverse);
                            ((Podcast)currentTrack).addPodcastAuthor(author);
                            localRead = nextObj;
                            break;
                        case 300:
                            string podcasttitle = readGenericHohm(reader, hdr.isMustReverse);
                            // The podcast title is stored both on the current artwork and on the
                            // current podcast.
                            currentArtwork.Title = podcasttitle;
                            ((Podcast)currentTrack).Podcasttitle = podcasttitle;
                            localRead = nextObj;
                            range.Details = podcasttitle;
                            break;
                        case 301:
                            string artworkArtist = readGenericHohm(reader, hdr.isMustReverse);
                            currentArtwork.Artist = artworkArtist;
                            localRead = nextObj;
                            range.Details = artworkArtist;
                            break;
                        case 302://not yet found out
                            range.Details = readGenericHohm(reader, hdr.isMustReverse);
                            localRead = nextObj;
                            break;
                        case 306:
                            string apptitle = readGenericHohm(reader, hdr.isMustReverse);
                            currentArtwork.Apptitle = apptitle;
                            localRead = nextObj;
                            range.Details = apptitle;
                            break;
                        case 23:
                            string TSKW= readGenericHohm(reader, hdr.isMustReverse);
                            currentTrack.Ituneskeywords = TSKW;
                            localRead = nextObj;
                            break;
                        case 18:
                            string SBTL = readGenericHohm(reader, hdr.isMustReverse);
                            currentTrack.Itunessubtitle = SBTL;
                            localRead = nextObj;
                            break;
                        case 21://MHOD data, flag 21:not yet found out
                            // Types 21 and 36 are skipped byte by byte, and HexDumpBytes throws if
                            // the stream ends first.
                            HexDumpBytes(reader, nextObj - localRead);
                            localRead = nextObj;
                            break;
                         case 22:
                            string summary = readGenericHohm(reader, hdr.isMustReverse);
                            currentTrack.Summary = summary;
                            localRead = nextObj;
                            break;
                        case 36:// not yet found out
                            HexDumpBytes(reader, nextObj - localRead);
                            localRead = nextObj;
                            break;

                        case 43:
                       
                            readGenericHohm(reader, hdr.isMustReverse);
                            localRead = nextObj;
                            break;

                        case 48:
                        case 50:
                            // Types 48 and 50 hold eight zero bytes and then raw text, which is
                            // decoded with the default code page and not kept.
                            expectZeroBytes(reader, 8);
                            localRead += 8;
                            byte[] itemOthbytes = new byte[boundedCount(reader, nextObj - localRead)];
                            itemOthbytes = reader.ReadBytes(itemOthbytes.Length);
                            string itemOtherStr = Encoding.Default.GetString(itemOthbytes);
                            localRead = nextObj;
                            break;
                        case 8:// Genius (display) data
                        case 9:
                        case 12:// Description or comment
                        case 14://playlist category
                        case 20:// Artist/Title/Something dashed - podcast related
                        case 27:
                        case 30:// Cast/Crew bits for film - podcast related
                        case 31:
                        case 32:
                        case 33:
                        case 34:
                        case 45:// Episode title - podcast related
                        case 46://Show - podcast related
                        case 47:// Keywords - podcast related
                        case 200:// MHOD 200-300 are thumbnail image stuff - podcast related
                        case 201:
                        case 401: // manually reordered podcast category
                        case 504:// genius related
                        case 505:
                        case 506:
                            // These known types are read as generic strings and only noted in the
                            // range's More field, marked " [ignored]".
                            String other1 = readGenericHohm(reader, hdr.isMustReverse);
                            localRead = nextObj;
                            range.More = Type + " [ignored]" + other1;
                            break;
                        case 101:
                            // Smart criteria and smart info are stored raw: after the 16 header
                            // bytes and eight zeros, nextObj - 24 bytes remain. A second block of
                            // the same kind for one playlist throws. With no current playlist, the
                            // bytes are dropped.
                            expectZeroBytes(reader, 8);
                            byte[] criteiaBytes = new byte[boundedCount(reader, nextObj - localRead - 8)];
                            criteiaBytes = reader.ReadBytes(criteiaBytes.Length);
                            if (currentPlaylist != null && currentPlaylist.Smartcriteria != null)
                            {
                                throw new Exception("Unexpected duplicate smart criteria");
                            }
                            if (currentPlaylist != null)
                            {
                                currentPlaylist.Smartcriteria = criteiaBytes;
                            }
                            localRead = nextObj;
                            break;
                        case 102:
                            expectZeroBytes(reader, 8);
                            byte[] infoBytes = new byte[boundedCount(reader, nextObj - localRead - 8)];
                            infoBytes = reader.ReadBytes(infoBytes.Length);
                            if (currentPlaylist != null && currentPlaylist.Smartinfo != null)
                            {
                                throw new Exception("Unexpected duplicate smart info");
                            }
                            if (currentPlaylist != null)
                            {
                                currentPlaylist.Smartinfo = infoBytes;
                            }
                            localRead = nextObj;
                            break;
                        case 103://HOHM_PLAYLIST_ITEMS:
                            // HohmPodcast parses the playlist item data. Any failure, including
                            // having no current playlist, is traced and swallowed so the walk
                            // continues.
                            byte[] bts = new byte[boundedCount(reader, nextObj - localRead)];
                            bts = reader.ReadBytes(bts.Length);
                            try
                            {

                                MemoryStream m = new MemoryStream(bts);
                                currentPlaylist.Hohmpodcast = HohmPodcast.parse(new BinaryReader(m), bts.Length, hdr.isMustReverse);
                            
                            }
                            catch (Exception ex)
                            {
                                Trace.TraceInformation(ex.Message);

                            }
                            localRead = nextObj;
                            break;
                        case 104: // smart playlist conditions and options
                        case 105:
                        case 106:
                        case 107:
                        case 500: // genius related
                        case 503: // genius related
                            // These types are skipped by seeking past the rest of the record.
                            reader.BaseStream.Seek(nextObj - localRead, SeekOrigin.Current);
                            localRead = nextObj;
                            range.More = Type + " [skipped]";
                            break;
                        case 24:
                        case 25:
                        case 26:
                        case 28:
                        case 29:
                        case 35:
                        case 304:
                                // These types are read as generic strings and discarded.
                                readGenericHohm(reader, hdr.isMustReverse);
                                localRead = nextObj;
                            break;
                        default:
                            // Unlisted types: the rest of the record is read and dropped, capped
                            // at the stream end.
                            byte[] itemOthbytes2 = new byte[boundedCount(reader, nextObj - localRead)];
                            reader.ReadBytes(itemOthbytes2.Length); 
                            break;
                    }

                }
                else if (headerId.Equals("hdsm"))
                {
                    // readHdsm returns true for type 4, which ends the walk after this iteration.
                    // For type 19, skipLength makes localRead equal the size in the block's third
                    // int; a length of 96 with that int at 2000 counts 2000.
                    int skipLength = 0;
                    needsNewElement = !readHdsm(reader, length, hdr.isMustReverse, ref skipLength);
                    localRead = length + skipLength;
                }
                else if (headerId.Equals("hpim"))
                {
                    // readHpim opens a new current playlist, and its Distinguishedkind becomes the
                    // range Key that WriteData searches for.
                    readHpim(reader, length, hdr.isMustReverse);
                    range.Key = currentPlaylist.Distinguishedkind.ToString();
                    localRead = length;
                }
                else if (headerId.Equals("hptm"))
                {
                    readHptm(reader, length, hdr.isMustReverse);
                    localRead = length;
                }
                else if (headerId.Equals("htim"))
                {
                    // readHtim consumes exactly the header length and always returns 0. The
                    // track's hohm records follow as separate blocks.
                    int skipMoreData = readHtim(reader, length, hdr.isMustReverse);
                    localRead = length;
                    localRead += skipMoreData;
                }
                else if (headerId.Equals("haim"))
                {
                    // readHaim receives the length left after the 8 bytes already read, and
                    // requires it to be 80.
                    range.Details = readHaim(reader, length - localRead);
                    localRead = length;
                }
                else if (headerId.Equals("hdfm"))
                {
                    Hdfm.readInline(reader, length, localRead, hdr.isMustReverse);
                    localRead = length;
                }
                else if (headerId.Equals("hsts") || headerId.Equals("hghm") || headerId.Equals("halm") || headerId.Equals("hilm") || headerId.Equals("htlm") || headerId.Equals("hplm") || headerId.Equals("hiim") || headerId.Equals("hslm") || headerId.Equals("hqlm") || headerId.Equals("hqim") || headerId.Equals("hpsm"))
                {
                    // For list and container headers, the remaining header bytes are skipped;
                    // their children follow as ordinary blocks in the same loop.
                    byte[] unknownBytes = new byte[boundedCount(reader, length - localRead)];
                    reader.Read(unknownBytes, 0, unknownBytes.Length);
                    localRead = length;
                }
                else
                {
                    // An unrecognised id consumes only its 8 id and length bytes, so the next
                    // iteration starts right after them.
                    Util.isIdentifier(headerId);
                }

                totalRead -= localRead;
            }

            // Bytes the walk did not account for are returned as ISO-8859-1 text. With totalLength
            // 1000 and 900 consumed, the last 100 bytes are read, or fewer if the stream is
            // shorter.
            if (totalRead > 0)
            {
                byte[] b = new byte[boundedCount(reader, totalRead)];
                b = reader.ReadBytes(b.Length);
                return Encoding.GetEncoding("iso-8859-1").GetString(b);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Reads the block's third and fourth ints, the fourth being a type. Type 19 is skipped by
        /// the size in the third int rather than by length: the reader ends at offset unk1, and
        /// skipLength is unk1 - length. Other types are skipped to the end of length. Returns
        /// whether the type is 4, the marker at which drain stops.
        /// </summary>
        private bool readHdsm(BinaryReader reader, int length, bool isMustReverse, ref int skipLength)
        {
            int unk1 = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            int type = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            if (type == 19)
            {
                reader.BaseStream.Seek(unk1 - 16, SeekOrigin.Current);
                skipLength = unk1 - length;
            }
            else
            {
                reader.BaseStream.Seek(length - 16, SeekOrigin.Current);
            }

            return type == 4;
        }

        /// <summary>
        /// Parses a playlist header. Three ints at offsets 8, 12 and 16 are read but not used here;
        /// the ints at 8 and 16 are the ones WriteData raises. The bytes from offset 20 are loaded,
        /// so an index into them is the block offset minus 20. The block needs at least 571 bytes
        /// or reading index 550 throws. The new Playlist takes its id from index 420, Master from
        /// index 2, and its kind from index 549, or from 550 when that is 0. It becomes
        /// currentPlaylist.
        /// </summary>
        private void readHpim(BinaryReader reader, int length, bool isMustReverse)
        {
            int unk16 = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            int unk20 = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            int unk24 = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            byte[] hpimOtematicsBytes = new byte[boundedCount(reader, length - 20)];
            hpimOtematicsBytes = reader.ReadBytes(hpimOtematicsBytes.Length);

            byte Master = hpimOtematicsBytes[2];//Always 0 for a regular, 1 for the Master.
            byte[] Distinguishedkind = new byte[1];
            byte[] Distinguishedkind2 = new byte[1];

            Distinguishedkind[0] = hpimOtematicsBytes[549];
            Distinguishedkind2[0] = hpimOtematicsBytes[550];
            byte[] Totaltracks = new byte[4];// not used at the moment
            for (int i = 0; i < Totaltracks.Length; i++)
            {
                Totaltracks[i] = hpimOtematicsBytes[546 + i];
            }

            byte[] Ppid = new byte[8];
            Array.Copy(hpimOtematicsBytes, 420, Ppid, 0, Ppid.Length);
            currentPlaylist = new Playlist();
            currentPlaylist.Ppid = Ppid;
            currentPlaylist.Playlistpersistentid = Util.ByteToHexString(Ppid);
            currentPlaylist.Distinguishedkind = Util.GetInt32(Distinguishedkind);
            if (Master == 1)
            {
                currentPlaylist.Master = true;
            }
            if (currentPlaylist.Distinguishedkind == 0)
            {
                currentPlaylist.Distinguishedkind = Util.GetInt32(Distinguishedkind2);
            }
            playlists.Add(currentPlaylist);

        }


        /// <summary>
        /// Reads one playlist item: it skips 16 bytes to offset 24, reads the item id, then seeks
        /// past the remaining length - 28 bytes. An id of 0, including one from a failed read, is
        /// not added. An item with no current playlist is only traced.
        /// </summary>
        private void readHptm(BinaryReader reader, int length, bool isMustReverse)
        {
            byte[] skipBytes = new byte[16];
            skipBytes = reader.ReadBytes(skipBytes.Length);
            int itemid = 0;
            try
            {
                itemid = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            }

            catch (Exception)
            {
                itemid = 0;

            }


            if (currentPlaylist == null)
            {
                Trace.TraceInformation("Playlist item outside playlist content");

            }
            else if (itemid != 0)
            {
                currentPlaylist.AddItem(itemid);
            }
			reader.BaseStream.Seek(length - 28, SeekOrigin.Current);
        }

        /// <summary>
        /// May be a regular track or a podcast
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="length"></param>
        private int readHtim(BinaryReader reader, int length, bool isMustReverse)
        {
            //		bytes:4 - 8
            Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            // Offsets from the block start, counting the 8 bytes drain read: track id 16, date
            // modified 32, size 36, total time 40, year 54, two shorts at 58 and 60, play count
            // 76, last play date 100, rating 108, date added 120 and persistent id 128. The reader
            // is left at 156.
            Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            //		bytes:4 - 12
            int trackid = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);

            //		bytes:12 - 16
            Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            reader.BaseStream.Seek(8, SeekOrigin.Current);
            Track temp_track = new Track();
            temp_track.Trackid = trackid;

            //	bytes:28-32
            int datemodified = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            temp_track.Datemodified = datemodified.ToString();
            //		bytes:32 - 36
            int size = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            temp_track.Size = size;
            int totaltime = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            temp_track.Totaltime = totaltime;
            reader.BaseStream.Seek(10, SeekOrigin.Current);
            int year = Util.ToShort(reader.ReadBytes(2), 0, isMustReverse);
            temp_track.Year = (short)year;
            reader.BaseStream.Seek(2, SeekOrigin.Current);
            temp_track.Bitrate = Util.ToShort(reader.ReadBytes(2), 0, isMustReverse);
            temp_track.Samplerate = Util.ToShort(reader.ReadBytes(2), 0, isMustReverse);
            Util.ToShort(reader.ReadBytes(2), 0, isMustReverse);
            reader.BaseStream.Seek(12, SeekOrigin.Current);
            int playcount = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            temp_track.Playcount = playcount;
            reader.BaseStream.Seek(16, SeekOrigin.Current);//SKIP 16 bytes
            int playcount2 = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            int lastplaydate = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            temp_track.Lastplaydate = lastplaydate;
            reader.BaseStream.Seek(4, SeekOrigin.Current);

            int rating = reader.ReadByte();
            temp_track.Rating = rating;
            reader.BaseStream.Seek(11, SeekOrigin.Current);
            int dateadded = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            temp_track.Dateadded = dateadded.ToString();
            reader.BaseStream.Seek(4, SeekOrigin.Current);
            byte[] persistid = readPersistentId(reader);
            temp_track.Persistentid = Encoding.Default.GetString(persistid);
            reader.BaseStream.Seek(20, SeekOrigin.Current);

            // Blocks longer than 308 bytes carry an extended part. It holds 144 bytes, in which
            // index 77 gives IsVideo and indices 108 to 111 give the media type, followed by an
            // 8-byte album id. The final seek then skips whatever remains up to length; a 660-byte
            // block skips 352 bytes.
            long totalMore = length - 156;
            if (totalMore > 152)
            {
                byte[] moreHtim = reader.ReadBytes(144);
                temp_track.IsVideo = Convert.ToBoolean(moreHtim[77]);
                byte[] temByts = new byte[4];
                Array.Copy(moreHtim, 108, temByts, 0, temByts.Length);
                temp_track._mediaTypeInt = Util.ToInt32(temByts, 0, isMustReverse);
                byte[] albumPersist = readPersistentId(reader);
                totalMore -= 152;
                temp_track.AlbumPersistentid = albumPersist;
            }

            reader.BaseStream.Seek((int)totalMore, SeekOrigin.Current);

            // The track becomes current so that the hohm blocks after it fill its strings.
            // Returning 0 adds nothing to drain's localRead.
            tracks.Add(temp_track);
            currentTrack = temp_track;
            return 0;
        }

        /// <summary>
        /// Artwork or artwork title? Indicates a new artwork than follows in following boxes
        /// </summary>
        private string readHaim(BinaryReader reader, int length)
        {
            // length is the block length minus the 8 bytes drain read, so a haim block is 88
            // bytes.
            if (length != 80)
            {
                Trace.TraceInformation("Unexpected HAIM length. Expected 80, was " + length);
                throw new IOException("Unexpected HAIM length. Expected 80, was " + length);
            }

            // Each haim block opens both a Podcast, which becomes currentTrack, and an Artwork,
            // which becomes currentArtwork. The hohm 300, 301, 305, 306 and 400 blocks that follow
            // fill them.
            Podcast podcast = new Podcast();
            podcasts.Add(podcast);
            currentTrack = podcast;

            // The 8-byte id sits at block offset 32. After it, 8 bytes are skipped and the last 40
            // bytes must be zero, which brings the read to 88. The id's string form is returned
            // for the range's Details.
            reader.BaseStream.Seek(24, SeekOrigin.Current);
            byte[] pid = readPersistentId(reader);
            reader.BaseStream.Seek(8, SeekOrigin.Current);

            expectZeroBytes(reader, 40);
            Artwork thisArtwork;
            if (pid != null)
            {
                thisArtwork = new Artwork(pid);
                resourcesWithArtwork.Add(thisArtwork);
                currentArtwork = thisArtwork;
                return Util.pidToString(pid);
            }
            else
            {
                thisArtwork = new Artwork();
                resourcesWithArtwork.Add(thisArtwork);
                currentArtwork = thisArtwork;
                return null; // doesn't map against any
            }
        }

        private byte[] readPersistentId(BinaryReader reader)
        {
            // ReadBytes returns fewer than eight bytes when the stream ends early.
            byte[] pid = new byte[8];
            pid = reader.ReadBytes(pid.Length);
            if (!Object.Equals(pid, BLANK_ID))
            {
                return pid;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Skips the given number of bytes.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="count"></param>
        public static void HexDumpBytes(BinaryReader reader, int count)
        {
            // Reads one byte at a time, so it throws EndOfStreamException if fewer than count
            // bytes remain. A count of zero or less reads nothing.
            for (int i = 0; i < count; i++)
            {
                reader.ReadByte();
            }


        }

        private string ToString(byte[] data)
        {
            // Decodes with whichever encoding guessEncoding picks.
            return Encoding.GetEncoding(guessEncoding(data)).GetString(data);
        }

        public static string guessEncoding(byte[] data)
        {
            // Data of even length, at least two bytes long and starting with a zero byte, is taken
            // as UTF-16BE; anything else is ISO-8859-1. So 00 41 00 42 decodes as "AB" through
            // UTF-16BE, and 41 42 as "AB" through ISO-8859-1.
            if (data.Length > 1 && data.Length % 2 == 0 && data[0] == 0)
            {
                return "utf-16be";
            }
            else
            {
                return "iso-8859-1";
            }
        }

        public static String readGenericHohm(BinaryReader reader, bool isMustReverse)
        {
            // Reads a generic payload after its 16 header bytes: 8 skipped bytes, an encoding
            // flag, the string's byte length, 8 bytes that must be zero, then the string. This is
            // the layout WriteGenericHohm produces. The string read is capped at the stream end,
            // and the flag picks the decoder in ToString.
            byte[] skip8 = new byte[8];
            skip8 = reader.ReadBytes(8);
      
            int encodingFlag = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);

            int stringLength = Util.ToInt32(reader.ReadBytes(4), 0, isMustReverse);
            expectZeroBytes(reader, 8, " in HOHM block");

            byte[] stringBytes = new byte[boundedCount(reader, stringLength)];

            stringBytes = reader.ReadBytes(stringBytes.Length);

            return ToString(stringBytes, encodingFlag, isMustReverse);



        }

        private static int boundedCount(BinaryReader reader, long count)
        {
            // Negative counts throw, and larger ones are cut to what the stream still holds: a
            // count of 100 with 40 bytes left gives 40. This keeps buffers within the data when a
            // length field is too large.
            if (count < 0)
            {
                throw new IOException("Invalid block length " + count);
            }
            long remaining = Math.Max(reader.BaseStream.Length - reader.BaseStream.Position, 0);
            return (int)Math.Min(count, remaining);
        }

        public static void expectZeroBytes(BinaryReader reader, int count)
        {
            expectZeroBytes(reader, count, "");
        }

        public static void expectZeroBytes(BinaryReader reader, int count, String where)
        {
            // Reads count bytes and throws on the first non-zero one, reporting its hex value and
            // index. If the stream ends early, only the bytes actually read are checked.
            byte[] bytes = new byte[count];
            bytes = reader.ReadBytes(bytes.Length);
            for (int i = 0; i < bytes.Length; i++)
            {
                byte c = bytes[i];
                if (c != 0)
                {

                    Trace.TraceInformation("Expected " + count + " zero bytes" + where + ". Was: 0x" + BitConverter.ToString(new byte[] { c }).Replace("-", string.Empty) + " at offset " + i);
                    throw new Exception("Expected " + count + " zero bytes" + where + ". Was: 0x" + BitConverter.ToString(new byte[] { c }).Replace("-", string.Empty) + " at offset " + i);

                }
            }
        }

        public static string ToString(byte[] data, int encodingFlag, bool isMustReverse)
        {

            // Flag 0 is ASCII; 1 is UTF-16, big-endian when the header says bytes must be reversed
            // and little-endian otherwise; 2 is UTF-8; 3 is Windows-1252. Any other flag throws,
            // with the text decoded as ISO-8859-1 in the message.
            switch (encodingFlag)
            {
                case 0: return Encoding.GetEncoding("us-ascii").GetString(data);

                case 1:
                    if (isMustReverse)
                        {
                            return Encoding.GetEncoding("utf-16be").GetString(data);
                        }
                        else
                        {
                            return Encoding.GetEncoding("unicode").GetString(data);
                            
                        }
                case 2: return  Encoding.GetEncoding("utf-8").GetString(data);
                case 3: return Encoding.GetEncoding("windows-1252").GetString(data);
                default:

                    char[] fr = Encoding.GetEncoding("iso-8859-1").GetChars(data);
                    Trace.TraceInformation("Unknown encoding type " + encodingFlag + " for string: " + new string(fr));
                    throw new Exception("Unknown encoding type " + encodingFlag + " for string: " + new string(fr));

            }


        }

    }
}
