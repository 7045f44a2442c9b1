/*
 * Holds one installed app's details for display and transfer: names, app and document sizes, icon
 * bytes, identifiers, version and minimum OS, sharing settings and store metadata. It is a plain
 * property bag with no behavior. Most properties default to null or zero. UIDeviceFamily and
 * Folder start non-null, and a few setters are internal.
 */
using System;
using System.Collections.Generic;

namespace calriVio.Core.iTunesSupport.Application
{
    public class ApplicationEntry
    {
        public String AppName { get; set; }
        private string _listType = "";
        public string ListType 
        {
            get { return _listType; }
            set { _listType = value; }
        }
        /// <summary>
        /// Application size, kept separately from DocumentSize.
        /// </summary>
        public long AppSize
        {
            get;
            set;
        }

        public long DocumentSize
        {
            get;
            set;
        }
        public byte[] AppIcon
        {
            get;
            set;
        }
        public byte[] AppIconbyte {
            get;
            set;
        }
        public string AppKey { 
            get;
            set;
        }
        /// <summary>
        /// Internal setter, so only code in this assembly can mark an entry as an Apple app.
        /// </summary>
        public bool IsApple
        {
            get;
            internal set;
        }
        public string Version
        {
            get;
            set;
        }
        public string ShortVersion
        {
            get;
            set;
        }
        /// <summary>
        /// Internal setter, so only code in this assembly assigns the store track id.
        /// </summary>
        public int TrackId
        {
            get;
            internal set;
        }
        public string MinimumOSVersion
        {
            get;
            set;
        }
        public bool AppShareOpen
        {
            get;
            set;
        }
        public string ShareGroupName {
            get;
            set;
        }
        public string DTPlatformName
        {
            get;
            set;
        }
        public string PurchaseDate
        {
            get;
            set;
        }
        /// <summary>
        /// Starts as an empty list, so readers can enumerate it without a null check unless a
        /// caller sets null.
        /// </summary>
        private List<object> _uiDeviceFamily  = new List<object>();
        public List<object> UIDeviceFamily 
        {
            get { return _uiDeviceFamily; }
            set { _uiDeviceFamily = value; }
        }
        /// <summary>
        /// Internal setter; unlike UIDeviceFamily it has no initializer and is null until assigned.
        /// </summary>
        public List<object> AppGroupKey
        {
            get;
            internal set;
        }

        /// <summary>
        /// Starts as a fresh object rather than null, so Folder is never null unless a caller
        /// assigns null.
        /// </summary>
        private System.Object _folder = new Object();
        public System.Object Folder 
        {
            get { return _folder; }
            set { _folder = value; }
        }
        public byte[] iTunesMetadata {
            get;
            set;
        }
        public string AppType
        {
            get;
            set;
        }
        public string Copyright
        {
            get;
            set;
        }
        public List<object> CFBundleDocumentTypes
        {
            get;
            set;
        }
        public long[] SupportDeivce {
            get;
            set;
        }
        public string AppGenreID
        {
            get;
            set;
        }
        public string AppStoreID
        {
            get;
            set;
        }
        public string AppStroreFront
        {
            get;
            set;
        }
        public string DisplayName
        {
            get;
            set;
        }
        public object IconModedate
        {
            get;
            set;
        }
        public string APPSignerIdentity
        {
            get;
            set;
        }
        public int MainColor
        {
            get;
            set;
        }
    }
}
