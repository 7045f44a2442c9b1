/*
 * Turns file paths picked on the computer into universal music records or into a single universal
 * photo album. Both conversions accept only a List<object> with at least one item and return null
 * otherwise, so callers must check the result for null before using it. Each path is read from
 * disk through FileInfo to get its size, so every path must name an existing file when the
 * conversion runs.
 */
using PhoneTrans.Transmission.DataConversion.DataToUniversal.Interface;
using System;
using System.Collections.Generic;
using Shared.BasicData;
using System.IO;
using calriVio.Utilities.CorrectString;

namespace PhoneTrans.Transmission.DataConversion.DataToUniversal
{
    internal class PCConvert : IConvert
    {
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

        public List<UniversalMusic> ConvertMusic<T>(T data)
        {
            List<UniversalMusic> musics = null;
            // Generic lists are invariant, so a List<string> is not a List<object> and fails this
            // test; the caller must pass the paths in a List<object>. An empty list also returns
            // null.
            if (data is List<object> && (data as List<object>).Count > 0)
            {
                musics = new List<UniversalMusic>();
                foreach (object item in data as List<object>)
                {
                    // Items that are not strings are skipped, so a non-empty list holding no
                    // strings yields an empty, non-null list.
                    if (item is string)
                    {
                        FileInfo fi = new FileInfo((string)item);
                        // FileInfo.Length throws FileNotFoundException for a missing path, and
                        // nothing here handles it, so one missing file ends the whole conversion.
                        // FileInfo.Extension keeps the leading dot, e.g. C:\Music\a.mp3 gives
                        // Extension .mp3, FileName a.mp3 and a Title from CorrectStringTool
                        // applied to a.mp3.
                        UniversalMusic music = new UniversalMusic
                        {
                            Path = (string)item,
                            Extension = fi.Extension,
                            Size = fi.Length,
                            FileName = Path.GetFileName((string)item),
                            Title = CorrectStringTool.TryGetFileNameWithoutExtension(fi.Name),
                        };
                        musics.Add(music);
                    }
                }
            }
            return musics; 
        }

        public List<UniversalNoteGroup> ConvertNote<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalPhoto> ConvertPhoto<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalPhotoAlbum> ConvertPhotoAlbum<T>(T data)
        {
            List<UniversalPhotoAlbum> photoAlbum = null;
            if (data is List<object> && (data as List<object>).Count > 0)
            {
                photoAlbum = new List<UniversalPhotoAlbum>();
                // Every picked file goes into this one album, created before the loop, so the
                // result always holds exactly one album, even when no item is usable.
                UniversalPhotoAlbum album = new UniversalPhotoAlbum();
                photoAlbum.Add(album);
                foreach (object item in data as List<object>)
                {
                    // A List<string> item carries the path at index 0 and the extension at index
                    // 1, taken as given rather than derived from the path; an item with fewer than
                    // two entries throws ArgumentOutOfRangeException.
                    if (item is List<string>)
                    {
                        UniversalPhoto photo = new UniversalPhoto
                        {
                            Path = ((List<string>)item)[0],
                            Extension = ((List<string>)item)[1],
                            Size = new FileInfo(((List<string>)item)[0]).Length,
                            FileName = Path.GetFileName(((List<string>)item)[0]),
                        };
                        album.Photos.Add(photo);
                    }
                    else if (item is string)
                    {
                        // A plain string is taken as the path, and its extension is derived with
                        // Path.GetExtension, leading dot included.
                        UniversalPhoto photo = new UniversalPhoto
                        {
                            Path = (string)item,
                            Extension = System.IO.Path.GetExtension((string)item),
                            Size = new FileInfo((string)item).Length,
                            FileName = Path.GetFileName((string)item),
                        };
                        album.Photos.Add(photo);
                    }
                }
            }
            return photoAlbum;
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
    }
}
