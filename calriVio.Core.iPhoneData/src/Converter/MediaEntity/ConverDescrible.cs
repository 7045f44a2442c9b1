/*
 * Holds one conversion's source file path and its MediaFile properties, plus the video bit rate
 * and size as display strings.
 */
using System;
namespace calriVio.Core.iPhoneData.Converter.MediaEntity
{
   public class ConverDescrible
    {
       private MediaFile _mediaFileInfo;
       public String FilePath
       {
           get { return _filePath; }
           set { _filePath = value; }
       }
       public MediaFile MediaFileInfo
       {
           get { return _mediaFileInfo; }
           set { _mediaFileInfo = value; }
       }
       public String VedeoBitrate
       {
           get { return _vedeoBitrate; }
           set { _vedeoBitrate = value; }
       }
       public String VedeoSize
       {
           get { return _vedeoSize; }
           set { _vedeoSize = value; }
       }

       private String _filePath = "";          //视频原文件路径对象
       private String _vedeoBitrate = "";            //比特率(683kbps)
       /// <summary>
       /// Video size as text, empty until set like the other string fields.
       /// </summary>
       private String _vedeoSize = ""; 
    
    }
}
