/*
 * Builds one photo file for a phone's photo library from a single source picture, read either from
 * a local computer file or from a file on a source device. An Update method must run first to set
 * the image id and the source path, and `UpdateSyncPhotoPath` also points the target at the same
 * device. `CreateSyncImage` then calls `ReadOriginalImageData`, which fills `imgByte` with the raw
 * source bytes and decodes a preview image from them. It crops and scales that preview into the
 * enabled thumbnails and writes the original bytes, the thumbnails and a fixed-layout trailer to
 * the target path. The fields `imgByte` and `sourceoffset` carry the read result from the reader
 * to the writer and are reset by every Update call.
 */
using System;
using System.IO;
using System.Text;
using calriVio.Core.iPhoneConnector;
using System.Diagnostics;
using calriVio.Core.iPhoneData.Parsers.Utils;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows;
using System.Drawing;
using System.Drawing.Imaging;
using calriVio.Core.iPhoneData.Transfer.MediaTrans;
using calriVio.Core.iPhoneData.Parsers.iTunesCDB.Sync;

namespace calriVio.Core.iPhoneData.Transfer.Util.Photo
{
    /// <summary>
    /// 处理来自手机、计算机的数据(手机->计算机 or 手机->手机)
    /// </summary>
    public class PhotoSpecialAirlock : AbstractPhotoThmb
    {
        /// <summary>
        /// Length of the original image bytes, set by `ReadOriginalImageData`; `CreateSyncImage`
        /// adds the first thumbnail's length to it to get the end offset of that thumbnail in the
        /// written file.
        /// </summary>
        private int sourceoffset;
        /// <summary>
        /// Raw bytes of the source picture, written unchanged at the start of the output file and
        /// cleared again after each successful write.
        /// </summary>
        private byte[] imgByte;
        /// <summary>
        /// Id written into the trailer; zero means no Update call has set it, and `CreateSyncImage`
        /// then refuses to run.
        /// </summary>
        private int _airlockImgId = 0;
        private AirSync _photoSync = null;
        private PhotoAirSync _photoAirSync = null;
        private PhotoModel _photoItem = null;//从iTunesCDB中得到的photo 对象。

        private string _sourceImgPath = "";  //源地址

        /// <summary>
        /// Computer-source mode: with `_isToDevice` false the picture is read from a local file and
        /// the output is written to the device behind this ipod.
        /// </summary>
        public PhotoSpecialAirlock(IPod ipod, AirSync airSync)
            : base(ipod)
        {
            _photoSync = airSync;
            _isToDevice = false;
        }

        /// <summary>
        /// Same computer-source mode as the constructor above, keeping a `PhotoAirSync` instead of
        /// an `AirSync`.
        /// </summary>
        public PhotoSpecialAirlock(IPod ipod, PhotoAirSync airSync)
            : base(ipod)
        {
            _photoAirSync = airSync;
            _isToDevice = false;
        }

        /// <summary>
        /// 拷贝内置照片到iPhone的构造函数(手机->手机)内部内置photo
        /// </summary>
        /// <param name="ipod"></param>
        /// <param name="airSync"></param>
        public PhotoSpecialAirlock(IPod ipod, IPod targetiPod, AirSync airSync)
            : base(ipod, targetiPod)
        {
            // Device-to-device mode: the picture is read from the source device and the output is
            // written to the target device, both given to the base class.
            _photoSync = airSync;
            _isToDevice = true;
        }

        /// <summary>
        /// 更新照片信息。
        /// </summary>
        /// <param name="photoItem">PhotoItem</param>
        public override void UpdateSyncPhotoItem(PhotoModel photoItem, string AssetID)
        {
            // Resets the per-photo state so bytes or an offset left from an earlier photo can't
            // end up in the next file; the mode chosen by the constructor is kept.
            _airlockImgId = GetAirLockImageId(AssetID);
            _photoItem = photoItem;
            _sourceImgPath = photoItem.PhotoPath;
            sourceoffset = 0;
            imgByte = null;
            
        }


        public override void UpdateSyncPhotoPath(string photoSource, string AssetID)
        {
            _airlockImgId = GetAirLockImageId(AssetID);
            _sourceImgPath = photoSource;
            sourceoffset = 0;
            imgByte = null;
            // Forces device mode with source and target on the same device, so the picture is read
            // from a device path and the output goes back to that device.
            _isToDevice = true;
            _targetIPod=_ipod;
            _targetIPhone = _ipod.iPhoneObject;
        }




        /// <summary>
        /// 创建Airlock 对应的图片文件
        /// </summary>
        /// <param name="targetPath"></param>
        public override bool CreateSyncImage(string targetPath)
        {
            // Device mode needs both devices, computer-source mode only the output device; a
            // missing one is logged and the call returns false before anything is read.
            if (_isToDevice)
            {
                if (_iphone == null)
                {
                    Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - iphone IsNull!");
                    return false;
                }
                if (_targetIPhone == null)
                {
                    Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - target iphone IsNull!");
                    return false;
                }
            }
            else
            {
                if (_iphone == null)
                {
                    Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - iphone IsNull!");
                    return false;
                }
            }

            // Zero id or an empty path means no Update method was called for this photo.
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

            Image originalImage = ReadOriginalImageData();
            if (originalImage == null)
            {
                return false;
            }

            // Crops to a square and fits it within 200x200; both thumbnails are scaled from this
            // one image.
            Image compressImg = GetOriginalCutScalingThumb(originalImage, 200, 200);
            if (compressImg != originalImage)
            {
                originalImage.Dispose();
            }
            if (compressImg == null)
            {
                return false;
            }

            // Disabled thumbnails stay empty arrays, so their writes below add no bytes and their
            // length fields in the trailer become zero.
            byte[] _4031_Data = new byte[0];
            byte[] _120_Data = new byte[0];
            try
            {
            if (thumbDict[4031])
            {
                _4031_Data = Createithmb_4031_Image(compressImg);
                if (_4031_Data == null || _4031_Data.Length == 0)
                {
                    Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '4031' failure!");
                    return false;
                }
            }

            if (thumbDict[120])
            {
                _120_Data = Createithmb_120_Image(compressImg);
                if (_120_Data == null || _120_Data.Length == 0)
                {
                    Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '120X120' failure!");
                    return false;
                }
            }
            }
            finally
            {
                compressImg.Dispose();
            }

            // An existing file is deleted before the new one is opened for writing; this check
            // uses the path before `FilterImagePath` rewrites it.
            if (_isToDevice)
            {
                if (_targetIPhone.ItemExists(targetPath))
                {
                    _targetIPhone.DeleteFile(targetPath);
                }
            }
            else
            {
                if (_iphone.ItemExists(targetPath))
                {
                    _iphone.DeleteFile(targetPath);
                }
            }

            targetPath = FilterImagePath(targetPath);

            IPhoneFile offititem = null;//Airlock img 文件
            if (_isToDevice)
            {
                offititem = new IPhoneFile(_targetIPhone, targetPath, OpenMode.Write);
            }
            else
            {
                offititem = new IPhoneFile(_iphone, targetPath, OpenMode.Write);
            }

            // A nonzero open state means the file couldn't be opened; the old file has already
            // been deleted at this point.
            if (offititem._openState != 0)
            {
                return false;
            }

            try
            {
            //写原图
            offititem.Write(imgByte, 0, imgByte.Length);
            // The three progress reports add up to `imgByte.Length`: with 100000, 5000 and 8000
            // bytes they report 87000, 5000 and 8000. Trailer bytes are not reported.
            OnWritePhotoProgressEvent(imgByte.Length - _4031_Data.Length - _120_Data.Length);

            //4031
            offititem.Write(_4031_Data, 0, _4031_Data.Length);
            OnWritePhotoProgressEvent(_4031_Data.Length);

            //120
            offititem.Write(_120_Data, 0, _120_Data.Length);
            OnWritePhotoProgressEvent(_120_Data.Length);

            #region
            // The trailer follows the data. Every integer field is the 4-byte array `ReverseByte`
            // returns and every blank field is a zero-filled array, so adding, removing or
            // reordering a write shifts every later field.
            byte[] _begin_4036 = ReverseByte(4036, 4);//begin 4036 length
            offititem.Write(_begin_4036, 0, _begin_4036.Length);
            byte[] _begin_x = new byte[4];
            offititem.Write(_begin_x, 0, _begin_x.Length);
            byte[] _begin_img_length = ReverseByte(imgByte.Length, 4);
            offititem.Write(_begin_img_length, 0, _begin_img_length.Length);

            byte[] _3041 = ReverseByte(3041, 4);//3041;
            offititem.Write(_3041, 0, _3041.Length);
            byte[] _3041_img_length = ReverseByte(imgByte.Length, 4);
            offititem.Write(_3041_img_length, 0, _3041_img_length.Length);
            byte[] _3041_4031_length = ReverseByte(_4031_Data.Length, 4);//4031 jpg length
            offititem.Write(_3041_4031_length, 0, _3041_4031_length.Length);

            byte[] _4031 = ReverseByte(4031, 4);
            offititem.Write(_4031, 0, _4031.Length);
            // `sourceoffset` equals `imgByte.Length` here, so this is where the 4031 data ends:
            // with 100000 and 5000 bytes the field holds 105000.
            int _4031_length = sourceoffset + _4031_Data.Length;
            byte[] _4031_offset_length = ReverseByte(_4031_length, 4);
            offititem.Write(_4031_offset_length, 0, _4031_offset_length.Length);

            // Fixed values written in the order below, with zero-filled 4-byte fields between some
            // of them.
            int _4031Width = 28800;
            byte[] _4031_array = new byte[4];
            int _4031DataSize = 32;
            byte[] _4031_testArray = new byte[4];
            int _4031Version = 3;
            int _4031BytesPerPixel = 12;
            byte[] _4031_width_reverse = ReverseByte(_4031Width, 4);
            offititem.Write(_4031_width_reverse, 0, _4031_width_reverse.Length);
            offititem.Write(_4031_array, 0, _4031_array.Length);//bytesPerRow
            byte[] _4031_bytesPerRow_reverse = ReverseByte(_4031DataSize, 4);
            offititem.Write(_4031_bytesPerRow_reverse, 0, _4031_bytesPerRow_reverse.Length);
            offititem.Write(_4031_testArray, 0, _4031_testArray.Length);
            byte[] _4031_Version_reverse = ReverseByte(_4031Version, 4);
            offititem.Write(_4031_Version_reverse, 0, _4031_Version_reverse.Length);
            byte[] _4031BytesPerPixel_reverse = ReverseByte(_4031BytesPerPixel, 4);
            offititem.Write(_4031BytesPerPixel_reverse, 0, _4031BytesPerPixel_reverse.Length);
            // `_4031_data` is the payload total plus 88, and the field written next is that total
            // minus 88, i.e. the plain sum: with 100000, 5000 and 8000 bytes it writes 113000 here
            // and 113088 a few fields later.
            int _4031_data = imgByte.Length + _4031_Data.Length + _120_Data.Length + 88;
            int _4031_BytesPerPixel = _4031_data - 88;
            byte[] _4031_BytesPerPixel_reverse = ReverseByte(_4031_BytesPerPixel, 4);
            offititem.Write(_4031_BytesPerPixel_reverse, 0, _4031_BytesPerPixel_reverse.Length);
            int _uint = _airlockImgId;
            // Eight and then four zero bytes come before the image id.
            byte[] _8_length = new byte[8];
            offititem.Write(_8_length, 0, _8_length.Length);
            byte[] _signed_length = new byte[4];
            offititem.Write(_signed_length, 0, _signed_length.Length);
            byte[] _signde_int_length = ReverseByte(_uint, 4);
            offititem.Write(_signde_int_length, 0, _signde_int_length.Length);
            byte[] _imth_length = ReverseByte(_4031_data, 4);
            offititem.Write(_imth_length, 0, _imth_length.Length);
            int _imth_content = 2;
            byte[] _imth_content_length = ReverseByte(_imth_content, 4);
            offititem.Write(_imth_content_length, 0, _imth_content_length.Length);
            // The trailer ends with this four-character tag, converted to bytes with the current
            // default code page.
            byte[] _content_length = Encoding.Default.GetBytes("imth");
            offititem.Write(_content_length, 0, _content_length.Length);

            // Releasing the buffers right after closing keeps a large original from staying
            // referenced by this object between photos.
            }
            finally
            {
                offititem.Close();//文件用完关闭掉
            }

            imgByte = null;
            _4031_Data = null;
            _120_Data = null;

            _begin_4036 = null;
            _begin_x = null;
            _begin_img_length = null;
            _3041 = null;
            _3041_img_length = null;
            _3041_4031_length = null;
            _4031 = null;
            _4031_offset_length = null;

            return true;
            #endregion

        }


        /// <summary>
        /// 读取一张图片(获取原生图片)
        /// </summary>
        /// <returns></returns>
        private Image ReadOriginalImageData()
        {
            Image Logimage;

            #region 原始图片
            try
            {
                // In device mode the source path is on the source device; otherwise it is a local
                // file path.
                if (_isToDevice)//手机to手机
                {
                    if (_iphone.ItemExists(_sourceImgPath))
                    {
                        // The stored source path is replaced by its filtered form, after the
                        // existence check was made on the unfiltered path.
                        _sourceImgPath = FilterImagePath(_sourceImgPath);
                        IPhoneFile sourceItem = new IPhoneFile(_iphone, _sourceImgPath, OpenMode.Read);
                        try
                        {
                            imgByte = new byte[sourceItem.Length];
                            sourceItem.Read(imgByte, 0, imgByte.Length);
                        }
                        finally
                        {
                            sourceItem.Close();
                        }
                    }
                    else
                    {
                        Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - SourceImgPath No Exists. failed 2!");
                        return null;
                    }
                }
                else//手机to电脑
                {
                    if (File.Exists(_sourceImgPath))
                    {
                        using (FileStream pcFileStream = new FileStream(_sourceImgPath, FileMode.Open, FileAccess.Read))
                        using (BinaryReader pcBinaryReader = new BinaryReader(pcFileStream))
                        {
                        // The stream length is cast to int and the whole file is read into one
                        // array.
                        imgByte = pcBinaryReader.ReadBytes((int)(pcBinaryReader.BaseStream.Length));
                        pcBinaryReader.Close();
                        pcFileStream.Close();
                        }
                    }
                    else
                    {
                        Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - SourceImgPath No Exists. failed 1");
                        return null;
                    }
                }

                if (imgByte != null && imgByte.Length != 0)
                {
                    // Recorded for `CreateSyncImage`, which computes the thumbnail offset from it.
                    sourceoffset = imgByte.Length;
                }
                else
                {
                    Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Source Image Read Faild!");
                    return null;
                }
            }
            catch (Exception e)
            {
                // Any read error clears `imgByte`, so the check below returns null.
                imgByte = null;
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message));
            }
            #endregion
            if (imgByte == null)
                return null;

            Logimage = null;
            try
            {
                #region
                // First tries the WPF path, which decodes at width 240, crops the center square
                // and re-encodes as JPEG. If that returns null, the full bytes are decoded by
                // System.Drawing instead. Either way `imgByte` still holds the unmodified original
                // that gets written.
                MemoryStream ms = GetThumbnailDataFromStream(imgByte);
                if (ms != null)
                {

                    using (Image decodedImage = Image.FromStream(ms))
                    {
                        Logimage = new Bitmap(decodedImage);
                    }

                    ms.Close();
                    ms.Dispose();
                }
                else
                {
                    using (MemoryStream pcMemoryStream = new MemoryStream(imgByte))
                    using (Image decodedImage = Image.FromStream(pcMemoryStream))
                    {
                        Logimage = new Bitmap(decodedImage);
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                // A failed decode returns null, which makes `CreateSyncImage` stop before touching
                // the target file.
                Logimage = null;
                Trace.TraceInformation("Convet Byte To Image Is Failed. 3141 - UsuallyAirlock, Exception:" + e.Message);
            }
            return Logimage;
        }


        /// <summary>
        /// Perform the original image operations
        /// </summary>
        /// <param name="originalImage"></param>
        /// <returns></returns>
        private Image GetOriginalCutScalingThumb(Image originalImage, int controlWidth, int controlHeight)
        {
            // The size check below uses the original's dimensions, not the crop's. When the
            // original already fits within `controlWidth` x `controlHeight`, the original itself
            // is returned and the crop result is not used.
            Image compressImg = CutOriginalImage(originalImage);
            if (compressImg == null)
            {
                return null;
            }

            Image _scalingImage = null;
            if (originalImage.Width > controlWidth || originalImage.Height > controlHeight)
            {
                _scalingImage = iPadSuchAsScalingImage(compressImg, controlWidth, controlHeight);
            }
            else
            {
                _scalingImage = originalImage;
            }
            if (_scalingImage != compressImg && compressImg != originalImage)
            {
                compressImg.Dispose();
            }
            return _scalingImage;
        }

        /// <summary>
        /// 裁切原图为正方形
        /// </summary>
        /// <param name="originalImage"></param>
        /// <returns></returns>
        private Image CutOriginalImage(Image originalImage)
        {
            // The square side is the shorter edge: a 640x480 picture asks `GenerateResizedImage`
            // for 480x480 with "H", and a 480x640 one for 480x480 with "W". Both are requested as
            // 16-bit RGB555.
            string _finalPath = String.Format(OutPutFolder, "4032_120X120.jpg");
            Image _cutedImage = null;
            if (originalImage.Width > originalImage.Height)//横屏
            {
                _cutedImage = GenerateResizedImage(originalImage
                    , originalImage.Height, originalImage.Height, _finalPath, System.Drawing.Imaging.PixelFormat.Format16bppRgb555, "H", false);
            }
            else//竖屏
            {
                _cutedImage = GenerateResizedImage(originalImage
                    , originalImage.Width, originalImage.Width, _finalPath, System.Drawing.Imaging.PixelFormat.Format16bppRgb555, "W", false);
            }
            return _cutedImage;
        }

        /// <summary>
        /// 创建Ithmb_4031
        /// </summary>
        /// <param name="compressImage"></param>
        /// <returns></returns>
        private byte[] Createithmb_4031_Image(Image compressImage)
        {
            string _finalPath = String.Format(OutPutFolder, "4031_168X168.jpg");
            byte[] outPutData = null;
            // Scales the shared square image to 79x79. When `IsOutPut` is set, a copy is also
            // saved under `OutPutFolder` before `GetByteData` turns it into the bytes written to
            // the file.
            int _controlWidth = 79;
            int _controlHeight = 79;
            Bitmap _scalingImage = SuchAsScalingImage(compressImage, _controlWidth, _controlHeight, false);
            if (_scalingImage != null)
            {
                if (IsOutPut)
                {
                    _scalingImage.Save(_finalPath);
                }
                outPutData = GetByteData(_scalingImage);
                if (_scalingImage != compressImage)
                {
                    _scalingImage.Dispose();
                }
            }
            else
            {
                return null;
            }
            return outPutData;
        }


        /// <summary>
        /// 创建Ithmb_120
        /// </summary>
        /// <param name="compressImage"></param>
        /// <returns></returns>
        private byte[] Createithmb_120_Image(Image compressImage)
        {
            // Same steps as the 4031 thumbnail but at 120x120; a null scaling result makes
            // `CreateSyncImage` abort.
            string _finalPath = String.Format(OutPutFolder, "4032_120X120.jpg");
            byte[] outPutData = null;
            int _controlWidth = 120;
            int _controlHeight = 120;
            Bitmap _scalingImage = SuchAsScalingImage(compressImage, _controlWidth, _controlHeight, false);
            if (_scalingImage != null)
            {
                if (IsOutPut)
                {
                    _scalingImage.Save(_finalPath);
                }
                outPutData = GetByteData(_scalingImage);
                if (_scalingImage != compressImage)
                {
                    _scalingImage.Dispose();
                }
            }
            else
            {
                return null;
            }
            return outPutData;
        }

        /// <summary>
        /// 由字节流生产缩略图将输出缩略图类型设为Jpeg格式
        /// </summary>
        /// <param name="buffer">原图字节流</param>
        /// <returns>MemoryStream：缩略图Stream</returns>
        private MemoryStream GetThumbnailDataFromStream(byte[] buffer)
        {
            MemoryStream ret = null;
            BitmapImage bmpImg = new BitmapImage();
            try
            {
                using (MemoryStream testpngStream = new MemoryStream(buffer))
                {
                    bmpImg.BeginInit();
                    bmpImg.StreamSource = testpngStream;
                    // Setting only `DecodePixelWidth` makes WPF decode at 240 pixels wide and keep
                    // the aspect ratio, so a 4000x3000 photo decodes as 240x180.
                    bmpImg.DecodePixelWidth = 240;
                    bmpImg.EndInit();
                    bmpImg.Freeze();

                    // `ConvertThumbnailImage` runs while the source stream is still open, inside
                    // the using block.
                    ret = ConvertThumbnailImage(bmpImg);

                    testpngStream.Close();
                }
            }
            catch (Exception e)
            {
                // Decoding failures return null, which sends the caller to its System.Drawing
                // fallback.
                Trace.TraceInformation("Convert ThumbnailImage Exception:" + e.Message);
            }
            return ret;
        }

        /// <summary>
        /// 输出Ithmb图片
        /// </summary>
        /// <param name="sourceBitmap"></param>
        /// <returns></returns>
        private MemoryStream ConvertThumbnailImage(BitmapImage sourceBitmap)
        {
            MemoryStream ret = null;
            System.Windows.Int32Rect rect = new System.Windows.Int32Rect();
            // Picks the centered square whose side is the shorter edge; a square bitmap falls to
            // the else branch with offset 0 and keeps the whole image.
            if (sourceBitmap.PixelWidth > sourceBitmap.PixelHeight)//横屏显示
            {
                // The offset is integer-divided before it becomes a double: a 240x180 bitmap gives
                // (240-180)/2 = 30, so the crop is X=30, Y=0, 180x180.
                Double s = (sourceBitmap.PixelWidth - sourceBitmap.PixelHeight) / 2;
                rect.X = Convert.ToInt32(s);
                rect.Y = 0;
                rect.Width = Convert.ToInt32(sourceBitmap.PixelHeight);
                rect.Height = Convert.ToInt32(sourceBitmap.PixelHeight);
            }
            else//竖屏显示
            {
                Double s = (sourceBitmap.PixelHeight - sourceBitmap.PixelWidth) / 2;
                rect.X = 0;
                rect.Y = Convert.ToInt32(s);
                rect.Width = Convert.ToInt32(sourceBitmap.PixelWidth);
                rect.Height = Convert.ToInt32(sourceBitmap.PixelWidth);
            }

            // Stride is the number of bytes per row of the crop: at 32 bits per pixel and width
            // 180 it is 32*180/8 = 720, and the buffer is 180*720 = 129600 bytes.
            BitmapSource bgraSource = new FormatConvertedBitmap(sourceBitmap, PixelFormats.Bgra32, null, 0);
            Int32 stride = bgraSource.Format.BitsPerPixel * rect.Width / 8;  //源图像的跨距 
            byte[] pixels = new byte[rect.Height * stride];//像素计算方式为 跨距*图像高度 = 要切出的像素大小
            try
            {
                bgraSource.CopyPixels(rect, pixels, stride, 0);

                if (pixels == null || stride == 0)
                {
                    return null;
                }

                // The copied pixels are wrapped as a 96 dpi `Bgra32` bitmap and JPEG-encoded into
                // a new `MemoryStream`, which the caller decodes and closes.
                BitmapSource cutBitmap = BitmapSource.Create(rect.Width, rect.Height, 96, 96, PixelFormats.Bgra32, null, pixels, stride);
                JpegBitmapEncoder _jpgEncoder = new JpegBitmapEncoder();
                _jpgEncoder.Frames.Add(BitmapFrame.Create(cutBitmap));
                ret = new MemoryStream();
                _jpgEncoder.Save(ret);
                ret.Position = 0;
                cutBitmap = null;
                sourceBitmap = null;
            }
            catch (Exception e)
            {
                // Errors are logged; `ret` is null unless the exception came after the stream was
                // created.
                Trace.TraceInformation("get photo data error:" + e.ToString());
            }
            return ret;
        }
    }
}
