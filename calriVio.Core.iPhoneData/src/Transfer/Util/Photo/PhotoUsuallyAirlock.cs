/*
 * Turns a photo into a device photo file that carries its own thumbnails. The source photo is
 * first copied to a path on the phone, then read back, decoded, cut square and scaled into up to
 * five fixed sizes. The encoded thumbnails, an offset index and a fixed 124-byte trailer are then
 * appended to that same file. Callers must set the photo with UpdateSyncPhotoItem or
 * UpdateSyncPhotoPath before CreateSyncImage, which needs the id and source path they store. The
 * shared _isToDevice flag, set by a constructor or by UpdateSyncPhotoPath, decides whether the
 * file goes to the connected phone or to a second target device.
 */
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData.IPodDevice;
using calriVio.Core.iPhoneData.IPodDevice.Bookmarks;
using calriVio.Core.iPhoneData.IPodDevice.FileSystems;
using calriVio.Core.iPhoneData.Parsers.iTunesCDB.Sync;
using calriVio.Core.iPhoneData.Transfer.MediaTrans;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

using System.Windows;
using System.Windows.Media.Imaging;

using System.Windows.Media;

namespace calriVio.Core.iPhoneData.Transfer.Util.Photo
{
    /// <summary>
    /// 常规的照片快照生成器
    /// </summary>
    public class PhotoUsuallyAirlock : AbstractPhotoThmb
    {
        /// <summary>
        /// Length of the copied photo before anything is appended. It is where the first thumbnail
        /// starts and the base for every offset written into the index.
        /// </summary>
        private int sourceoffset = 0;
        /// <summary>
        /// Photo bytes read back from the device. Once filled, ReadOriginalImageData reuses them on
        /// later calls instead of reading the file again, until an Update method sets the next
        /// photo.
        /// </summary>
        private byte[] imgByte = null;

        /// <summary>
        /// Id from GetAirLockImageId that is written into the trailer. While it is zero,
        /// CreateSyncImage stops before touching the device.
        /// </summary>
        int _airlockImgId = 0;

        private string _sourceImgPath = "";
        /// <summary>
        /// Only UpdateSyncPhotoItem sets this. ReadSourceImageByte reads its IsLocalPath to choose
        /// between a PC-to-device copy and a device-to-device copy; while it is unset, as after
        /// UpdateSyncPhotoPath, the source counts as a path on the device.
        /// </summary>
        private PhotoModel _photoItem = null;
        /// <summary>
        /// Receives copy progress in FileCopyProgress. It is only set by the AirSync constructors,
        /// so an object built with a PhotoAirSync forwards no copy progress.
        /// </summary>
        private AirSync _photoSync = null;
        private PhotoAirSync _photoAirSync = null;

        public PhotoUsuallyAirlock(IPod ipod, AirSync airSync)
            : base(ipod)
        {
            _photoSync = airSync;
        }
        public PhotoUsuallyAirlock(IPod ipod, PhotoAirSync airSync)
            : base(ipod)
        {
            _photoAirSync = airSync;
        }

        /// <summary>
        /// 用于Sync 生成快照
        /// </summary>
        /// <param name="ipod"></param>
        /// <param name="targetIpod"></param>
        public PhotoUsuallyAirlock(IPod ipod, IPod targetIpod, AirSync airSync)
            : base(ipod, targetIpod)
        {
            _photoSync = airSync;

            // Makes CreateSyncImage check for, delete and write the file through the target phone
            // rather than the source phone.
            _isToDevice = true;
        }

        /// <summary>
        /// Takes the source path from the model and keeps the model itself, because
        /// ReadSourceImageByte later asks it whether the path is on the PC.
        /// </summary>
        public override void UpdateSyncPhotoItem(PhotoModel photoItem, string AssetID)
        {
            _airlockImgId = GetAirLockImageId(AssetID);
            this._photoItem = photoItem;
            this._sourceImgPath = photoItem.PhotoPath;
            imgByte = null;
        }
        /// <summary>
        /// Also switches to to-device mode with the target set to this same device, so the
        /// to-device branches of CreateSyncImage and ReadSourceImageByte work through this device's
        /// own phone object.
        /// </summary>
        public override void UpdateSyncPhotoPath(string photoSource, string AssetID)
        {
            _airlockImgId = GetAirLockImageId(AssetID);
            _sourceImgPath = photoSource;
            imgByte = null;

            _isToDevice = true;
            _targetIPod = _ipod;
            _targetIPhone = _ipod.iPhoneObject;
        }

        /// <summary>
        /// Builds the complete photo file at targetPath in a fixed order: validate state, delete
        /// any old file, copy the source photo, decode it and build the thumbnails, then append the
        /// thumbnails, index and trailer. Every failure is traced and returns false, but a file
        /// written by an earlier step is left on the device.
        /// </summary>
        public override bool CreateSyncImage(string targetPath)
        {
            // To-device mode needs both the source phone and the target phone; otherwise only the
            // source phone is used.
            if (_isToDevice)
            {
                if (_iphone == null)
                {
                    Trace.TraceInformation("Error:PhotoUsuallyAirlock[WriterImage] - iphone IsNull!");
                    return false;
                }

                if (_targetIPhone == null)
                {
                    Trace.TraceInformation("Error:PhotoUsuallyAirlock[WriterImage] - target iphone IsNull!");
                    return false;
                }
            }
            else
            {
                if (_iphone == null)
                {
                    Trace.TraceInformation("Error:PhotoUsuallyAirlock[WriterImage] - iphone IsNull!");
                    return false;
                }
            }


            // A zero id would leave the trailer without a usable key, so the method refuses to go
            // on.
            if (_airlockImgId == 0)
            {
                Trace.TraceInformation("Error:PhotoUsuallyAirlock[WriterImage] - AirlockImgId IsNull!");
                return false;
            }
            if (string.IsNullOrEmpty(_sourceImgPath))
            {
                Trace.TraceInformation("Error:PhotoUsuallyAirlock[WriterImage] - SourceImgPath IsNull!");
                return false;
            }
            targetPath = FilterImagePath(targetPath);
            // An existing file is deleted first so that the copy starts from an empty path and
            // sourceoffset measures only the new photo.
            if (_isToDevice)
            {
                if (_targetIPhone.ItemExists(targetPath))
                {
                    Trace.TraceInformation("Target device exists item: " + targetPath);
                    _targetIPhone.DeleteFile(targetPath);
                }

            }
            else
            {
                if (_iphone.ItemExists(targetPath))
                {
                    Trace.TraceInformation("Target device exists item: " + targetPath);
                    _iphone.DeleteFile(targetPath);
                }
            }

            // Copy errors are only traced here and nothing is returned. A failed copy shows up
            // later, when the file cannot be read back or opened.
            ReadSourceImageByte(targetPath);

            // Blocks start empty rather than null. When isFullCreate is false or a thumbDict flag
            // is off, the block stays empty. Its write then adds no bytes, but its index entry is
            // still written, with length zero.
            byte[] data1036_4032 = new byte[0];
            byte[] data1031_4032 = new byte[0];
            byte[] data3141 = new byte[0];
            byte[] data4040 = new byte[0];
            byte[] data1036_32 = new byte[0];

            if (isFullCreate)
            {
                // The image is decoded from the file just copied to the device, not from the
                // original source path.
                Image oldImage = ReadOriginalImageData(targetPath);
                if (oldImage == null)
                {
                    Trace.TraceInformation("Get image original failed: " + targetPath);
                    return false;
                }
                // One square copy, scaled to fit 200x200, feeds the 3141, 4031, 4032 and 32 sizes.
                // Only 4040 is built from the full decoded image.
                Image compressedImage = GetOriginalCutScalingThumb(oldImage, 200, 200);
                if (compressedImage == null)
                {
                    Trace.TraceInformation("Get image compress failed: " + targetPath);
                    oldImage.Dispose();
                    return false;
                }

                try
                {
                if (thumbDict[3141])
                {
                    data3141 = Createithmb_3141_Image(compressedImage);
                    if (data3141 == null || data3141.Length == 0)
                    {
                        Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '3141' failure!");
                        return false;
                    }
                }

                if (thumbDict[4040])
                {
                    data4040 = Createithmb_4040_Image(oldImage);
                    if (data4040 == null || data4040.Length == 0)
                    {
                        Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '4040' failure!");
                        return false;
                    }
                }

                if (thumbDict[4031])
                {
                    data1031_4032 = Createithmb_4031_Image(compressedImage);
                    if (data1031_4032 == null || data1031_4032.Length == 0)
                    {
                        Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '4031' failure!");
                        return false;
                    }

                }

                if (thumbDict[4032])
                {
                    data1036_4032 = Createithmb_4032_Image(compressedImage);

                    if (data1036_4032 == null || data1036_4032.Length == 0)
                    {
                        Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '4032' failure!");
                        return false;
                    }
                }

                if (thumbDict[32])
                {
                    data1036_32 = Createithmb_32_Image(compressedImage);
                    if (data1036_32 == null || data1036_32.Length == 0)
                    {
                        Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '32X32' failure!");
                        return false;
                    }
                }

                }
                finally
                {
                // compressedImage can be the very same object as oldImage when the original
                // already fits 200x200, so both references are dropped only after every size is
                // built, or after a size fails.
                compressedImage.Dispose();
                compressedImage = null;

                oldImage.Dispose();
                oldImage = null;
                }
            }

            IPhoneFile file = null;
            if (_isToDevice)
            {
                file = new IPhoneFile(_targetIPhone, targetPath, OpenMode.OpenRead);
            }
            else
            {
                file = new IPhoneFile(_iphone, targetPath, OpenMode.OpenRead);
            }
            // A nonzero open state means the device file could not be opened; nothing has been
            // appended yet at this point.
            if (file._openState != 0)
            {
                Trace.TraceInformation(string.Format("File open failed: open state-{0},faile path:{1} ",file._openState,targetPath));
                return false;
            }

            try
            {
            // Seeking to the end makes every write below an append after the photo bytes.
            sourceoffset = (int)file.Length;
            file.Position = file.Length;

            // Blocks must be written in the same order as the index entries below, because each
            // entry's offset is a running sum of the block lengths in this order. Only the first
            // two blocks report write progress.
            if (data3141 != null)
            {
                file.Write(data3141, 0, data3141.Length);
                OnWritePhotoProgressEvent(data3141.Length);
            }
            if (data4040 != null)
            {
                file.Write(data4040, 0, data4040.Length);
                OnWritePhotoProgressEvent(data4040.Length);
            }
            if (data1031_4032 != null)
            {
                file.Write(data1031_4032, 0, data1031_4032.Length);
            }

            if (data1036_4032 != null)
            {
                file.Write(data1036_4032, 0, data1036_4032.Length);
            }

            if (data1036_32 != null)
            {
                file.Write(data1036_32, 0, data1036_32.Length);
            }

            // The trailer begins here. Each field is a 4-byte value built by ReverseByte, and the
            // constants are written as they stand.
            byte[] displaywidth = ReverseByte(4035, 4);
            file.Write(displaywidth, 0, displaywidth.Length);

            byte[] unknowbyte = new byte[4];   //00 00 00 00
            file.Write(unknowbyte, 0, unknowbyte.Length);

            // The photo length is written twice, here and again after the next field.
            byte[] sourcetype = ReverseByte(sourceoffset, 4);
            file.Write(sourcetype, 0, sourcetype.Length);

            byte[] thumbdictoffsetbyte = ReverseByte(3041, 4);
            file.Write(thumbdictoffsetbyte, 0, thumbdictoffsetbyte.Length);
            file.Write(sourcetype, 0, sourcetype.Length);

            int index = 0;

            if (data3141 != null)
            {
                byte[] data3141length = ReverseByte(data3141.Length, 4);
                file.Write(data3141length, 0, data3141length.Length);

                byte[] data3141type = ReverseByte(3141, 4);
                file.Write(data3141type, 0, data3141type.Length);

                // The stored offset is where this block ends, not where it starts. With a
                // 100000-byte photo and a 2000-byte 3141 block, it is 102000.
                index = sourceoffset + data3141.Length;
                byte[] data3141offset = ReverseByte(index, 4);
                file.Write(data3141offset, 0, data3141offset.Length);

            }

            int data3133index = 0;

            if (data4040 != null)
            {
                byte[] data4040length = ReverseByte(data4040.Length, 4);
                file.Write(data4040length, 0, data4040length.Length);

                byte[] data4040type = ReverseByte(4040, 4);
                file.Write(data4040type, 0, data4040type.Length);

                // This chains on the previous end. With a 6000-byte 4040 block after the example
                // above, the offset is 108000; the next two entries add 7000 and 4000 to give
                // 115000 and 119000.
                data3133index = index + data4040.Length;
                byte[] data4040offset = ReverseByte(data3133index, 4);
                file.Write(data4040offset, 0, data4040offset.Length);

            }

            int data1029index = 0;

            if (data1031_4032 != null)
            {
                byte[] data1031_4032length = ReverseByte(data1031_4032.Length, 4);
                file.Write(data1031_4032length, 0, data1031_4032length.Length);

                byte[] data1031_4032type = ReverseByte(4031, 4);
                file.Write(data1031_4032type, 0, data1031_4032type.Length);

                data1029index = data3133index + data1031_4032.Length;
                byte[] data1031_4032offset = ReverseByte(data1029index, 4);
                file.Write(data1031_4032offset, 0, data1031_4032offset.Length);

            }
            int data1036index = 0;
            if (data1036_4032 != null)
            {
                byte[] data1036_4032length = ReverseByte(data1036_4032.Length, 4);
                file.Write(data1036_4032length, 0, data1036_4032length.Length);

                byte[] data1036_4032type = ReverseByte(4032, 4);
                file.Write(data1036_4032type, 0, data1036_4032type.Length);

                // The 32x32 block gets no index entry of its own, though its length still counts
                // in dataend and totallength.
                data1036index = data1029index + data1036_4032.Length;
                byte[] data1036_4032offset = ReverseByte(data1036index, 4);
                file.Write(data1036_4032offset, 0, data1036_4032offset.Length);
            }

            // Fixed header values for the thumbnail table, written with 4-byte zero padding after
            // the tag and after the unit.
            int thumbtag = 2048;
            byte[] thumbtagpadding = new byte[4];   //00 00 00 00
            int thumbunit = 32;
            byte[] thumbunitpadding = new byte[4];   //00 00 00 00
            int thumbkind = 6;
            int thumbheadlength = 12;

            byte[] thumbtagbyte = ReverseByte(thumbtag, 4);
            file.Write(thumbtagbyte, 0, thumbtagbyte.Length);
            file.Write(thumbtagpadding, 0, thumbtagpadding.Length);

            byte[] thumbunitbyte = ReverseByte(thumbunit, 4);
            file.Write(thumbunitbyte, 0, thumbunitbyte.Length);
            file.Write(thumbunitpadding, 0, thumbunitpadding.Length);

            byte[] thumbkindbyte = ReverseByte(thumbkind, 4);
            file.Write(thumbkindbyte, 0, thumbkindbyte.Length);

            byte[] thumbheadlengthbyte = ReverseByte(thumbheadlength, 4);
            file.Write(thumbheadlengthbyte, 0, thumbheadlengthbyte.Length);

            int len3141 = data3141 != null ? data3141.Length : 0;
            int len4040 = data4040 != null ? data4040.Length : 0;
            int len1031_4032 = data1031_4032 != null ? data1031_4032.Length : 0;
            int len1036_4032 = data1036_4032 != null ? data1036_4032.Length : 0;
            int len1036_32 = data1036_32 != null ? data1036_32.Length : 0;
            // The trailer is 124 bytes: 20 bytes of leading fields, four 12-byte index entries, 24
            // bytes of table header, then 32 bytes from dataend through the closing tag.
            // totallength is therefore the final file size. With a 100000-byte photo and 19500
            // bytes of thumbnails, totallength is 119624 and dataend is 119500.
            int totallength = sourceoffset + len3141 + len4040 + len1031_4032 + len1036_4032 + len1036_32 + 124;
            int dataend = totallength - 124;
            byte[] dataendbyte = ReverseByte(dataend, 4);
            file.Write(dataendbyte, 0, dataendbyte.Length);

            // The airlock image id set by an Update method is stored after twelve zero bytes.
            int keyformat = _airlockImgId;
            byte[] uselessbyte = new byte[8]; //00 00 00 00 00 00 00 00
            file.Write(uselessbyte, 0, uselessbyte.Length);
            byte[] usebyte = new byte[4];
            file.Write(usebyte, 0, usebyte.Length);

            byte[] mhifkeywidthbyte = ReverseByte(keyformat, 4);
            file.Write(mhifkeywidthbyte, 0, mhifkeywidthbyte.Length);

            byte[] mhifkeylengthbyte = ReverseByte(totallength, 4);
            file.Write(mhifkeylengthbyte, 0, mhifkeylengthbyte.Length);

            int unknowindex = 2;  //00 00 00 02
            byte[] unknowindexbyte = ReverseByte(unknowindex, 4);
            file.Write(unknowindexbyte, 0, unknowindexbyte.Length);

            // The four ASCII letters close the file. Closing the file commits the whole append.
            byte[] thState = System.Text.Encoding.Default.GetBytes("imth");

            file.Write(thState, 0, thState.Length);
            file.Close();

            data1036_4032 = null;
            data1036_32 = null;
            data1031_4032 = null;
            data4040 = null;
            data3141 = null;

            displaywidth = null;
            unknowbyte = null;
            sourcetype = null;
            thumbdictoffsetbyte = null;

            thumbtagpadding = null;
            thumbunitpadding = null;
            thumbtagbyte = null;
            thumbunitbyte = null;
            thumbkindbyte = null;
            thumbheadlengthbyte = null;
            dataendbyte = null;
            uselessbyte = null;
            usebyte = null;
            mhifkeywidthbyte = null;
            mhifkeylengthbyte = null;
            unknowindexbyte = null;

            thState = null;

            file = null;
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the photo at targetPath as a System.Drawing image, or null when it cannot be
        /// read or decoded.
        /// </summary>
        private Image ReadOriginalImageData(string targetPath)
        {
            Image oldImage;
            // The read goes through the phone the photo was copied to: the target in to-device
            // mode, otherwise the source phone.
            if (imgByte == null)
            {
                try
                {
                    IPhoneFile file = new IPhoneFile(_isToDevice ? _targetIPhone : _iphone, targetPath, OpenMode.OpenRead);
                    try
                    {
                        imgByte = new byte[(int)file.Length];
                        file.Read(imgByte, 0, (int)file.Length);
                    }
                    finally
                    {
                        file.Close();
                    }
                }
                catch (Exception e)
                {
                    imgByte = null;
                    Trace.TraceInformation("Read device image error! Exception:" + e.Message);
                }
            }

            if (imgByte == null)
            {
                return null;
            }

            oldImage = null;

            try
            {
                // The preferred path is a WPF decode at 300 pixels wide, cut to a centred square
                // and re-encoded as JPEG. If that yields no stream, the full bytes are decoded
                // directly.
                MemoryStream memStream = GetThumbnailDataFromStream(imgByte);

                if (memStream != null)
                {
                    using (Image decodedImage = System.Drawing.Image.FromStream(memStream))
                    {
                        oldImage = new Bitmap(decodedImage);
                    }
                    memStream.Close();
                    memStream.Dispose();
                }
                else
                {
                    using (MemoryStream ms = new MemoryStream(imgByte))
                    using (Image decodedImage = System.Drawing.Image.FromStream(ms))
                    {
                        oldImage = new Bitmap(decodedImage);
                    }
                }
            }
            catch (Exception ex)
            {
                oldImage = null;
                Trace.TraceInformation("Convet Byte To Image Is Failed. 3141 - UsuallyAirlock, Exception:" + ex.Message);
            }

            return oldImage;
        }

        /// <summary>
        /// Despite its name, this only copies the source photo to targetPath on the device and
        /// reads nothing back. Any exception is traced and swallowed, so the caller always
        /// continues.
        /// </summary>
        private void ReadSourceImageByte(string targetPath)
        {

            try
            {

                if (_isToDevice)
                {
                    if (_iphone == null)
                    {
                        return;
                    }
                    // A source on another device must exist on the source phone before a
                    // device-to-device copy is tried. A PC path skips this check.
                    if (!(_photoItem?.IsLocalPath ?? false))
                    {
                        if (!_iphone.ItemExists(_sourceImgPath))
                        {
                            Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - SourceImgPath No Exists. failed 2!");
                            return;

                        }
                    }
                    // The progress handler is attached only for the length of one copy, so copies
                    // made by other code on the same file system are not reported here.
                    _targetIPod.FileSystem.FileCopyProgress += FileCopyProgress;

                    if (_photoItem?.IsLocalPath ?? false)
                    {
                        _targetIPod.FileSystem.CopyFileToDevice(_sourceImgPath, targetPath);
                    }
                    else
                    {
                        _targetIPod.FileSystem.CopyFileDeviceBetween(_sourceImgPath, targetPath, _ipod.DriveLetter, _targetIPod.DriveLetter, _iphone);
                    }
                    _targetIPod.FileSystem.FileCopyProgress -= FileCopyProgress;
                }
                else
                {
                    // In normal mode the source must be a file on this computer; it is copied onto
                    // the source phone itself.
                    if (!File.Exists(_sourceImgPath))
                    {
                        Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - SourceImgPath No Exists.failed 1!");
                        return;
                    }


                    _ipod.FileSystem.FileCopyProgress += FileCopyProgress;

                    _ipod.FileSystem.CopyFileToDevice(_sourceImgPath, targetPath);

                    _ipod.FileSystem.FileCopyProgress -= FileCopyProgress;
                }

            }
            catch (Exception exception)
            {
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", exception.StackTrace, exception.Message));
                return;
            }
        }



        /// <summary>
        /// Passes file-system copy progress on to the AirSync, if this object was given one.
        /// </summary>
        private void FileCopyProgress(long totalsize, long copiedsize, int copysize)
        {
            if (_photoSync != null)
            {
                _photoSync.SpecialFileCopyProgress(totalsize, copiedsize, copysize);
            }
        }


        /// <summary>
        /// Cuts the image to a square and scales the square down to fit the given box. If the
        /// original already fits the box, the original is returned uncut, so the result may be the
        /// very object passed in.
        /// </summary>
        private Image GetOriginalCutScalingThumb(Image originalImage, int controlWidth, int controlHeight)
        {
            // 剪切 图片
            Image cutImg = CutOriginalImage(originalImage, false);

            if (cutImg == null)
            {
                return null;
            }

            Image bm = null;
            // 对图片进行缩放 , 
            if (originalImage.Height > controlHeight || originalImage.Width > controlWidth)
            {
                bm = SuchAsScalingImage(cutImg, controlWidth, controlHeight, false);
            }
            else
            {
                bm = originalImage;
            }
            if (bm != cutImg)
            {
                cutImg.Dispose();
            }


            return bm;
        }


        /// <summary>
        /// Handles images smaller than the target in two passes: SuchAsScalingSmallImage first,
        /// then SuchAsScalingImage to the exact box with the given fill mode. It returns null if
        /// the first pass gives null.
        /// </summary>
        private Bitmap CreateSmallImg(Image originalImage, int f_width, int f_heigth, string ImageName, bool IsFill)
        {
            Bitmap compressBitmap = null;
            Bitmap scaling = SuchAsScalingSmallImage(originalImage, f_width, f_heigth);
            if (scaling != null)
            {

                compressBitmap = SuchAsScalingImage(scaling, f_width, f_heigth, IsFill);
                if (scaling != compressBitmap)
                {
                    scaling.Dispose();
                }
            }
            return compressBitmap;
        }

        /// <summary>
        /// 剪切原图
        /// </summary>
        /// <param name="originalImage"></param>
        /// <returns></returns>
        private Image CutOriginalImage(Image originalImage, bool isAddLine)
        {
            Image temp = null;

            // The shorter side sets the square size. A 4000x3000 image asks for 3000x3000 marked
            // "H", and a square image takes the "W" branch. The result is always requested as
            // 16-bit RGB555.
            if (originalImage.Width > originalImage.Height)
            {
                temp = GenerateResizedImage(originalImage, originalImage.Height, originalImage.Height, "", System.Drawing.Imaging.PixelFormat.Format16bppRgb555, "H", isAddLine);
            }
            else
            {
                temp = GenerateResizedImage(originalImage, originalImage.Width, originalImage.Width, "", System.Drawing.Imaging.PixelFormat.Format16bppRgb555, "W", isAddLine);
            }
            return temp;
        }

        /// <summary>
        /// Builds the 79x78 block from the 200-pixel square, encoded by GetByteData. It returns
        /// null when no bitmap is made, which the caller treats as failure.
        /// </summary>
        private byte[] Createithmb_3141_Image(Image compressImage)
        {
            string outpuImgPath = String.Format(OutPutFolder, "3141_80X80.jpg");
            byte[] imgData = null;


            int width3141 = 79;
            int height3141 = 78;
            Bitmap compressBitmap = null;
            // Larger images are scaled straight down, while smaller ones go through the two-pass
            // CreateSmallImg.
            if (compressImage.Height > height3141 || compressImage.Width > width3141)
            {
                compressBitmap = SuchAsScalingImage(compressImage, width3141, height3141, false);
            }
            else
            {
                compressBitmap = CreateSmallImg(compressImage, width3141, height3141, "3141_80X80.jpg", false);

            }
            // When IsOutPut is set, each generated size is also saved to a file named from
            // OutPutFolder.
            if (IsOutPut && compressBitmap != null)
            {
                compressBitmap.Save(outpuImgPath);
            }
            if (compressBitmap != null)
            {
                imgData = GetByteData(compressBitmap);
                if (compressBitmap != compressImage)
                {
                    compressBitmap.Dispose();
                }
            }
            return imgData;
        }
        /// <summary>
        /// The only size built from the full image, so it keeps more detail than the 200-pixel
        /// square allows. It targets 159x158 in fill mode.
        /// </summary>
        private byte[] Createithmb_4040_Image(Image originalImage)
        {
            string outpuImgPath = String.Format(OutPutFolder, "4040_158X158.jpg");
            int width4040 = 159;
            int height4040 = 158;
            Bitmap compressBitmap
                = null;
            // Large images are cut square with isAddLine set before the fill-mode scaling.
            if (originalImage.Height > height4040 || originalImage.Width > width4040)
            {
                Image cutOriginalImage = CutOriginalImage(originalImage, true);

                if (cutOriginalImage != null)
                {
                    compressBitmap = SuchAsScalingImage(cutOriginalImage, width4040, height4040, true);
                    if (compressBitmap != cutOriginalImage)
                    {
                        cutOriginalImage.Dispose();
                    }
                }
            }
            else
            {
                compressBitmap = CreateSmallImg(originalImage, width4040, height4040, "4040_158X158.jpg", true);
            }

            if (IsOutPut)
            {
                compressBitmap.Save(outpuImgPath);
            }
            byte[] imgData4040 = GetByteData(compressBitmap);
            if (compressBitmap != null && compressBitmap != originalImage)
            {
                compressBitmap.Dispose();
            }
            return imgData4040;
        }
        /// <summary>
        /// Builds the 169x168 block from the 200-pixel square in fill mode, unlike the 3141, 4032
        /// and 32 sizes.
        /// </summary>
        private byte[] Createithmb_4031_Image(Image compressImage)
        {
            string outpuImgPath = String.Format(OutPutFolder, "4031_168X168.jpg");

            int width4031 = 169;
            int height4031 = 168;

            Bitmap compressBitmap = null;
            if (compressImage.Height > height4031 || compressImage.Width > width4031)
            {
                compressBitmap = SuchAsScalingImage(compressImage, width4031, height4031, true);
            }
            else
            {
                compressBitmap = CreateSmallImg(compressImage, width4031, height4031, "4031_168X168.jpg", true);
            }
            if (IsOutPut)
            {
                compressBitmap.Save(outpuImgPath);

            }
            byte[] imgData4031 = GetByteData(compressBitmap);
            if (compressBitmap != null && compressBitmap != compressImage)
            {
                compressBitmap.Dispose();
            }
            return imgData4031;
        }
        /// <summary>
        /// Builds the 120x120 block from the 200-pixel square without fill.
        /// </summary>
        private byte[] Createithmb_4032_Image(Image compressImage)
        {
            string outpuImgPath = String.Format(OutPutFolder, "4032_120X120.jpg");

            int width1036_4032 = 120;
            int height1036_4032 = 120;

            Bitmap compressBitmap = null;
            if (compressImage.Height > height1036_4032 || compressImage.Width > width1036_4032)
            {
                compressBitmap = SuchAsScalingImage(compressImage, width1036_4032, height1036_4032, false);
            }
            else
            {
                compressBitmap = CreateSmallImg(compressImage, width1036_4032, height1036_4032, "4032_120X120.jpg", false);
            }
            if (IsOutPut)
            {
                compressBitmap.Save(outpuImgPath);
            }

            byte[] imgData4032 = GetByteData(compressBitmap);
            if (compressBitmap != null && compressBitmap != compressImage)
            {
                compressBitmap.Dispose();
            }
            return imgData4032;
        }
        /// <summary>
        /// Builds the 32x32 block. It is appended last and has no index entry in the trailer.
        /// </summary>
        private byte[] Createithmb_32_Image(Image compressImage)
        {
            string outpuImgPath = String.Format(OutPutFolder, "4032_32X32.jpg");

            int width4035_32 = 32;
            int height4035_32 = 32;

            Bitmap compressBitmap = null;
            if (compressImage.Height > height4035_32 || compressImage.Width > width4035_32)
            {
                compressBitmap = SuchAsScalingImage(compressImage, width4035_32, height4035_32, false);
            }
            else
            {
                compressBitmap = CreateSmallImg(compressImage, width4035_32, height4035_32, "4032_32X32.jpg", false);
            }
            if (IsOutPut)
            {
                compressBitmap.Save(outpuImgPath);
            }

            byte[] imgData32 = GetByteData(compressBitmap);
            if (compressBitmap != null && compressBitmap != compressImage)
            {
                compressBitmap.Dispose();
            }
            return imgData32;
        }

        /// <summary>
        /// Returns a JPEG stream of a centred square taken from a 300-pixel-wide decode, or null on
        /// any decode error.
        /// </summary>
        private MemoryStream GetThumbnailDataFromStream(byte[] buffer)
        {
            MemoryStream ms = null;
            BitmapImage lhBitmap = new BitmapImage();
            try
            {
                using (MemoryStream memStream = new MemoryStream(buffer))
                {
                    lhBitmap.BeginInit();
                    lhBitmap.StreamSource = memStream;
                    // Only the width is set, so the decoder keeps the aspect ratio. A 4000x3000
                    // photo decodes to 300x225.
                    lhBitmap.DecodePixelWidth = 300;
                    lhBitmap.EndInit();
                    // The bitmap is frozen once fully initialised, before its pixels are copied
                    // out.
                    lhBitmap.Freeze();
                    ms = ConvertThumbnailImage(lhBitmap);

                    memStream.Close();
                }
            }
            catch (Exception err)
            {
                Trace.TraceInformation("Convert ThumbnailImage Exception:" + err.Message);
            }
            return ms;
        }

        /// <summary>
        /// Copies the centred square of the bitmap's pixels and encodes them as a single-frame
        /// JPEG. It returns null if the copy or encode throws.
        /// </summary>
        private MemoryStream ConvertThumbnailImage(BitmapImage sourceBitmap)
        {
            MemoryStream ms = null;

            Int32Rect r = new Int32Rect();
            if (sourceBitmap.PixelWidth > sourceBitmap.PixelHeight)
            {
                // The offset is computed in integers before it becomes a double. For 300x225 it is
                // (300-225)/2 = 37, giving a 225x225 rectangle starting at x=37.
                double offsetx = (sourceBitmap.PixelWidth - sourceBitmap.PixelHeight) / 2;
                r.X = Convert.ToInt32(offsetx);
                r.Y = 0;
                r.Width = Convert.ToInt32(sourceBitmap.PixelHeight);
                r.Height = Convert.ToInt32(sourceBitmap.PixelHeight);
            }
            else
            {
                double offsety = (sourceBitmap.PixelHeight - sourceBitmap.PixelWidth) / 2;
                r.X = 0;
                r.Y = Convert.ToInt32(offsety);
                r.Width = Convert.ToInt32(sourceBitmap.PixelWidth);
                r.Height = Convert.ToInt32(sourceBitmap.PixelWidth);
            }

            // The source is converted to Bgra32 first, so the stride is the bytes in one cropped
            // row at 32 bits: for width 225 it is 32*225/8 = 900, and the buffer is 225*900 bytes.
            BitmapSource bgraSource = new FormatConvertedBitmap(sourceBitmap, PixelFormats.Bgra32, null, 0);
            int offset = bgraSource.Format.BitsPerPixel * r.Width / 8;
            byte[] pixels = new byte[r.Height * offset];
            try
            {
                bgraSource.CopyPixels(r, pixels, offset, 0);

                if (pixels == null || offset == 0)
                {
                    return null;
                }

                // The copied bytes are wrapped as a Bgra32 bitmap at 96 dpi with the same stride,
                // so the stride above must match that layout.
                BitmapSource bs = BitmapSource.Create(
                    r.Width,
                    r.Height,
                    96,
                    96,
                    PixelFormats.Bgra32,
                    null,
                    pixels,
                    offset);

                JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bs));

                ms = new MemoryStream();
                encoder.Save(ms);
                ms.Position = 0;
                bs = null;
                sourceBitmap = null;

            }
            catch (Exception e)
            {
                Trace.TraceInformation("get photo data error:" + e.ToString());
            }

            return ms;
        }
    }
}
