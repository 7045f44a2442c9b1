/*
 * Adds a list of tracks to one device playlist as a background procedure. InitProcedure opens a
 * sync session and marks an empty list or a zero playlist id with threadBreak, so the worker
 * starts but does nothing. DoProcedure looks up the playlist by id and adds each track that it
 * finds. Ending the sync is left to Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;

namespace calriVio.Core.iPhoneData.Transfer.MediaOperate
{
    public class AddTrackToList : AbstractProcedure
    {
        private List<Track> TrackList;
        private Int64 PlaylistID;

        protected override bool InitProcedure()
        {
            if (pod != null)
            {
                pod.StartSync();
            }
            else
            {
                // With no device the procedure reports a completion message and returns false, so
                // no worker starts.
                OnProcedureCompeleteEvent("MSG_COM_Detect_Data");
                return false;
            }
            if (TrackList == null || 0 == TrackList.Count() || PlaylistID == 0)
            {
                threadBreak = true;
            }
            return true;
        }

        protected override void DoProcedure()
        {

            if (!threadBreak)
            {
                int ListCount = TrackList.Count;
                OnProcedureMessageEvent("MSG_wait", null);
                Playlist l = pod.Playlists.GetPlaylistById(PlaylistID);
                System.Diagnostics.Trace.TraceInformation(String.Format("Ready to add {0} tracks to playlist, playlist's id is {1}",ListCount,PlaylistID));
                // A missing playlist is only traced, and this procedure raises no error or
                // completion event for it.
                if (l != null)
                {
      
                    foreach (Track track in TrackList)
                    {
                        OnProcedureMessageEvent("MSG_AddPlayList", new object[] { track.Title });
                        // The check comes after the message, so the title of the track where the
                        // loop stops has already been shown.
                        if (threadBreak)
                        {
                            return;
                        }
                        // Each track is looked up again by DBId in the device's own track list, so
                        // the playlist receives the device's object. Ids not found there are
                        // skipped without any report.
                        Track directTrack = pod.Tracks.FindByDBId(track.DBId);
                        if (directTrack != null)
                        {
                            l.AddTrack(directTrack);
                        }
                    }
                    
                }
                else
                {                                       
                    System.Diagnostics.Trace.TraceError(string.Format("Playlist is not exist,the id is {0}", PlaylistID.ToString()));
                }
            }
        }

        protected override void CancelProcedure()
        {
        }
    }
}
