/*
 * Keeps an in-memory list of a device's media tracks, filled from the device object's track list
 * plus its purchased tracks, and answers category counts and category queries from it.
 * InitDeviceMediaData appends to the lists, so RefreshData reloads the device data, clears both
 * lists and only then refills them; calling InitDeviceMediaData twice without clearing duplicates
 * every track. Every read of SourceTracks first removes tracks whose file is flagged missing, so
 * counts and queries see only existing files. Artwork loading is serialized by a lock and picks a
 * loader based on the OS version and the purchase flag.
 */
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.CommonEnum;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace PhoneTrans.Query.iOS.Data.Device
{
    class TrackRepository
    {
        /// <summary>
        /// Purchased tracks are also appended here, so this list holds both regular and purchased
        /// tracks.
        /// </summary>
        List<Track> _sourceTracks = new List<Track>();
        public List<Track> SourceTracks
        {
            get
            {
                // The getter changes the list: every access prunes it in place, and a null list
                // set through the setter comes back as null.
                _sourceTracks?.RemoveAll(I => !I.FileIsExist);
                return _sourceTracks;
            }
            set { _sourceTracks = value; }
        }
        /// <summary>
        /// The SourceTracks getter does not prune this list, and it is refilled only when the
        /// device reports purchases.
        /// </summary>
        public List<Track> PurchaseTracks { get; set; } = new List<Track>();

        #region 初始化数据
        /// <summary>
        /// 重新加载数据
        /// </summary>
        /// <param name="ipod"></param>
        /// <returns></returns>
        public void RefreshData(IPod ipod)
        {
            if (ipod == null)
            {
                Trace.TraceError("refresh data failed, device is null.");
                return;
            }

            // The device object must be reloaded before InitDeviceMediaData, which copies from it.
            ipod.RefreshMusic();//加载数据，并标记数据已经加载
            ipod.RefreshArtWork(false);
            // Clearing here keeps the append in InitDeviceMediaData from stacking onto the old
            // data.
            CleanMediaData();
            InitDeviceMediaData(ipod);
        }

        /// <summary>
        /// 加载歌曲和播放列表数据
        /// </summary>
        /// <param name="ipod"></param>
        /// <returns></returns>
        public void InitDeviceMediaData(IPod ipod)
        {
            if (ipod == null)
            {
                Trace.TraceError("device ipod object is null.");
                return;
            }
            if (ipod.Tracks?.BindingList != null)
            {
                // ToList copies the binding list first, then each track is appended; existing
                // entries are kept.
                ipod.Tracks.BindingList.ToList().ForEach(p => _sourceTracks.Add(p));
            }

            //购买的歌曲添加
            if (ipod.Purchase?.PurchasesTracks != null)
            {
                // PurchaseTracks is replaced, but its tracks are appended to the source list
                // rather than substituted.
                PurchaseTracks.Clear();
                ipod.Purchase.PurchasesTracks.ForEach(p => PurchaseTracks.Add(p));
                _sourceTracks.AddRange(PurchaseTracks);
            }
        }
        #endregion end
        #region 统计歌曲数量
        /// <summary>
        /// Returns 0 when the source list is empty or null, even for Music_Purchase, and for nodes
        /// with no branch here, such as VOIP. iTunesU items count as music.
        /// </summary>
        public int GetTrackListCount(Nodes selectType)
        {
            int ret = 0;
            if (SourceTracks != null && SourceTracks.Count > 0)
            {
                if (selectType == Nodes.Music)
                {
                    ret = SourceTracks.Count(t => t.MediaType == MediaType.Music || t.MediaType == MediaType.iTunesU);
                    // The Music count adds the purchased music count on top of the source count.
                    ret += PurchaseTracks.Count(t => t.MediaType == MediaType.Music || t.MediaType == MediaType.iTunesU);
                }
                else if (selectType == Nodes.Music_Purchase)
                {
                    ret = PurchaseTracks.Count(t => t.MediaType == MediaType.Music || t.MediaType == MediaType.iTunesU);
                }
                else if (selectType == Nodes.Music_VIDEO)
                {
                    ret = SourceTracks.Count(t => t.MediaType == MediaType.Music_Video);
                }
                else if (selectType == Nodes.Movie)
                {
                    ret = SourceTracks.Count(t => t.MediaType == MediaType.Movies);
                }
                else if (selectType == Nodes.TV_Shows)
                {
                    ret = SourceTracks.Count(t => t.MediaType == MediaType.TV_Show || t.MediaType == MediaType.TV_Show_Video);
                }
                else if (selectType == Nodes.Podcast)
                {
                    ret = SourceTracks.Count(t => t.MediaType == MediaType.Podcast);
                }
                else if (selectType == Nodes.Voice_Memos)
                {
                    ret = SourceTracks.Count(t => t.MediaType == MediaType.VoiceMemo);
                }
                else if (selectType == Nodes.Audiobook)
                {
                    ret = SourceTracks.Count(t => t.MediaType == MediaType.AudioBook || t.MediaType == MediaType.AudioBook_Video);
                }
                else if (selectType == Nodes.Ringtone)
                {
                    ret = SourceTracks.Count(t => t.MediaType == MediaType.Ringtones);
                }
                else if (selectType == Nodes.Books)
                {
                    ret = SourceTracks.Count(t => (int)t.MediaType == (int)MediaType.iBook || (int)t.MediaType == (int)MediaType.iBookPDF);
                }
                else if (selectType == Nodes.Photos)
                {
                    // Photos cover photo, folder and AlbumSmar items.
                    ret = SourceTracks.Count(t => (int)t.MediaType == (int)MediaType.Photo || (int)t.MediaType == (int)MediaType.Folder || (int)t.MediaType == (int)MediaType.AlbumSmar);
                }
            }
            return ret;
        }
        #endregion end

        #region
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="selectType"></param>
        /// <returns></returns>
        public List<Track> QueryItemTracks(Nodes selectType)
        {
            List<Track> tempTrackList = new List<Track>();
            if (SourceTracks == null)
                return tempTrackList;
            if (selectType == Nodes.Music)
            {
                tempTrackList = SourceTracks.FindAll(t => (t.MediaType == MediaType.Music || t.MediaType == MediaType.iTunesU )&& t.FileIsExist==true);//增加判断歌曲文件是否存在
                // Purchased music is appended after the source music.
                tempTrackList.AddRange(PurchaseTracks.FindAll(t => t.MediaType == MediaType.Music || t.MediaType == MediaType.iTunesU));// 购买列表
            }
            else if (selectType == Nodes.Music_VIDEO)
            {
                tempTrackList = SourceTracks.FindAll(t => t.MediaType == MediaType.Music_Video);
            }
            else if (selectType == Nodes.Movie)
            {
                tempTrackList = SourceTracks.FindAll(t => t.MediaType == MediaType.Movies);
            }
            else if (selectType == Nodes.TV_Shows)
            {
                tempTrackList = SourceTracks.FindAll(t => t.MediaType == MediaType.TV_Show || t.MediaType == MediaType.TV_Show_Video);
            }
            else if (selectType == Nodes.Podcast)
            {
                tempTrackList = SourceTracks.FindAll(t => t.MediaType == MediaType.Podcast);
            }
            else if (selectType == Nodes.Audiobook)
            {
                tempTrackList = SourceTracks.FindAll(t => t.MediaType == MediaType.AudioBook || t.MediaType == MediaType.AudioBook_Video);
            }
            else if (selectType == Nodes.Ringtone)
            {
                tempTrackList = SourceTracks.FindAll(t => t.MediaType == MediaType.Ringtones);
            }
            else if (selectType == Nodes.Voice_Memos)
            {
                tempTrackList = SourceTracks.FindAll(t => t.MediaType == MediaType.VoiceMemo);
            }
            else if (selectType == Nodes.Books)
            {
                tempTrackList = SourceTracks.FindAll(t => ((int)t.MediaType == (int)MediaType.iBook || (int)t.MediaType == (int)MediaType.iBookPDF));
            }
            else if (selectType == Nodes.Photos)
            {
                tempTrackList = SourceTracks.FindAll(t => (int)t.MediaType == (int)MediaType.Photo || (int)t.MediaType == (int)MediaType.Folder || (int)t.MediaType == (int)MediaType.AlbumSmar);
            }
            else if (selectType == Nodes.VOIP)
            {
                tempTrackList = SourceTracks.FindAll(t => (int)t.MediaType == (int)MediaType.VOIPCallRecod);
            }

            return tempTrackList;
        }
        #endregion end
        #region 批量处理
        /// <summary>
        /// Shared by all artwork reads on this repository, so only one track loads artwork at a
        /// time.
        /// </summary>
        private object lockReadTrackArtwork = new object();
        public void ReadTrackArtworkData(IPod ipod, Track track)
        {
            lock (lockReadTrackArtwork)
            {
                if (track == null) return;
                // Book and PDF items get no artwork.
                if (((int)track.MediaType == (int)MediaType.iBook || (int)track.MediaType == (int)MediaType.iBookPDF))
                {
                    return;
                }
                // Devices below iOS 5 use the pod artwork reader; newer devices choose the
                // purchase reader or the album reader by the track's purchase flag.
                if (ipod.IsBelowiOS5)
                {
                    // The pod artwork reader needs the device's ithmb image records, which no part
                    // holds: below iOS 5 a track gets no artwork.
#if MISSING_ITHMB_ARTWORK
                    track.GetPodMediaAlbumArtwork(ArtworkFormat.UI);
#endif
                }
                else
                {
                    if (track.IsPurchaseFile)
                    {
                        track.GetIOSMediaPurchaseArtwork(ipod);
                    }
                    else
                    {
                        track.GetIosMediaAlbumArtwork(ipod, ArtworkFormat.UI);
                    }
                }
            }
        }
        #endregion end

        #region 清空数据
        /// <summary>
        /// 清空媒体数据
        /// </summary>
        public void CleanMediaData()
        {
            // This goes through the SourceTracks getter, which prunes the list before it is
            // cleared.
            SourceTracks.Clear();
            PurchaseTracks.Clear();
            // Forces a garbage collection after the track references are dropped.
            GC.Collect();
        }

        #endregion
    }
}
