/*
 * Builds one binary thumbnail file for a picture and writes it to a device. ReadOriginalImageData
 * loads the source bytes, from local disk or from the source device, into imgByte and
 * sourceoffset, and decodes them. GetOriginalCutScalingThumb crops the picture square and limits
 * it to 400 pixels. The Createithmb_* methods then render each square size enabled in thumbDict.
 * CreateSyncImage writes the original bytes, three padding bytes and the thumbnails, followed by a
 * 124-byte trailer of offset, length and type records that ends in "imth". UpdateSyncPhotoPath or
 * UpdateSyncPhotoItem must run before CreateSyncImage, because they set the id and source path it
 * checks.
 */
namespace calriVio.Core.iPhoneData.Transfer.Util.Photo
{
    using calriVio.Core.iPhoneData.Parsers.iTunesCDB.Sync;
    using calriVio.Core.iPhoneData.Transfer.MediaTrans;
    using calriVio.Core.iPhoneConnector;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Text;

    /// <summary>
    /// 仅仅作为iPad 第二代支持使用
    /// </summary>
    public class PhotoSpecialAirlock_ipad2 : AbstractPhotoThmb
    {
        /// <summary>
        /// Set to imgByte.Length on every successful read. It is both the length field of the 3141
        /// record and the base from which every thumbnail offset in the trailer is counted.
        /// </summary>
        int sourceoffset;//原始图片的长度
        /// <summary>
        /// Filled by ReadOriginalImageData and written unchanged as the first payload by
        /// CreateSyncImage, so a read must happen before each write.
        /// </summary>
        byte[] imgByte;//原始图片的字节数据

        /// <summary>
        /// CreateSyncImage rejects zero; any other value is copied into the trailer as the
        /// picture's id.
        /// </summary>
        private int _airlockImgId; //AssetID
        private string _sourceImgPath = "";
        PhotoModel _photoItem;
        private AirSync _photoSync;
        private PhotoAirSync _photoAirSync;

        public PhotoSpecialAirlock_ipad2(IPod ipod, AirSync airSync) :base (ipod)
        {
            IsPadDevices = true;
            _photoSync = airSync;
        }

        public PhotoSpecialAirlock_ipad2(IPod ipod,PhotoAirSync airSync) : base(ipod)
        {
            IsPadDevices = true;
            _photoAirSync = airSync;
        }

        /// <summary>
        /// Unlike the other two constructors, this one switches on device mode: the source is read
        /// from _iphone and the result is written to _targetIPhone.
        /// </summary>
        public PhotoSpecialAirlock_ipad2(IPod ipod,IPod targetIpod, AirSync airSync)
            : base(ipod,targetIpod)
        {
            IsPadDevices = true;
            _photoSync = airSync;
            _isToDevice = true;
        }

        /// <summary>
        /// 初始化元素
        /// 被弃用:使用UpdateSyncPhotoPath接口进行图片传输
        /// </summary>
        /// <param name="photoItem"></param>
        public override void UpdateSyncPhotoItem(PhotoModel photoItem, string AssetID)
        {
           // Leaves _isToDevice as the constructor set it, so the source path is read from local
           // disk unless the third constructor was used.
           _airlockImgId = GetAirLockImageId(AssetID);
            _photoItem = photoItem;
            _sourceImgPath = photoItem.PhotoPath;
        }

        public override void UpdateSyncPhotoPath(string photoSource, string AssetID)
        {
           _airlockImgId = GetAirLockImageId( AssetID);
           _sourceImgPath = photoSource;

           // Forces device mode and makes the same device both source and target, so the picture
           // is read from _ipod and the thumbnail file is written back to it.
           _isToDevice = true;
           _targetIPod = _ipod;
           _targetIPhone = _ipod.iPhoneObject;
        }

        /// <summary>
        /// 创建算法
        /// </summary>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        public override bool CreateSyncImage(string targetPath)
        {
            // Device mode needs both ends: _iphone to read the source and _targetIPhone to write.
            // Local mode only writes, to _iphone.
            if (_isToDevice)
            {
                if (_iphone == null) //主手机为空
                {
                    Trace.TraceError("Error:PhotoSpecialAirlock_ipad2[WriterImage] - iphone IsNull!");
                    return false;
                }
                if (_targetIPhone == null) //目标手机为空
                {
                    Trace.TraceError("Error:PhotoSpecialAirlock_ipad2[WriterImage] - target iphone IsNull!");
                    return false;
                }
            }
            else
            {
                if (_iphone == null)//主手机为空
                {
                    Trace.TraceError("Error:PhotoSpecialAirlock_ipad2[WriterImage] - iphone IsNull!");
                    return false;
                }
            }

            if (_airlockImgId == 0) //图片ID为空
            {
                Trace.TraceError("Error:PhotoSpecialAirlock_ipad2[WriterImage] - AirlockImgId IsNull!");
                return false;
            }

            if (string.IsNullOrEmpty(_sourceImgPath)) //图片路径为空
            {
                Trace.TraceError("Error:PhotoSpecialAirlock_ipad2[WriterImage] - SourceImgPath IsNull!");
                return false;
            }
            
            int newWidth = 0;
            int newHeigth = 0;

            // Besides decoding, this fills imgByte and sourceoffset, which the writing and trailer
            // code below depend on.
            Image originalImage = ReadOriginalImageData();

            if (originalImage == null)
            {
                return false;
            }

            try
            {
                var originalWidth = originalImage.Width;
                var originalHeight = originalImage.Height;
            }
            catch (Exception exp)
            {
                Trace.TraceInformation("Get Original Image Format Exception:" + exp.Message);
            }

            //图片压缩
            Image compressImage = GetOriginalCutScalingThumb(originalImage, 400, 400);

            // compressImage is normally the 400x400 square crop. When neither original side
            // exceeds 400, it is the unscaled square crop.
            if (compressImage == null)
            {
                originalImage.Dispose();
                return false;
            }

           

            // If reading the size fails, both values stay 0. Every thumbnail method then takes its
            // last branch and calls CreateSmallImg.
            try
            {
                newWidth = compressImage.Width;
                newHeigth = compressImage.Height;
            }
            catch (Exception exp)
            {
                Trace.TraceError("Get Compress Image Format Exception:" + exp.Message);
                newWidth = 0;
                newHeigth = 0;
            }

            #region 字节数据

            // Sizes disabled in thumbDict stay as empty arrays. They write no bytes, and their
            // trailer offset equals the next entry's offset.
            byte[] _4140_Size = new byte[0];

            byte[] _4031_Size = new byte[0];

            byte[] _4131_Size = new byte[0];

            byte[] _4132_Size = new byte[0];

            byte[] _32X32_Size = new byte[0];
            // Every size is rendered before the device file is opened, so any failed size returns
            // false with nothing written to the device.
            if (thumbDict[4140])
            {
                _4140_Size = Createithmb_4140_Image(compressImage, newWidth, newHeigth);
                if (_4140_Size == null || _4140_Size.Length == 0)
                {
                    Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '4140' failure!");
                    compressImage.Dispose();
                    originalImage.Dispose();
                    return false;
                }
            }
            

            if (thumbDict[4031])
            {
                ////格式化图片为4031类型
                _4031_Size = Createithmb_4031_Image(compressImage, newWidth, newHeigth);
                if (_4031_Size == null || _4031_Size.Length == 0)
                {
                    Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '4031' failure!");
                    compressImage.Dispose();
                    originalImage.Dispose();
                    return false;
                }
            }

            if (thumbDict[4131])
            {
                ////格式化图片为4131类型
                _4131_Size = Createithmb_4131_Image(compressImage, newWidth, newHeigth);
                if (_4131_Size == null || _4131_Size.Length == 0)
                {
                    Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '4131' failure!");
                    compressImage.Dispose();
                    originalImage.Dispose();
                    return false;
                }
            }

            if (thumbDict[4132])
            {
                ////格式化图片为4132类型
                _4132_Size = Createithmb_4132_Image(compressImage, newWidth, newHeigth);
                if (_4132_Size == null || _4132_Size.Length == 0)
                {
                    Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '4132' failure!");
                    compressImage.Dispose();
                    originalImage.Dispose();
                    return false;
                }
            }

            if (thumbDict[32])
            {
                //32x32
                _32X32_Size = Createithmb_32_Image(compressImage, newWidth, newHeigth);
                if (_32X32_Size == null || _32X32_Size.Length == 0)
                {
                    Trace.TraceInformation("Error:CreatePhotoAirlock[WriterImage] - Formatted image '32X32' failure!");
                    compressImage.Dispose();
                    originalImage.Dispose();
                    return false;
                }
            }
            #endregion
            // compressImage is a separate object from originalImage (see
            // GetOriginalCutScalingThumb); each Dispose call releases one image.
            compressImage.Dispose();
            compressImage = null;

            originalImage.Dispose();
            originalImage = null;

            // The existence check and delete use targetPath as given. The file is then created at
            // the path returned by FilterImagePath.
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
            IPhoneFile iphoneFile = null;
            if (_isToDevice)
            {
                iphoneFile = new IPhoneFile(_targetIPhone, targetPath, OpenMode.Write);
            }
            else
            {
                iphoneFile = new IPhoneFile(_iphone, targetPath, OpenMode.Write);
            }

            // A nonzero open state means the file could not be opened for writing; the method
            // returns before any byte is sent.
            if (iphoneFile._openState != 0)
            {
                return false;
            }

            try
            {
            //原始数据
            iphoneFile.Write(imgByte, 0, imgByte.Length);
            // Subtracting the two thumbnail lengths here makes the three progress reports sum to
            // the original size. For example, 500000 − 20000 − 60000 = 420000, then +20000 and
            // +60000 gives 500000.
            OnWritePhotoProgressEvent(imgByte.Length - _4140_Size.Length - _4031_Size.Length);
            
            // These three zero bytes are the "+3" used in the 4140 offset and in headerDesLength.
            byte[] temp_2064_Size = new byte[3];
            iphoneFile.Write(temp_2064_Size, 0, temp_2064_Size.Length);

            // The payload order must match the order of the records below, because each record's
            // offset is the previous offset plus the previous length.
            iphoneFile.Write(_4140_Size, 0, _4140_Size.Length);
            OnWritePhotoProgressEvent(_4140_Size.Length);

            iphoneFile.Write(_4031_Size, 0, _4031_Size.Length);
            OnWritePhotoProgressEvent(_4031_Size.Length);

            // The last three thumbnails raise no progress event.
            iphoneFile.Write(_4131_Size, 0, _4131_Size.Length);

            iphoneFile.Write(_4132_Size, 0, _4132_Size.Length);

            iphoneFile.Write(_32X32_Size, 0, _32X32_Size.Length);



            //建立类型声明

            byte[] temp_3137 = ReverseByte(4037, 4);
            // Start of the trailer. This first record is 16 bytes: 4037, four zero bytes, the
            // source length and type 3141. The source data needs no offset field because it starts
            // the file.
            iphoneFile.Write(temp_3137, 0, temp_3137.Length);//3137原始图片尺寸

            byte[] buffer_array_2 = new byte[4];
            iphoneFile.Write(buffer_array_2, 0, buffer_array_2.Length);//3137原始图片尺寸 无意义的固定4位

            byte[] tempMasterS = ReverseByte(sourceoffset, 4);
            iphoneFile.Write(tempMasterS, 0, tempMasterS.Length);//原始图片的大小

            byte[] temp_3141_sourceOffSet = ReverseByte(3141, 4);//3141表明原始图片
            iphoneFile.Write(temp_3141_sourceOffSet, 0, temp_3141_sourceOffSet.Length);

            //4140
            int _4140_ItemOffset = sourceoffset + 3;//原始图片长度+3标识位
            // With a 500000-byte original, the 4140 data starts at 500003, just after the three
            // padding bytes.
            byte[] tempLBBS = ReverseByte(_4140_ItemOffset, 4);
            iphoneFile.Write(tempLBBS, 0, tempLBBS.Length);//4140图片个体偏移量

            byte[] lbbLength = ReverseByte(_4140_Size.Length, 4);
            iphoneFile.Write(lbbLength, 0, lbbLength.Length);//4140图片个体长度

            byte[] lbb4140 = ReverseByte(4140, 4);
            iphoneFile.Write(lbb4140, 0, lbb4140.Length);//4140图片类型声明

            //4031
            int _4031_ItemOffset = _4140_ItemOffset + _4140_Size.Length;//前面所有字节长度
            // Continuing the example with a 20000-byte 4140 thumbnail, the 4031 data starts at
            // 520003.
            byte[] temp2 = ReverseByte(_4031_ItemOffset, 4);
            iphoneFile.Write(temp2, 0, temp2.Length);//4031图片个体偏移量

            byte[] fbbLength = ReverseByte(_4031_Size.Length, 4);
            iphoneFile.Write(fbbLength, 0, fbbLength.Length);//4031图片个体长度

            byte[] fbb4031 = ReverseByte(4031, 4);
            iphoneFile.Write(fbb4031, 0, fbb4031.Length);//4031图片类型声明

            //4131
            int _4131_ItemOffset = _4031_ItemOffset + _4031_Size.Length;//前面所有字节长度
            // Each of the 4140, 4031, 4131 and 4132 records is 12 bytes: offset, length, type.
            byte[] temp3 = ReverseByte(_4131_ItemOffset, 4);
            iphoneFile.Write(temp3, 0, temp3.Length);//图片个体偏移量

            byte[] fbbLength1 = ReverseByte(_4131_Size.Length, 4);
            iphoneFile.Write(fbbLength1, 0, fbbLength1.Length);//图片个体长度

            byte[] fbb4131 = ReverseByte(4131, 4);
            iphoneFile.Write(fbb4131, 0, fbb4131.Length);//图片类型声明

            //4132
            int _4132_ItemOffset = _4131_ItemOffset + _4131_Size.Length;//前面所有字节长度
            byte[] temp4 = ReverseByte(_4132_ItemOffset, 4);
            iphoneFile.Write(temp4, 0, temp4.Length);//4132图片个体偏移量

            byte[] fbbLength2 = ReverseByte(_4132_Size.Length, 4);
            iphoneFile.Write(fbbLength2, 0, fbbLength2.Length);//4132图片个体长度

            byte[] fbb4132 = ReverseByte(4132, 4);
            iphoneFile.Write(fbb4132, 0, fbb4132.Length);//4132图片类型声明

            //32x32偏移量
            int _32X32_ItemOffset = _4132_ItemOffset + _4132_Size.Length;//前面所有字节长度
            // The 32x32 record has no type field and is laid out differently. It takes 28 bytes:
            // offset, length, zero, 32, zero, 6, 12.
            byte[] temp5 = ReverseByte(_32X32_ItemOffset, 4);
            iphoneFile.Write(temp5, 0, temp5.Length);//32x32图片个体偏移量

            int _32X32_SIZE = 8192;//固定32x32的大小
            byte[] ipad__undefined3 = new byte[4]; //暂未发现有什么用
            int fx = _32X32_SIZE;
            byte[] fbbLength3 = ReverseByte(fx, 4);
            // The length written here is the constant 8192, regardless of how many bytes
            // _32X32_Size holds. headerDesLength below uses the real array length.
            iphoneFile.Write(fbbLength3, 0, fbbLength3.Length);//32x32图片个体长度

            iphoneFile.Write(ipad__undefined3, 0, ipad__undefined3.Length);//暂时看起来没有图片个体大小的样子,目测没有类型标识

            int _32x32Width = 32;
            byte[] _32Len_W = ReverseByte(_32x32Width, 4);
            iphoneFile.Write(_32Len_W, 0, _32Len_W.Length);//图片宽度 新建图片效果一样

            byte[] ipad__undefined4 = new byte[4];
            iphoneFile.Write(ipad__undefined4, 0, ipad__undefined4.Length);

            int _32x32Unknown = 6;
            byte[] _32Len_U = ReverseByte(_32x32Unknown, 4);
            iphoneFile.Write(_32Len_U, 0, _32Len_U.Length);

            int _32x32Height = 12;
            byte[] _32Len_H = ReverseByte(_32x32Height, 4);
            iphoneFile.Write(_32Len_H, 0, _32Len_H.Length);//图片高度

            //头文件描述开始---以下信息描述整个imth头文件的构造
            int headerDesLength = imgByte.Length + 3 + _4140_Size.Length + _4031_Size.Length+_4131_Size.Length + _4132_Size.Length + _32X32_Size.Length + 124;
            // headerDesLength is the total file size: all payload plus the 124-byte trailer.
            // Subtracting 124 gives the trailer's start. For example, 500000 + 3 + 20000 + 60000 +
            // 9000 + 30000 + 8192 = 627195 payload bytes, so the field is 627195 and the total is
            // 627319.
            int fileNameOffset = headerDesLength - 124;
            byte[] fbbLength4 = ReverseByte(fileNameOffset, 4);
            iphoneFile.Write(fbbLength4, 0, fbbLength4.Length);//文件名的偏移

            // fileNameLength holds the image id, not a length. The eight bytes written next are
            // all zero.
            int fileNameLength = _airlockImgId;
            byte[] fileNameLen = new byte[8];
            iphoneFile.Write(fileNameLen, 0, fileNameLen.Length);//图片名字的长度8个字节

            byte[] unknow1 = new byte[4];
            // Followed by the id, the total size, the constant 2 and "imth", giving 32 bytes from
            // the fileNameOffset field onward.
            iphoneFile.Write(unknow1, 0, unknow1.Length);//暂时发现没啥用的标识4个字节 情况和fhma以及ithm一样  可能是用于删除操作的 标识该文件准备删除了

            byte[] airlockImgId = ReverseByte(fileNameLength, 4);
            iphoneFile.Write(airlockImgId, 0, airlockImgId.Length);//图片ID

            byte[] HeadDesLen = ReverseByte(headerDesLength, 4);
            iphoneFile.Write(HeadDesLen, 0, HeadDesLen.Length);//文件头长度

            int imThTotalSize = 2;
            byte[] imThTotalSiz = ReverseByte(imThTotalSize, 4);
            iphoneFile.Write(imThTotalSiz, 0, imThTotalSiz.Length);

            // The four ASCII letters close the trailer. The byte tally 16 + 4×12 + 28 + 32 = 124
            // is why 124 appears in headerDesLength, so adding or resizing any trailer field
            // requires changing that constant.
            byte[] imth = Encoding.Default.GetBytes("imth");
            iphoneFile.Write(imth, 0, imth.Length);//标识头文件

            //关闭文件
            iphoneFile.Close();

            //释放
            temp_3137 = null;

            _4140_Size = null;

            _4031_Size = null;

            _4131_Size = null;

            _4132_Size = null;

            _32X32_Size = null;

            buffer_array_2 = null;
            ipad__undefined3 = null;
            ipad__undefined4 = null;
            _32Len_U = null;
            _32Len_H = null;

            lbb4140 = null;
            fbb4031 = null;
            fbb4131 = null;
            fbb4132 = null;

            temp_3141_sourceOffSet = null;

            fbbLength = null;
            fbbLength1 = null;
            fbbLength2 = null;
            fbbLength3 = null;
            fbbLength4 = null;
            lbbLength = null;

            airlockImgId = null;
            fileNameLen = null;
            HeadDesLen = null;

            tempLBBS = null;
            temp2 = null;
            temp3 = null;
            temp4 = null;
            temp5 = null;

            _32Len_W = null;

            unknow1 = null;
            fileNameLen = null;

            imThTotalSiz = null;
            imth = null;
            iphoneFile = null;
            }
            finally
            {
                if (iphoneFile != null)
                {
                    iphoneFile.Close();
                }
            }


            // Reached only after every field has been written and the file closed.
            return true;
        }

        #region 获取图片数据
        /// <summary>
        /// Returns null on any failure: missing file, empty data, a read exception or an
        /// undecodable image. On success, imgByte and sourceoffset are left set for
        /// CreateSyncImage.
        /// </summary>
        private Image ReadOriginalImageData()
        {
            Image originalImage;

            #region 原始图片字节
            try
            {
                // In device mode the source is read from _iphone, the source device, never from
                // _targetIPhone.
                if (_isToDevice)
                {
                    if (_iphone == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (!_iphone.ItemExists(_sourceImgPath))
                        {
                            Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - SourceImgPath No Exists. failed 2!");
                            return null;
                        }

                        // The path is filtered only after the existence check, and the filtered
                        // value replaces _sourceImgPath for later calls.
                        _sourceImgPath = FilterImagePath(_sourceImgPath);
                        IPhoneFile iphoneFile_Source = new IPhoneFile(_iphone, _sourceImgPath, OpenMode.Read);
                        try
                        {
                            imgByte = new byte[iphoneFile_Source.Length];
                            iphoneFile_Source.Read(imgByte, 0, imgByte.Length);
                        }
                        finally
                        {
                            iphoneFile_Source.Close();
                        }
                    }
                }
                else
                {
                    if (!File.Exists(_sourceImgPath))
                    {
                        Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - SourceImgPath No Exists!");
                        return null;
                    }
                    // The local file is only read; it is opened with Read access and
                    // ReadWrite sharing.
                    using (FileStream fileStream = new FileStream(_sourceImgPath, FileMode.Open,
                        FileAccess.Read,
                        FileShare.ReadWrite))
                    using (BinaryReader binaryReader = new BinaryReader(fileStream))
                    {
                    imgByte = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
                    binaryReader.Close();
                    fileStream.Close();
                    }
                }

                // An empty read counts as failure; sourceoffset is changed only when data was
                // actually read.
                if (imgByte != null && imgByte.Length !=0)
                {
                    sourceoffset = imgByte.Length;//设置偏移量 填充3141类型
                }
                else
                {
                    Trace.TraceError("Error:CreatePhotoAirlock[WriterImage] - Source Image Read Faild!");
                    return null;
                }
            }
            catch (Exception exp)
            {
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}",
                    exp.StackTrace, exp.Message));
                // Clearing imgByte makes the check below return null, so an exception is treated
                // the same as a missing file.
                imgByte = null;
            }

            if (imgByte == null)
            {
                return null;
            }

            #endregion

            originalImage = null;
            try
            {
                // The picture is decoded from a copy held in memory, so imgByte stays exactly the
                // source bytes written later, not a re-encoded image. The decoded picture is copied
                // into a bitmap of its own, which does not need the stream once it is closed.
                using (MemoryStream ms = new MemoryStream(imgByte))//格式化原图
                using (Image decodedImage = Image.FromStream(ms))
                {
                    originalImage = new Bitmap(decodedImage);
                }
            }
            catch (Exception exp)
            {
                originalImage = null;
                Trace.TraceError("Convet Byte To Image Is Failed. 3141 - UsuallyAirlock, Exception:" + exp.Message);
            }

            return originalImage;
        } 
        #endregion

        #region 原始图片裁切以及压缩
        /// <summary>
        /// Returns the square crop scaled to controlWidth by controlHeight when either original
        /// side exceeds its limit. Examples: 4000x3000 is cropped to 3000x3000 and scaled to
        /// 400x400; 300x600 is cropped to 300x300 and enlarged to 400x400; 300x300 returns
        /// the 300x300 crop unscaled.
        /// </summary>
        private Image GetOriginalCutScalingThumb(Image originalImage, int controlWidth, int controlHeight)
        {
            Image cutImage = CutOriginalImage(originalImage);
            if (cutImage == null)
            {
                return null;
            }
            Image scaleThumb = null;
            // The branch is chosen from the uncropped size, but scaling is applied to the crop.
            if (originalImage.Width > controlWidth)
            {
                int width = controlWidth;
                // The expression reduces to controlWidth, so this branch requests a square; for
                // example, 3000·400/3000 = 400.
                int height = (cutImage.Height * controlWidth) / cutImage.Height;
                scaleThumb = PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(cutImage, width, height);
            }
            else if (originalImage.Height > controlHeight)
            {
                // Likewise reduces to controlHeight, so the request is square as well.
                int width = (cutImage.Width * controlHeight) / cutImage.Width;
                int height = controlHeight;
                scaleThumb = PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(cutImage, width, height);
            }
            else
            {
                // Returns the square crop unscaled, as an object separate from originalImage.
                scaleThumb = cutImage;
            }

            if (scaleThumb != cutImage)
            {
                cutImage.Dispose();
            }

            return scaleThumb;
        }
        #endregion

        #region 原始图片处理类
        /// <summary>
        /// First scales to f_width+6 by f_heigth, then rescales that result to f_heigth by
        /// f_heigth. Returns null if the first step fails. ImageName is not used.
        /// </summary>
        private Bitmap CreateSmallImg(Image originalImage, int f_width, int f_heigth, string ImageName)
        {
            Bitmap bitmap1 = null;
            Bitmap bitmap = PhotoSpecialAirlock_ipad2.SuchAsScalingSmallImage(originalImage, f_width + 6, f_heigth);//注意偏移量
            if (bitmap != null)
            {
                // Reduces to f_heigth; for example, with f_heigth 158, a 164-pixel-wide bitmap
                // gives 164·158/164 = 158.
                int width = (bitmap.Width * f_heigth) / bitmap.Width;
                int height = f_heigth;
                bitmap1 = (Bitmap)PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(bitmap, width, height);
                bitmap.Dispose();
            }
            return bitmap1;
        }

        /// <summary>
        /// Crops to a square whose side is the shorter dimension, as 16-bit RGB555. The "H" or "W"
        /// argument tells GenerateResizedImage which side was used.
        /// </summary>
        private Image CutOriginalImage(Image originalImage)
        {
            Image resultImage = null;
            // A square input is not wider than tall, so it takes the "W" branch.
            if (originalImage.Width > originalImage.Height)
            {
                resultImage = PhotoSpecialAirlock_ipad2.GenerateResizedImage(originalImage, originalImage.Height, originalImage.Height, "", PixelFormat.Format16bppRgb555, "H",false);
            }
            else
            {
                resultImage = PhotoSpecialAirlock_ipad2.GenerateResizedImage(originalImage, originalImage.Width, originalImage.Width, "", PixelFormat.Format16bppRgb555, "W", false);
            }
            return resultImage;
        }

        #endregion

        #region sum4140
        /// <summary>
        /// All five thumbnail methods follow this pattern with their own side length; every branch
        /// requests an f_width by f_heigth square. Here the side is 158, so a 400x400 input takes
        /// the first branch.
        /// </summary>
        private byte[] Createithmb_4140_Image(Image originalImage, int compressWidth, int compressHeight)
        {
            string fileName = string.Format(OutPutFolder, "4140_158X158.jpg");

            byte[] fileArray = null;
            int f_width = 158;
            int f_heigth = 158;
            Bitmap resultImage = null;
            
            #region 创建缩略图
            if (compressWidth > f_width)
            {
                int width = f_width;
                // Reduces to f_width, giving 158x158.
                int height = (compressHeight * f_width) / compressHeight;
                resultImage = PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(originalImage, width, height);
            }
            else if (compressHeight > f_heigth)
            {
                int width = (compressWidth * f_heigth) / compressWidth;
                int height = f_heigth;
                resultImage = PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(originalImage, width, height);
            }
            else
            {
                // Inputs no larger than 158 in either direction are scaled up through
                // CreateSmallImg.
                resultImage = CreateSmallImg(originalImage, 158, 158, "4140_158X158.jpg");
            }

            #endregion

            // When IsOutPut is set, a copy of the thumbnail is saved under OutPutFolder using the
            // file name built above.
            if (IsOutPut && resultImage != null)
            {
                resultImage.Save(fileName);
            }

            // Only this method checks for a null bitmap before converting; a null result becomes a
            // null array, which CreateSyncImage treats as failure.
            if (resultImage != null)
            {
                fileArray = GetByteData(resultImage);
                resultImage.Dispose();
            }

            return fileArray;
        }

        #endregion

        #region sum4031
        /// <summary>
        /// The side is 336, so a 400x400 input is reduced to 336x336 in the first branch; inputs of
        /// 336 or less go through CreateSmallImg.
        /// </summary>
        private byte[] Createithmb_4031_Image(Image originalImage, int compressWidth, int compressHeight)
        {
            string fileName = string.Format(OutPutFolder, "4031_336X336.jpg");

            int f_width = 336;
            int f_heigth = 336;

            Bitmap resultImage = null;
            #region 创建缩略图
            if (compressWidth > f_width)
            {
                int width = f_width;
                int height = (compressHeight * f_width) / compressHeight;
                resultImage = PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(originalImage, width, height);
            }
            else if (compressHeight > f_heigth)
            {
                int width = (compressWidth * f_heigth) / compressWidth;
                int height = f_heigth;
                resultImage = PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(originalImage, width, height);
            }
            else
            {
                resultImage = CreateSmallImg(originalImage, 336, 336, "4031_336X336.jpg");
            }
            #endregion

            if (IsOutPut)
            {
                resultImage.Save(fileName);
            }

            byte[] byte_img_4031 = GetByteData(resultImage);
            if (resultImage != null)
                resultImage.Dispose();
            return byte_img_4031;
        }

        #endregion

        #region sum4131---缩略图
        /// <summary>
        /// The side is 120, the smallest of the four numbered sizes, so any compressImage wider
        /// than 120 takes the first branch.
        /// </summary>
        private byte[] Createithmb_4131_Image(Image originalImage, int compressWidth, int compressHeight)
        {
            string fileName = string.Format(OutPutFolder, "4131_120X120.jpg");

            int f_width = 120;
            int f_heigth = 120;

            Bitmap resultImage = null;
            #region 创建缩略图
            if (compressWidth > f_width)
            {
                int width = f_width;
                int height = (compressHeight * f_width) / compressHeight;
                resultImage = PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(originalImage, width, height);
            }
            else if (compressHeight > f_heigth)
            {
                int width = (compressWidth * f_heigth) / compressWidth;
                int height = f_heigth;
                resultImage = PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(originalImage, width, height);
            }
            else
            {
                resultImage = CreateSmallImg(originalImage, 120, 120, "4131_120X120.jpg");
            }
            #endregion

            if (IsOutPut)
            {
                resultImage.Save(fileName);
            }

            byte[] byte_img_4131 = GetByteData(resultImage);
            if (resultImage != null)
                resultImage.Dispose();
            return byte_img_4131;
        }
        #endregion

        #region sum4132---缩略图
        /// <summary>
        /// The side is 240; a 400x400 input takes the first branch and is reduced to 240x240.
        /// </summary>
        private byte[] Createithmb_4132_Image(Image originalImage, int compressWidth, int compressHeight)
        {
            string fileName = string.Format(OutPutFolder, "4132_240X240.jpg");

            int f_width = 240;
            int f_heigth = 240;

            Bitmap resultImage = null;
            #region 创建缩略图
            if (compressWidth > f_width)
            {
                int width = f_width;
                int height = (compressHeight * f_width) / compressHeight;
                resultImage = PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(originalImage, width, height);
            }
            else if (compressHeight > f_heigth)
            {
                int width = (compressWidth * f_heigth) / compressWidth;
                int height = f_heigth;
                resultImage = PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(originalImage, width, height);
            }
            else
            {
                resultImage = CreateSmallImg(originalImage, 240, 240, "4132_240X240.jpg");
            }
            #endregion

            if (IsOutPut)
            {
                resultImage.Save(fileName);
            }

            byte[] byte_img_4132 = GetByteData(resultImage);
            if (resultImage != null)
                resultImage.Dispose();
            return byte_img_4132;
        }
        #endregion

        #region sum32X32
        /// <summary>
        /// Produces the 32x32 image; the saved copy is named with 4032 even though thumbDict and
        /// the trailer refer to this size as 32.
        /// </summary>
        private byte[] Createithmb_32_Image(Image originalImage, int compressWidth, int compressHeight)
        {
            string fileName = string.Format(OutPutFolder, "4032_32X32.jpg");

            int f_width = 32;
            int f_heigth = 32;
            Bitmap resultImage = null;
            #region 创建缩略图
            if (compressWidth > f_width)
            {
                int width = f_width;
                int height = (compressHeight * f_width) / compressHeight;
                resultImage = PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(originalImage, width, height);
            }
            else if (compressHeight > f_heigth)
            {
                int width = (compressWidth * f_heigth) / compressWidth;
                int height = f_heigth;
                resultImage = PhotoSpecialAirlock_ipad2.iPadSuchAsScalingImage(originalImage, width, height);
            }
            else
            {
                resultImage = CreateSmallImg(originalImage, 32, 32, "4032_32X32.jpg");
            }

            #endregion

            if (IsOutPut)
            {
                resultImage.Save(fileName);
            }

            byte[] byte_img_32 = GetByteData(resultImage);
            if (resultImage != null)
                resultImage.Dispose();
            return byte_img_32;
        }

        #endregion
    }
}
