/*
 * Copies a media file from the phone to a local path while leaving out the bulk media payload, so
 * the local copy keeps only the parts that carry tags and descriptions. WrapperFileToLocal picks a
 * strategy by extension. MP4-family files are walked box by box with ReadFrameHeader, and every
 * top-level box except mdat is copied through CopyFrameData. Mp3 files keep a leading tag region
 * plus the trailing 128 bytes, with ToUInt decoding the ID3 size. Any other extension produces no
 * output.
 */
using System;
using System.IO;
using calriVio.Core.iPhoneConnector;
using calriVio.Utilities;

namespace calriVio.Core.iPhoneData.Transfer.Util.MediaTag
{
    public class MediaFileWrapper
    {
        /// <summary>
        /// wrapper a media file box structure has data layout as figure below[media file ref to mp3,m4a,m4v,mp4,m4r,m4v...]:
        /// 8|[avvv|mp42|...|free|mdat==media data==]|[xxxx_time_uuidMetadata_MetadataContent=[<ILST-m4a tag>|<x-jpg&png cover>|<eg.m4v|mp4 media description>...]]
        /// 0          |          8        |
        /// |<-Mp4 Container box----------->|<-media description and m4a tag box->|
        /// </summary>
        /// <param name="Iphone"></param>
        /// <param name="srcPath"></param>
        /// <param name="localPath"></param>
        public static void WrapperFileToLocal(IPhone Iphone, string srcPath,
                                              string localPath)
        {
            //judge need to wrapper file by extension
            string ext = srcPath;
            // The extension is whatever follows the last dot, lowercased with the invariant
            // culture; e.g. "/Music/Song.M4A" gives "m4a". With no dot j is 0, and with a trailing
            // dot j equals the length, so extTrans stays empty and the default case writes
            // nothing.
            int j = ext.LastIndexOf(".") + 1;
            string extTrans = "";
            if (j >= 1 && j < ext.Length)
            {
                extTrans = ext.Substring(j, ext.Length - j).ToLower(System.Globalization.CultureInfo.InvariantCulture);
            }
            switch (extTrans)
            {
                case "m4p":
                case "m4v":
                case "m4a":
                case "mp4":
                case "m4b":
                case "m4r":

#region calriVioPlayerConnect
                    using (calriVio.Core.iPhoneConnector.IPhoneFile pFile = new IPhoneFile(Iphone, srcPath, OpenMode.ReadOnly))
                    {

                        // A nonzero open state makes the method return before the local file is
                        // created.
                        if (pFile._openState != 0) return;

                        using (var output = File.OpenWrite(localPath))
                        {
                            ByteVector mdat = (ByteVector)"mdat";
                            BoxHeader bh = new BoxHeader();
                            var intPos = 0L;
                            // Each pass handles one top-level box starting at intPos and then
                            // jumps past it, so a skipped box costs only a header read.
                            while (intPos < pFile.Length)
                            {
                                bh = ReadFrameHeader(pFile, intPos);
                                var remaining = (ulong)(pFile.Length - intPos);
                                // After this check frameSize is never zero and never reaches past
                                // the end of the file, so intPos always advances and the loop ends
                                // at most at pFile.Length.
                                if (bh.frameSize == 0 || bh.frameSize > remaining)
                                {
                                    // a zero size box extends to the end of the file
                                    bh.frameSize = remaining;
                                }
                                // Only the mdat box is left out; every other box is copied whole
                                // from its start, header included.
                                if (bh.frameType != mdat)
                                {
                                    // ReadFrameHeader left the position past the header bytes it
                                    // read, so the stream is rewound to the box start before
                                    // copying.
                                    pFile.Seek(intPos, SeekOrigin.Begin);
                                    //read all frame data by sized frame header value
                                    CopyFrameData(pFile, output, bh.frameSize);
                                }
                                intPos += (long)bh.frameSize;
                            }
                        }
                    }
                    break;
#endregion

                case "mp3":
                    // The last 128 bytes of the file are kept, which is where an ID3v1 tag sits
                    // when one is present; buff_size bytes are copied in addition to the leading
                    // tag.
                    int frame_header_size = 128;
                    int buff_size = 1024 * 16;

                    using (calriVio.Core.iPhoneConnector.IPhoneFile pFile = new IPhoneFile(Iphone, srcPath, OpenMode.ReadOnly))
                    {
                        if (pFile._openState != 0) return;

                        using (var output = File.OpenWrite(localPath))
                        {
                            var dataHeader = new byte[32];
                            pFile.Read(dataHeader, 0, dataHeader.Length);
                            ByteVector headerMP3 = new ByteVector(dataHeader);
                            var mediaHead = (ByteVector)"APETAGEX";
                            var cMedia = (ByteVector)"ID3";
                            uint tagLength = 0;
                            try
                            {
                                // Both checks look only at the first 32 bytes. For an APETAGEX
                                // header, four bytes at offset 12 are taken as the tag length.
                                if (headerMP3.StartsWith(mediaHead))
                                {
                                    tagLength = headerMP3.Mid(12, 4).ToUInt(false);
                                }

                                // For an ID3 header the size is the four bytes at offset 6,
                                // decoded by ToUInt at 7 bits per byte; a match here overrides any
                                // APETAGEX length.
                                if (headerMP3.StartsWith(cMedia))
                                {
                                    var szDataMake = new byte[4];
                                    Array.Copy(dataHeader, 6, szDataMake, 0, 4);
                                    tagLength = ToUInt(szDataMake);
                                }
                            }
                            catch (Exception)
                            {

                            }

                            pFile.Seek(0, SeekOrigin.Begin);
                            // The head copy spans 10 header bytes, the tag and 16 KB more, capped
                            // at the file length. For example, an ID3 tag of 1000 bytes gives 10 +
                            // 1000 + 16384 = 17394 bytes, and with no recognised tag 10 + 16384
                            // bytes are taken.
                            var valuePart = new byte[Math.Min(10L + tagLength + buff_size, (long)pFile.Length)];
                            var sizeRelease = pFile.Read(valuePart, 0, valuePart.Length);
                            output.Write(valuePart, 0, sizeRelease);

                            // The tail bytes are appended directly after the head copy in the
                            // local file.
                            pFile.Seek(-frame_header_size, SeekOrigin.End);
                            var releaseSingle = new byte[frame_header_size];
                            sizeRelease = pFile.Read(releaseSingle, 0, releaseSingle.Length);
                            output.Write(releaseSingle, 0, sizeRelease);
                        }
                    }
                  break; 
                default:
                   break;
            }
        }

        private static void CopyFrameData(calriVio.Core.iPhoneConnector.IPhoneFile Ifile, Stream output, ulong size)
        {
            // The buffer is at most 16 KB and no larger than the box; a zero size gives an empty
            // buffer and no reads.
            var buffer = new byte[(int)Math.Min(size, 1024UL * 16)];
            ulong left = size;
            while (left > 0)
            {
                var read = Ifile.Read(buffer, 0, (int)Math.Min(left, (ulong)buffer.Length));
                // A read that returns nothing ends the copy early, so a truncated device file
                // yields fewer bytes instead of looping.
                if (read <= 0) break;
                output.Write(buffer, 0, read);
                left -= (ulong)read;
            }
        }

        /// <summary>
        /// Reads 32 bytes at position and parses an MP4 box header: four bytes of size followed by
        /// a four-byte type. It leaves the file position past the bytes read, which is why the
        /// caller seeks back before copying.
        /// </summary>
        private static BoxHeader ReadFrameHeader(calriVio.Core.iPhoneConnector.IPhoneFile Ifile, long position)
        {
            BoxHeader result = new BoxHeader();

            // mp4 default reserved
            ByteVector UUID = (ByteVector)"uuid";
            long pos = position;
            Ifile.Seek(pos, System.IO.SeekOrigin.Begin);

            byte[] data = new byte[32];
            Ifile.Read(data, 0, data.Length);
            ByteVector vectorData = new ByteVector(data);
            int i = 0;

            if (vectorData.Count < 8 + i)
                throw new IOException("Not enough data in box header.");

            result.headerSize = 8;
            result.frameSize = (ulong)(vectorData.Mid(i, 4)).ToUInt();
            result.frameType = vectorData.Mid(i + 4, 4);

            // parse extended frame size
            if (result.frameSize == 1)
            {

                if (vectorData.Count < 8 + i)
                    throw new IOException("Not enough data in box header.");

                // A size of 1 marks a 64-bit size, so the header grows to 16 bytes and frameSize
                // is replaced by the 8-byte value taken from vectorData at offset i.
                result.headerSize += 8;
                result.frameSize = vectorData.Mid(i, 8).ToULong();
                i += 8;
            }//if

            // ignore extended uuid frame type
            if (result.frameType == UUID)
            {
                if (vectorData.Count < 16 + i)
                    throw new IOException("Not enough data in box header.");

                // For a uuid box, 16 is added to frameSize and the 16 bytes at offset i are kept
                // as extendedType; other types leave extendedType null.
                result.frameSize += 16;
                result.extendedType = vectorData.Mid(i, 16);
            }
            else
            {
                result.extendedType = null;
            }

            return result;
        }

        /// <summary>
        /// Decodes a size stored with 7 useful bits per byte, most significant byte first, using at
        /// most the first four bytes. Example: bytes 00 00 02 01 give (2 &lt;&lt; 7) | 1 = 257. An
        /// empty array makes size -1, so the loop is skipped and 0 is returned.
        /// </summary>
        public static uint ToUInt(byte[] data)
        {
            uint result = 0;
            var size = data.Length > 4 ? 3 : data.Length - 1;
            for (int i = 0; i <= size; i++)
            {
                // The & 127 drops each byte's top bit before it is shifted into place, by 21, 14,
                // 7 and 0 bits for four bytes.
                result |= ((uint)data[i] & 127) << ((size - i) * 7);
            }
            return result;
        }
    }
}
