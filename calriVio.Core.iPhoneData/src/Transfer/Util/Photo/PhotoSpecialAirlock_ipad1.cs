/*
 * Reads an original photo from the local disk or from the source device, crops it to a square on
 * its shorter side, and scales it toward 300x300. From that base it makes up to five thumbnails,
 * each switched on or off by thumbDict. CreateSyncImage drives the whole path: it checks the state
 * set by UpdateSyncPhotoItem or UpdateSyncPhotoPath, then calls ReadOriginalImageData, which also
 * fills the shared imgByte and sourceoffset fields. It then writes one device file holding the raw
 * original, the thumbnail buffers in a fixed order, and a trailing index of keys, lengths, running
 * offsets and totals. One of the update methods must run before CreateSyncImage, or its id and
 * path checks fail.
 */
using System;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;

using calriVio.Core.iPhoneConnector;
using calriVio.Core.iTunes;
using calriVio.Core.iPhoneData.Parsers;
using calriVio.Core.iPhoneData.Parsers.iTunesCDB;
using calriVio.Core.iPhoneData.Parsers.iTunesCDB.Sync;
using calriVio.Core.iPhoneData.Transfer.MediaTrans;

namespace calriVio.Core.iPhoneData.Transfer.Util.Photo
{
    /// <summary>
    /// IOS8及8以上系统的媒体- 照片 - 特权相册
    /// </summary>
    public class PhotoSpecialAirlock_ipad1 : AbstractPhotoThmb
    {
        /// <summary>
        /// Length of the raw original in bytes, set by ReadOriginalImageData. CreateSyncImage uses
        /// it as the file position where the first thumbnail buffer starts, because the original is
        /// written first.
        /// </summary>
        int sourceoffset;
        /// <summary>
        /// Raw bytes of the source picture, filled by ReadOriginalImageData and written unchanged
        /// as the first payload of the output file. Its length is also recorded twice in the index.
        /// </summary>
        byte[] imgByte;
        /// <summary>
        /// Path of the source picture; an empty value makes CreateSyncImage stop before any
        /// reading. In the to-device case ReadOriginalImageData replaces it with the
        /// FilterImagePath result.
        /// </summary>
        private string _sourceImgPath = "";
        /// <summary>
        /// Derived from the asset id by GetAirLockImageId. Zero is treated as unset and makes
        /// CreateSyncImage return false; otherwise it is written into the trailing index as a
        /// four-byte field.
        /// </summary>
        private int _airlockImgId;
        private AirSync _photoSync;
        private PhotoAirSync _photoAirSync;

        /// <summary>
        /// Leaves _isToDevice untouched, so the read source and write target follow that flag
        /// unless UpdateSyncPhotoPath later switches direction.
        /// </summary>
        public PhotoSpecialAirlock_ipad1(IPod ipod, AirSync airSync)
            : base(ipod)
        {
            IsPadDevices = true;
            _photoSync = airSync;
        }

        public PhotoSpecialAirlock_ipad1(IPod ipod, PhotoAirSync airSync)
            : base(ipod)
        {
            IsPadDevices = true;
            _photoAirSync = airSync;
        }

        /// <summary>
        /// Passes a separate target device to the base and sets _isToDevice, so the picture is read
        /// from _iphone and the output is written to _targetIPhone.
        /// </summary>
        public PhotoSpecialAirlock_ipad1(IPod ipod, IPod targetiPod, AirSync airSync)
            : base(ipod, targetiPod)
        {
            IsPadDevices = true;
            _photoSync = airSync;
            this._isToDevice = true;
        }

        /// <summary>
        /// Photo model kept from the last UpdateSyncPhotoItem call; only its PhotoPath is used
        /// here, copied into _sourceImgPath.
        /// </summary>
        PhotoModel _photoItem;
        /// <summary>
        /// Sets the id and source path without touching _isToDevice, so whether the picture is read
        /// from disk or from the device follows the direction chosen earlier.
        /// </summary>
        public override void UpdateSyncPhotoItem(PhotoModel photoItem, string AssetID)
        {
            _airlockImgId = GetAirLockImageId(AssetID);
            _photoItem = photoItem;
            _sourceImgPath = photoItem.PhotoPath;
        }

        /// <summary>
        /// Treats photoSource as a path on the device itself. It forces the device branch and
        /// points the target at the same _ipod, so the picture is read from and written back to one
        /// device.
        /// </summary>
        public override void UpdateSyncPhotoPath(string photoSource, string AssetID)
        {
            _airlockImgId = GetAirLockImageId(AssetID);
            _sourceImgPath = photoSource;

            this._isToDevice = true;
            this._targetIPod = this._ipod;
            this._targetIPhone = this._ipod.iPhoneObject;
        }

        /// <summary>
        /// Returns false on a missing device, a zero id, an empty path, an unreadable image, a
        /// failed thumbnail or a failed file open; only a full write returns true. All checks up to
        /// the thumbnails run before anything on the device is deleted or opened.
        /// </summary>
        public override bool CreateSyncImage(string targetPath)
        {
            // In the to-device case both the source device (_iphone) and the target device must
            // exist; otherwise only _iphone is needed, because the output goes there.
            if (this._isToDevice)
            {
                if (this._iphone == null)
                {
                    Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - iphone IsNull!");
                    return false;
                }
                if (this._targetIPhone == null)
                {
                    Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - target iphone IsNull!");
                    return false;
                }
            }
            else
            {
                if (this._iphone == null)
                {
                    Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - iphone IsNull!");
                    return false;
                }
            }
            if (_airlockImgId == 0)
            {
                Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - AirlockImgId IsNull!");
                return false;
            }
            if (string.IsNullOrEmpty(_sourceImgPath))
            {
                Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - SourceImgPath IsNull!");
                return false;
            }

            #region 读取原始图片

            // Also fills imgByte and sourceoffset, which the index writing below depends on. A
            // null result means the read or the decode failed and was already traced.
            Image originalImage = ReadOriginalImageData();
            if (originalImage == null)
                return false;

            // Square crop plus scaling toward 300 pixels. For example, a 4000x3000 photo becomes a
            // 3000x3000 crop and then a 300x300 base for every thumbnail below.
            Image scalingThumb = GetOriginalCutScalingThumb(originalImage, 300, 300);

            if (scalingThumb == null)
            {
                originalImage.Dispose();
                return false;
            }

            #endregion

            #region 创建缩略图
            // Buffers start empty rather than null, so a thumbnail switched off in thumbDict
            // writes zero bytes and adds zero to every offset and total below.
            byte[] imthb_3141_Buf = new byte[0], imthb_4040_Buf = new byte[0], imthb_4031_Buf = new byte[0];
            byte[] imthb_4032_Buf = new byte[0], imthb_32_Buf = new byte[0];

            // Each enabled thumbnail must produce non-empty data. Any failure aborts the whole
            // file before the target is deleted or opened.
            if (thumbDict[3141])
            {
                imthb_3141_Buf = Createithmb_3141_Image(scalingThumb);
                if (imthb_3141_Buf == null || imthb_3141_Buf.Length == 0)
                {
                    System.Diagnostics.Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '3141' failure!");
                    scalingThumb.Dispose();
                    originalImage.Dispose();
                    return false;
                }
            }
            // The 4040 thumbnail is gated by the same 3141 flag as the previous one, so the two
            // are produced together or not at all.
            if (thumbDict[3141])
            {
                imthb_4040_Buf = Createithmb_4040_Image(scalingThumb);
                if (imthb_4040_Buf == null || imthb_4040_Buf.Length == 0)
                {
                    System.Diagnostics.Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '4040' failure!");
                    scalingThumb.Dispose();
                    originalImage.Dispose();
                    return false;
                }
            }
            if (thumbDict[4031])
            {
                imthb_4031_Buf = Createithmb_4031_Image(scalingThumb);
                if (imthb_4031_Buf == null || imthb_4031_Buf.Length == 0)
                {
                    System.Diagnostics.Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '4031' failure!");
                    scalingThumb.Dispose();
                    originalImage.Dispose();
                    return false;
                }
            }
            if (thumbDict[4032])
            {
                imthb_4032_Buf = Createithmb_4032_Image(scalingThumb);
                if (imthb_4032_Buf == null || imthb_4032_Buf.Length == 0)
                {
                    System.Diagnostics.Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '4032' failure!");
                    scalingThumb.Dispose();
                    originalImage.Dispose();
                    return false;
                }
            }
            if (thumbDict[32])
            {
                imthb_32_Buf = Createithmb_32_Image(scalingThumb);
                if (imthb_32_Buf == null || imthb_32_Buf.Length == 0)
                {
                    System.Diagnostics.Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '32X32' failure!");
                    scalingThumb.Dispose();
                    originalImage.Dispose();
                    return false;
                }
            }
            #endregion

            #region 释放内存
            // Once every buffer holds encoded bytes the images are no longer needed; from here on
            // only byte arrays are used.
            scalingThumb.Dispose();
            scalingThumb = null;
            originalImage.Dispose();
            originalImage = null;
            #endregion

            #region 生成ithmb文件

            #region 创建文件流
            // Any existing file at the target path is removed first, so the new file starts empty.
            if (this._isToDevice)
            {
                if (this._targetIPhone.ItemExists(targetPath))
                {
                    this._targetIPhone.DeleteFile(targetPath);
                }
            }
            else
            {
                if (this._iphone.ItemExists(targetPath))
                {
                    this._iphone.DeleteFile(targetPath);
                }
            }

            // The file is opened at the FilterImagePath form of the path, while the existence
            // check above used the path as passed.
            targetPath = FilterImagePath(targetPath);
            IPhoneFile fileStream = null;
            if (this._isToDevice)
            {
                fileStream = new IPhoneFile(this._targetIPhone, targetPath, OpenMode.WriteAndRead);
            }
            else
            {
                fileStream = new IPhoneFile(this._iphone, targetPath, OpenMode.WriteAndRead);
            }
            // A non-zero open state means the device file could not be opened; the method returns
            // false with no data written.
            if (fileStream._openState != 0)
            {
                return false;
            }
            #endregion
            try
            {

            #region magic/16
            // The payload area holds the raw original first, then the thumbnails in the order
            // 3141, 4040, 4031, 4032, 32. The offsets computed below assume exactly this order and
            // that imgByte.Length equals sourceoffset.
            fileStream.Write(imgByte, 0, imgByte.Length);
            this.OnWritePhotoProgressEvent(imgByte.Length - imthb_3141_Buf.Length - imthb_4040_Buf.Length);
            fileStream.Write(imthb_3141_Buf, 0, imthb_3141_Buf.Length);
            this.OnWritePhotoProgressEvent(imthb_3141_Buf.Length);
            fileStream.Write(imthb_4040_Buf, 0, imthb_4040_Buf.Length);
            this.OnWritePhotoProgressEvent(imthb_4040_Buf.Length);
            fileStream.Write(imthb_4031_Buf, 0, imthb_4031_Buf.Length);
            fileStream.Write(imthb_4032_Buf, 0, imthb_4032_Buf.Length);
            fileStream.Write(imthb_32_Buf, 0, imthb_32_Buf.Length);
            #endregion

            #region 1120-原图(key==4048)
            // Index header for the original: key 4035, four zero bytes and the original's length,
            // then key 3041 followed by the same length again.
            byte[] byte_img_4048_23 = ReverseByte(4035, 4);
            fileStream.Write(byte_img_4048_23, 0, byte_img_4048_23.Length);

            byte[] byte_img_4048_27 = new byte[4];
            fileStream.Write(byte_img_4048_27, 0, byte_img_4048_27.Length);

            // 文件大小
            byte[] byte_img_4048_31 = ReverseByte(imgByte.Length, 4);
            fileStream.Write(byte_img_4048_31, 0, byte_img_4048_31.Length);


            /*原图（key==3041）*/
            byte[] byte_img_3041_35 = ReverseByte(3041, 4);
            fileStream.Write(byte_img_3041_35, 0, byte_img_3041_35.Length);
            //文件大小
            fileStream.Write(byte_img_4048_31, 0, byte_img_4048_31.Length);

            #endregion

            #region 1120-原图缩略图(key==3141)

            // Each entry gives the key and then the file position where its own data ends, which
            // is where the next buffer begins, followed by the next buffer's length. Example: a
            // 100000-byte original and a 6000-byte 3141 buffer give offset_3141 = 106000.
            byte[] byte_img_3141_35 = ReverseByte(imthb_3141_Buf.Length, 4);
            fileStream.Write(byte_img_3141_35, 0, byte_img_3141_35.Length);
            byte[] byte_img_3141_39 = ReverseByte(3141, 4);
            fileStream.Write(byte_img_3141_39, 0, byte_img_3141_39.Length);
            int offset_3141 = sourceoffset + imthb_3141_Buf.Length;
            /*偏移量*/
            byte[] byte_img_3141_43 = ReverseByte(offset_3141, 4);
            fileStream.Write(byte_img_3141_43, 0, byte_img_3141_43.Length);
            byte[] byte_img_3141_55 = ReverseByte(imthb_4040_Buf.Length, 4);
            fileStream.Write(byte_img_3141_55, 0, byte_img_3141_55.Length);
            #endregion

            #region 1120-原图缩略图(key==4040)

            byte[] byte_img_4040_59 = ReverseByte(4040, 4);
            fileStream.Write(byte_img_4040_59, 0, byte_img_4040_59.Length);
            // Running sum: with a 25000-byte 4040 buffer, offset_4040 = 106000 + 25000 = 131000,
            // the start of the 4031 data.
            int offset_4040 = offset_3141 + imthb_4040_Buf.Length;
            byte[] byte_img_4040_63 = ReverseByte(offset_4040, 4);
            fileStream.Write(byte_img_4040_63, 0, byte_img_4040_63.Length);
            byte[] byte_img_4040_67 = ReverseByte(imthb_4031_Buf.Length, 4);
            fileStream.Write(byte_img_4040_67, 0, byte_img_4040_67.Length);

            byte[] byte_img_4031_79 = ReverseByte(4031, 4);
            fileStream.Write(byte_img_4031_79, 0, byte_img_4031_79.Length);
            // Continuing the example, a 28000-byte 4031 buffer gives offset_4031 = 159000.
            int offset_4031 = offset_4040 + imthb_4031_Buf.Length;
            byte[] byte_img_4031_83 = ReverseByte(offset_4031, 4);
            fileStream.Write(byte_img_4031_83, 0, byte_img_4031_83.Length);
            byte[] byte_img_4031_95 = ReverseByte(imthb_4032_Buf.Length, 4);
            fileStream.Write(byte_img_4031_95, 0, byte_img_4031_95.Length);

            byte[] byte_img_4032_107 = ReverseByte(4032, 4);
            fileStream.Write(byte_img_4032_107, 0, byte_img_4032_107.Length);
            // With a 14000-byte 4032 buffer, offset_4032 = 173000, the start of the 32 buffer. No
            // length for the 32 buffer follows, so that buffer gets no length field in this block.
            int offset_4032 = offset_4031 + imthb_4032_Buf.Length;
            byte[] byte_img_4032_99 = ReverseByte(offset_4032, 4);
            fileStream.Write(byte_img_4032_99, 0, byte_img_4032_99.Length);

            #endregion

            #region 1096
            /* Image Mage-Swaper */

            byte[] byte_src_011110 = ReverseByte(2048, 4);
            // Six constant four-byte fields follow in sequence: 2048, zero, 32, zero, 6, 12. The
            // zero-filled arrays give all-zero fields.
            byte[] byte_src_011114 = new byte[4];

            byte[] byte_src_011118 = ReverseByte(32, 4);
            byte[] byte_src_011122 = new byte[4];

            byte[] byte_src_011126 = ReverseByte(6, 4);
            byte[] byte_src_011130 = ReverseByte(12, 4);

            fileStream.Write(byte_src_011110, 0, byte_src_011110.Length);
            fileStream.Write(byte_src_011114, 0, byte_src_011114.Length);

            fileStream.Write(byte_src_011118, 0, byte_src_011118.Length);
            fileStream.Write(byte_src_011122, 0, byte_src_011122.Length);

            fileStream.Write(byte_src_011126, 0, byte_src_011126.Length);
            fileStream.Write(byte_src_011130, 0, byte_src_011130.Length);
            #endregion

            #region 1077+2048
            /* Image Mage-Swaper */

            //文件大小
            int Len = imgByte.Length + imthb_3141_Buf.Length + imthb_4040_Buf.Length + imthb_4031_Buf.Length +
                      imthb_4032_Buf.Length + imthb_32_Buf.Length + 124;
            // Len is the payload total plus 124, and Len_24 is the payload total alone. Example:
            // 100000 + 6000 + 25000 + 28000 + 14000 + 1000 = 174000, so Len_24 = 174000 and Len =
            // 174124.
            int Len_24 = Len - 124;
            byte[] byte_img_24 = ReverseByte(Len_24, 4);
            fileStream.Write(byte_img_24, 0, byte_img_24.Length);
            //媒体文件唯一ID
            int id = _airlockImgId;
            // Eight zero bytes are written here; the id itself goes into the later four-byte
            // source image field.
            byte[] artworkDbid = new byte[8];
            fileStream.Write(artworkDbid, 0, artworkDbid.Length);
            // artworkItemType
            byte[] byte_src09_31 = new byte[4];
            fileStream.Write(byte_src09_31, 0, byte_src09_31.Length);
            // SourceImageID
            byte[] artworkSourceImage = ReverseByte(id, 4);
            fileStream.Write(artworkSourceImage, 0, artworkSourceImage.Length);
            // 文件总大小
            byte[] byte_img_imgsize = ReverseByte(Len, 4);
            fileStream.Write(byte_img_imgsize, 0, byte_img_imgsize.Length);
            // 数量
            int byteCount = 2;
            byte[] byte_img_FormatCount = ReverseByte(byteCount, 4);
            fileStream.Write(byte_img_FormatCount, 0, byte_img_FormatCount.Length);
            //标记
            byte[] byte_img_imth = System.Text.Encoding.Default.GetBytes("imth");
            fileStream.Write(byte_img_imth, 0, byte_img_imth.Length);



            #endregion

            // Closing the device file ends the write; the null assignments that follow only drop
            // references to the buffers.
            fileStream.Close();
            imthb_3141_Buf = null;
            imthb_4040_Buf = null;
            imthb_4031_Buf = null;
            imthb_4032_Buf = null;
            imthb_32_Buf = null;
            byte_src_011110 = null;
            byte_src_011114 = null;
            byte_src_011118 = null;
            byte_src_011122 = null;
            byte_src_011126 = null;
            byte_src_011130 = null;
            byte_img_24 = null;
            artworkDbid = null;
            byte_src09_31 = null;
            artworkSourceImage = null;
            byte_img_imgsize = null;
            byte_img_FormatCount = null;
            byte_img_imth = null;


            fileStream = null;
            }
            catch
            {
                fileStream.Close();
                throw;
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Loads the source picture into imgByte, sets sourceoffset to its length and decodes it
        /// with System.Drawing. Returns null when the file is missing or empty, throws while being
        /// read, or cannot be decoded; each case is traced.
        /// </summary>
        private Image ReadOriginalImageData()
        {
            Image originalImage;
            try
            {
                #region 读取原始图片数据
                // In the device branch the source is read from _iphone, the source device, even
                // when the output goes to a different target.
                if (this._isToDevice)
                {
                    if (!this._iphone.ItemExists(this._sourceImgPath))
                    {
                        Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - SourceImgPath No Exists. failed 2!");
                        return null;
                    }

                    // Existence is checked on the path as given, while the read uses the
                    // FilterImagePath result, which is also stored back into _sourceImgPath.
                    this._sourceImgPath = FilterImagePath(this._sourceImgPath);
                    IPhoneFile streamImage = new IPhoneFile(this._iphone, _sourceImgPath, OpenMode.Read);
                    try
                    {
                        imgByte = new byte[streamImage.Length];
                        streamImage.Read(imgByte, 0, imgByte.Length);
                    }
                    finally
                    {
                        streamImage.Close();
                    }
                }
                else
                {
                    if (!File.Exists(_sourceImgPath))
                    {
                        Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - SourceImgPath No Exists. failed 2!");
                        return null;
                    }

                    using (FileStream streamImage = new FileStream(this._sourceImgPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (BinaryReader reader = new BinaryReader(streamImage))
                    {
                    imgByte = reader.ReadBytes((Int32)reader.BaseStream.Length);
                    reader.Close();
                    streamImage.Close();
                    }
                }

                // An empty file counts as a failure, so sourceoffset is updated only after a
                // non-empty read.
                if (imgByte != null && imgByte.Length != 0)
                {
                    sourceoffset = imgByte.Length;
                }
                else
                {
                    Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - Source Image Read Faild!");
                    return null;
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Read exceptions are logged and swallowed; clearing imgByte sends them to the
                // null return below.
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                imgByte = null;
            }
            if (imgByte == null)
            {
                return null;
            }

            originalImage = null;
            #region 转化成byte流
            /*将Image数组转化成Byte流*/

            try
            {
                // Decoding goes through a MemoryStream over imgByte. Bytes that are not a
                // supported image format throw, and the method then returns null.
                // The stream stays open, since the image reads from it for its whole lifetime.
                MemoryStream mStream = new System.IO.MemoryStream(imgByte);
                originalImage = Image.FromStream(mStream);
            }
            catch (Exception ex)
            {
                originalImage = null;
                Trace.TraceError("Convet Byte To Image Is Failed. 3141 - UsuallyAirlock, Exception:" + ex.Message);
            }

            #endregion

            return originalImage;
        }

        /// <summary>
        /// Crops to a square, then scales; the size tests use the uncropped original. If its width
        /// exceeds controlWidth, the crop is scaled to a controlWidth square; else if its height
        /// exceeds controlHeight, to a controlHeight square; else the square crop itself is
        /// returned, so a 200x250 photo comes back as 200x200.
        /// </summary>
        Image GetOriginalCutScalingThumb(Image originalImage, int controlWidth, int controlHeight)
        {
            // 裁剪为正方形
            Image cutImage = CutOriginalImage(originalImage);
            if (cutImage == null)
                return null;

            Image scalingThumb = null;

            #region 进行缩增
            // 限制宽
            /* 标准的缩略图 */
            if (originalImage.Width > controlWidth)
            {
                int bmpOtpWidth = controlWidth;
                // Height * controlWidth / Height reduces to controlWidth for any positive height,
                // so the result is a controlWidth square.
                int bmpOtpHeigth = cutImage.Height * controlWidth / cutImage.Height;
                scalingThumb = iPadSuchAsScalingImage(cutImage, bmpOtpWidth, bmpOtpHeigth);
            }
            else if (originalImage.Height > controlHeight)
            {
                int gmpOtpWidth = cutImage.Width * controlHeight / cutImage.Width;
                int gmpOtpHeigth = controlHeight;
                scalingThumb = iPadSuchAsScalingImage(cutImage, gmpOtpWidth, gmpOtpHeigth);
            }
            else
                scalingThumb = cutImage;

            if (scalingThumb != cutImage)
                cutImage.Dispose();

            #endregion


            return scalingThumb;
        }


        /// <summary>
        /// Enlarges a picture smaller than the target. It first scales to (f_width + 6) by
        /// f_heigth, then rescales to an f_heigth square, since Width * f_heigth / Width is
        /// f_heigth. Returns null when the first scaling fails. Example: for the 78-pixel thumbnail
        /// the intermediate is 85x78 and the result 78x78.
        /// </summary>
        private Bitmap CreateSmallImg(Image originalImage, int f_width, int f_heigth, string ImageName)
        {

            Bitmap NewbitMap = null;
            Bitmap tempMap = SuchAsScalingSmallImage(originalImage, f_width + 6, f_heigth);
            if (tempMap != null)
            {
                int bmpOtpWidth = tempMap.Width * f_heigth / tempMap.Width;
                int bmpOtpHeigth = f_heigth;
                NewbitMap = iPadSuchAsScalingImage(tempMap, bmpOtpWidth, bmpOtpHeigth);
                tempMap.Dispose();
            }

            return NewbitMap;
        }

        #region 截取图片

        /// <summary>
        /// 截取图片
        /// </summary>
        /// <param name="originalImage"></param>
        /// <returns></returns>
        Image CutOriginalImage(Image originalImage)
        {
            // The square side is the shorter dimension, passed to GenerateResizedImage with an "H"
            // or "W" flag and a 16bpp RGB555 pixel format. A 4000x3000 image and a 3000x4000 image
            // both give 3000x3000.
            Image cutImage = null;
            /////判断原图的长宽
            if (originalImage.Width > originalImage.Height)
            {
                cutImage = GenerateResizedImage(originalImage, originalImage.Height, originalImage.Height, "", PixelFormat.Format16bppRgb555, "H", false);
            }
            else
            {
                cutImage = GenerateResizedImage(originalImage, originalImage.Width, originalImage.Width, "", PixelFormat.Format16bppRgb555, "W", false);
            }

            return cutImage;
        }
        #endregion

        /// <summary>
        /// Height is tested first: a 300x300 base gives 300 &gt; 78, so it is scaled to 78x78. The
        /// 79-pixel width matters only when the height fits but the width does not, and a base no
        /// larger than 79x78 is enlarged through CreateSmallImg. The bitmap is saved to
        /// OutPutFolder when IsOutPut is set, then encoded by GetByteData; null is returned if no
        /// bitmap was made.
        /// </summary>
        byte[] Createithmb_3141_Image(Image originalImage)
        {
            string imgfulloutputpath = string.Format(OutPutFolder, "3141_80X80.jpg");
            byte[] byte_img_3141 = null;
            int f_width = 79;
            int f_heigth = 78;
            Bitmap NewMap = null;
            if (originalImage.Height > f_heigth)
            {
                int bmpOtpWidth = originalImage.Width * f_heigth / originalImage.Width;
                int bmpOtpHeigth = f_heigth;
                NewMap = iPadSuchAsScalingImage(originalImage, bmpOtpWidth, bmpOtpHeigth);
            }
            else if (originalImage.Width > f_width)
            {
                int gmpOtpWidth = f_width;
                int gmpOtpHeigth = originalImage.Height * f_width / originalImage.Height;
                NewMap = iPadSuchAsScalingImage(originalImage, gmpOtpWidth, gmpOtpHeigth);
            }
            else
            {
                NewMap = CreateSmallImg(originalImage, f_width, f_heigth, "3141_80X80.jpg");
            }
            if (IsOutPut && NewMap != null)
            {
                NewMap.Save(imgfulloutputpath);
            }
            if (NewMap != null)
            {
                byte_img_3141 = GetByteData(NewMap);
                NewMap.Dispose();
            }
            return byte_img_3141;
        }
        /// <summary>
        /// Same selection as the 3141 builder with 159 by 158 limits, so a 300x300 base becomes
        /// 158x158.
        /// </summary>
        byte[] Createithmb_4040_Image(Image originalImage)
        {
            string imgfulloutputpath = string.Format(OutPutFolder, "4040_158X158.jpg");
            int f_width = 159;
            int f_heigth = 158;
            Bitmap NewMap = null;
            if (originalImage.Height > f_heigth)
            {
                int bmpOtpWidth = originalImage.Width * f_heigth / originalImage.Width;
                int bmpOtpHeigth = f_heigth;
                NewMap = iPadSuchAsScalingImage(originalImage, bmpOtpWidth, bmpOtpHeigth);
            }

            else if (originalImage.Width > f_width)
            {
                int gmpOtpWidth = f_width;
                int gmpOtpHeigth = originalImage.Height * f_width / originalImage.Height;
                NewMap = iPadSuchAsScalingImage(originalImage, gmpOtpWidth, gmpOtpHeigth);
            }
            else
            {
                NewMap = CreateSmallImg(originalImage, f_width, f_heigth, "4040_158X158.jpg");
            }


            if (IsOutPut)
            {
                NewMap.Save(imgfulloutputpath);
            }

            byte[] byte_img_4040 = GetByteData(NewMap);
            if (NewMap != null)
                NewMap.Dispose();

            return byte_img_4040;
        }

        /// <summary>
        /// Same pattern with 169 by 168 limits. A 300x300 base becomes 168x168, and a base at most
        /// 168 high and 169 wide goes through CreateSmallImg.
        /// </summary>
        byte[] Createithmb_4031_Image(Image originalImage)
        {
            string imgfulloutputpath = string.Format(OutPutFolder, "4031_168X168.jpg");
            int f_width = 169;
            int f_heigth = 168;
            Bitmap NewMap = null;
            if (originalImage.Height > f_heigth)
            {
                int bmpOtpWidth = originalImage.Width * f_heigth / originalImage.Width;
                int bmpOtpHeigth = f_heigth;
                NewMap = iPadSuchAsScalingImage(originalImage, bmpOtpWidth, bmpOtpHeigth);
            }

            else if (originalImage.Width > f_width)
            {
                int gmpOtpWidth = f_width;
                int gmpOtpHeigth = originalImage.Height * f_width / originalImage.Height;
                NewMap = iPadSuchAsScalingImage(originalImage, gmpOtpWidth, gmpOtpHeigth);
            }
            else
            {
                NewMap = CreateSmallImg(originalImage, f_width, f_heigth, "4031_168X168.jpg");
            }
            if (IsOutPut)
            {
                NewMap.Save(imgfulloutputpath);
            }
            byte[] byte_img_4031 = GetByteData(NewMap);
            if (NewMap != null)
                NewMap.Dispose();
            return byte_img_4031;
        }

        /// <summary>
        /// Same pattern with a 120 square limit. A 300x300 base becomes 120x120, while a smaller
        /// base, e.g. 100x100, is enlarged through CreateSmallImg via a 126x120 intermediate.
        /// </summary>
        byte[] Createithmb_4032_Image(Image originalImage)
        {
            string imgfulloutputpath = string.Format(OutPutFolder, "4032_120X120.jpg");

            #region 生成缩略图
            int f_width = 120;
            int f_heigth = 120;
            Bitmap NewMap = null;
            if (originalImage.Height > f_heigth)
            {
                int bmpOtpWidth = originalImage.Width * f_heigth / originalImage.Width;
                int bmpOtpHeigth = f_heigth;
                NewMap = iPadSuchAsScalingImage(originalImage, bmpOtpWidth, bmpOtpHeigth);
            }

            else if (originalImage.Width > f_width)
            {
                int gmpOtpWidth = f_width;
                int gmpOtpHeigth = originalImage.Height * f_width / originalImage.Height;
                NewMap = iPadSuchAsScalingImage(originalImage, gmpOtpWidth, gmpOtpHeigth);
            }
            else
            {
                NewMap = CreateSmallImg(originalImage, f_width, f_heigth, "4032_120X120.jpg");
            }
            if (IsOutPut)
            {
                NewMap.Save(imgfulloutputpath);
            }

            byte[] byte_img_4032 = GetByteData(NewMap);
            if (NewMap != null)
                NewMap.Dispose();
            return byte_img_4032;

            #endregion
        }


        /// <summary>
        /// Same pattern with a 32 square limit, so almost every base, e.g. 300x300, is reduced to
        /// 32x32. The optional saved copy uses a 4032 prefix with a 32X32 suffix.
        /// </summary>
        byte[] Createithmb_32_Image(Image originalImage)
        {
            string imgfulloutputpath = string.Format(OutPutFolder, "4032_32X32.jpg");

            #region 生成缩略图
            int f_width = 32;
            int f_heigth = 32;
            Bitmap NewMap = null;
            if (originalImage.Height > f_heigth)
            {
                int bmpOtpWidth = originalImage.Width * f_heigth / originalImage.Width;
                int bmpOtpHeigth = f_heigth;
                NewMap = iPadSuchAsScalingImage(originalImage, bmpOtpWidth, bmpOtpHeigth);
            }

            else if (originalImage.Width > f_width)
            {
                int gmpOtpWidth = f_width;
                int gmpOtpHeigth = originalImage.Height * f_width / originalImage.Height;
                NewMap = iPadSuchAsScalingImage(originalImage, gmpOtpWidth, gmpOtpHeigth);
            }
            else
            {
                NewMap = CreateSmallImg(originalImage, f_width, f_heigth, "4032_32X32.jpg");
            }
            if (IsOutPut)
            {
                NewMap.Save(imgfulloutputpath);
            }

            byte[] byte_img_32 = GetByteData(NewMap);
            if (NewMap != null)
                NewMap.Dispose();
            return byte_img_32;

            #endregion
        }
    }
}
