/*
 * Converts a media-library track list into universal music records, one per track, through the
 * IConvert contract shared by every source. The music conversion checks at run time that the input
 * is a List<Track> and maps each track's tags, location and size field by field. Input of any
 * other type gives an empty list rather than null, so callers can always iterate the result.
 */
using calriVio.Core.iTunes.Entity;
using calriVio.Utilities.CorrectString;
using PhoneTrans.Transmission.DataConversion.DataToUniversal.Interface;
using Shared.BasicData;
using System;
using System.Collections.Generic;
using System.IO;

namespace PhoneTrans.Transmission.DataConversion.DataToUniversal
{
    public class iTunesConvert : IConvert
    {
        /// <summary>
        /// T is resolved by the pattern match below, so a List of any element type other than Track
        /// falls through and the method returns the empty list created first.
        /// </summary>
        public List<UniversalMusic> ConvertMusic<T>(T data)
        {
            List<UniversalMusic> lstTUMusic = new List<UniversalMusic>();
            if (data is List<Track> list)
            {
                list.ForEach((p) =>
                {
                    // Path and FileName both come from the track's location, while DisplayName
                    // keeps the library name and Title is that name passed through
                    // CorrectStringTool.TryGetFileNameWithoutExtension. Extension comes from
                    // Path.GetExtension and keeps its leading dot, e.g. a location ending in
                    // song.m4a gives FileName song.m4a and Extension .m4a. IsVideo drives both
                    // isVedio and FileType, so a video track is VIDEO in both places and anything
                    // else is MUSIC.
                    UniversalMusic music = new UniversalMusic
                    {
                        Duration = (int)p.Totaltime,
                        Artist = p.Artist,
                        Album = p.Album,
                        Genre = p.Genre,
                        Year = (int)p.Year,
                        SampleRate = p.Samplerate,
                        BitRate = p.Bitrate,
                        Path = p.Location,
                        Size = (long)p.Size,
                        DisplayName = p.Name,
                        Title = CorrectStringTool.TryGetFileNameWithoutExtension(p.Name),
                        Extension = System.IO.Path.GetExtension(p.Location),
                        FileName = System.IO.Path.GetFileName(p.Location),
                        isVedio = p.IsVideo,
                        FileType = p.IsVideo ? Shared.BasicData.Enums.UniversalFileType.VIDEO : Shared.BasicData.Enums.UniversalFileType.MUSIC
                    };
                    // Records are added in the same order as the input tracks.
                    lstTUMusic.Add(music);
                });
            }
            return lstTUMusic;
        }

        public List<UniversalBookmark> ConvertBookmark<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalCalendar> ConvertCalendar<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalCallHistory> ConvertCallHistory<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalContact> ConvertContact<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversaliBook> ConvertiBook<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalMessage> ConvertMessage<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalNoteGroup> ConvertNote<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalPhotoAlbum> ConvertPhotoAlbum<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalCalendar> ConvertReminder<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalSafariHistory> ConvertSafariHistory<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalVoiceMail> ConvertVoiceMail<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalVoiceMemo> ConvertVoiceMemo<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalPhoto> ConvertPhoto<T>(T data)
        {
            throw new NotImplementedException();
        }
    }
}
