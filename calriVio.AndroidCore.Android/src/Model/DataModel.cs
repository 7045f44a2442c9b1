/*
 * Defines the data shapes exchanged with the phone's helper app, plus plain holders for scanned
 * devices, trust entries and USB device details. The classes hold no logic beyond one computed
 * property. The HTTP layer fills or reads them by the names in their DataMember attributes, which
 * keep the wire names independent of the C# property names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace calriVio.AndroidCore.Android.Model
{
    /// <summary>
    /// Sent to tell the phone whether to restore its default SMS app, under the serialized key
    /// resetDefaultSMSApp.
    /// </summary>
    [DataContract]
    public class HttpResetDefaultSMSAppTrack
    {
        [DataMember(Name = "resetDefaultSMSApp")]
        public bool resetDefaultSMSApp { get; set; }
    }

    /// <summary>
    /// Ids to delete, grouped by kind: single SMS, MMS and whole threads. Each list stays null
    /// unless assigned, so the caller decides whether an unused kind goes out as null or as an
    /// empty list.
    /// </summary>
    [DataContract]
    public class HttpDeleteSMSTrack
    {
        [DataMember(Name = "sms_ids")]
        public List<string> sms_ids { get; set; }

        [DataMember(Name = "mms_ids")]
        public List<string> mms_ids { get; set; }

        [DataMember(Name = "threads_ids")]
        public List<string> threads_ids { get; set; }
    }

    /// <summary>
    /// Carries the phone's boolean answer to an SMS insert.
    /// </summary>
    [DataContract]
    public class HttpInsertSMSResultTrack
    {
        [DataMember(Name = "result")]
        public bool result { get; set; }
    }

    public class HttpVideoModelList
    {
        [DataMember(Name = "list")]
        public List<HttpVideoModel> list { get; set; }
    }

    public class HttpVideoModel
    {
        //相册Id
        [DataMember(Name = "albumId")]
        public string albumId { get; set; }
        public string albumName { get; set; }

        //视频创建时间
        [DataMember(Name = "createTime")]
        public long createTime { get; set; }
        //时长
        [DataMember(Name = "duration")]
        public double duration { get; set; }
        //视频Id
        [DataMember(Name = "id")]
        public String id { get; set; }
        //视频名称
        [DataMember(Name = "name")]
        public String name { get; set; }
        //视频大小
        [DataMember(Name = "size")]
        public long size { get; set; }
        //视频缩略图路径
        [DataMember(Name = "thumbnailUrl")]
        public string thumbnailUrl { get; set; }
        //视频文件的正式路径
        [DataMember(Name = "url")]
        public string url { get; set; }

        /// <summary>
        /// Computed on every read from url through HttpTools.GetExtension, so it follows url
        /// whenever url changes and has no setter or stored value of its own.
        /// </summary>
        public string extension
        {
            get
            {
                return calriVio.AndroidCore.Android.Utility.HttpTools.GetExtension(url);
            }
        }
        //视频文件的影子路径（备用路径）
        [DataMember(Name = "downloadUrl")]
        public string downloadUrl { get; set; }
    }

    /// <summary>
    /// The can-flags tell the caller which delete and import actions the phone permits for this
    /// album.
    /// </summary>
    [DataContract]
    public class HttpVideoAlbumModel
    {
        //相册Id，该值固定，作为查询的Key值
        [DataMember(Name = "albumId")]
        public String albumId { get; set; }
        //能否删除相册里的视频
        [DataMember(Name = "canDelete")]
        public bool canDelete { get; set; }
        //能否直接删除相册
        [DataMember(Name = "canDeleteBucket")]
        public bool canDeleteBucket { get; set; }
        //能否向相册导入视频
        [DataMember(Name = "canImport")]
        public bool canImport { get; set; }
        //相册里的视频文件个数
        [DataMember(Name = "count")]
        public int count { get; set; }
        //相册名称
        [DataMember(Name = "name")]
        public String name { get; set; }
        //相册缩略图
        [DataMember(Name = "thumbnailUrl")]
        public String thumbnailUrl { get; set; }
    }

    /// <summary>
    /// Wraps the ids of videos to delete under the key delVideoData; each entry carries only an id.
    /// </summary>
    public class HttpDeleteVideoList
    {
        [DataMember(Name = "delVideoData")]
        public List<HttpDeleteVideoModel> delVideoData { get; set; }
    }

    public class HttpDeleteVideoModel
    {
        [DataMember(Name = "id")]
        public String id { get; set; }
    }

    /// <summary>
    /// Names the target album and file name for a video upload within the session given by
    /// sessionId.
    /// </summary>
    public class HttpUploadVideoRequest
    {
        [DataMember(Name = "sessionId")]
        public string sessionId { get; set; }
        //相册Id
        [DataMember(Name = "albumId")]
        public string albumId { get; set; }
        //视频文件名
        [DataMember(Name = "fileName")]
        public string fileName { get; set; }
    }

    /// <summary>
    /// Holds one device found by a scan, together with its connection data and two flags.
    /// </summary>
    public class RadarScanModel
    {
        private string deviceName;

        public ConnectData ConnectDevice { get; set; }

        public bool IsAndroidDevice { get; set; }

        public bool IsAlreadyConnected { get; set; }

        public string DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }
    }

    public class TrustData
    {
        public string deviceName { get; set; }
        public string serviceId { get; set; }
    }

    /// <summary>
    /// USB identity split into vendor id, product id and serial number. All three start as empty
    /// strings, so reads return "" rather than null until a caller assigns null.
    /// </summary>
    public class UsbDeviceInfo
    {
        private string _vid = "";
        private string _pid = "";
        private string _serialnumber = "";

        public string Vid
        {
            get { return _vid; }
            set { _vid = value; }
        }

        public string Pid
        {
            get { return _pid; }
            set { _pid = value; }
        }

        public string Serialnumber
        {
            get { return _serialnumber; }
            set { _serialnumber = value; }
        }
    }

    /// <summary>
    /// Fields of one Plug and Play device entry. ClassGuid is a value type and reads as Guid.Empty
    /// until set, while the string fields start as null.
    /// </summary>
    public class UsbPnPEntityInfo
    {
        public string PNPDeviceID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Service { get; set; }

        public string Status { get; set; }

        public string VPid { get; set; }

        public Guid ClassGuid { get; set; }

        public string SerialNumber { get; set; }

        public string Caption { get; set; }
    }
}
