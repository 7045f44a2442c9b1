/*
 * Abstract description of a connected device: derived classes supply identity, capacity and
 * version values through the abstract members, and this base turns the version string, the device
 * family and a few stored flags into yes/no answers about supported media and database hashing.
 * The support getters read Version, IsIosDevice and Family every time they are called rather than
 * caching, so their answers follow whatever the derived class reports at that moment. Setters on
 * the flag-backed properties only store the private flag, and the getters then combine it with the
 * iOS check or the parsed version. The only state kept here is those flags, the time zone offset,
 * the family index and a few values assigned within the assembly.
 */
using System;
using System.Collections.Generic;
using PhoneTrans.Enums;
using calriVio.Core.iPhoneData.Parsers.Artwork;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData.Converter.MediaEntity;


namespace calriVio.Core.iPhoneData.IPodDevice.FileSystems
{
    /// <summary>
    /// Derived types must implement every abstract member, and since the only constructor is
    /// protected, instances exist only through those derived types.
    /// </summary>
    public abstract class IDeviceInfo
    {
        private bool _isShuffle = false;
        private bool _isSupportVideo = false;
        private bool _isSupportHEIC = false;
        private bool _isSupportiTunesU = false;
        internal bool _isairsync = false;
        private long _timeZoneOffsetFromUTC = 0;

        /// <summary>
        /// True when the iTunes U flag is set, or when the device is iOS and its version is at
        /// least 5.0. It reads the raw _isSupportiTunesU field rather than the IsSupportiTunesU
        /// property, so an iOS device on 4.3 with the flag unset gives false even though
        /// IsSupportiTunesU reports true for it.
        /// </summary>
        public bool NeedHashABChkSum
        {
            get
            {
                bool result = false;
                
                if (this._isSupportiTunesU)
                {
                    result = true;
                }
                else if (this.IsIosDevice && !string.IsNullOrEmpty(this.Version) && new Version(this.Version) >= new Version("5.0"))
                {
                    result = true;
                }

                return result;
            }
        }

        public abstract Exception ReadException { get; }
        public abstract string DeviceName { get; set; }
        public abstract bool IsEncryption { get; set; }
        public abstract string FirewireId { get; }
        public abstract string SerialNumber { get; }
        public abstract string DeviceColor { get; set; }
        public abstract PhoneTrans.Enums.DeviceData.DeviceTypeEnum DeviceType { get; set; }
        public abstract string PhoneNumber { get; set; }
        public abstract string TotalVolume { get; set; }
        public abstract string SerialNumberForHashing { get; }
        public abstract IPodFamily Family { get; }
        public abstract int DeviceScreenAppCount { get; }
        public abstract int DeviceHomeAppCount { get; }
        public abstract int FamilyId { get; }
        public abstract List<SupportedArtworkFormat> SupportedArtworkFormats { get; }
        public abstract List<SupportedArtworkFormat> SupportedPhotoFormats { get; }
        public abstract string RawDeviceDescriptor { get; }
        public abstract string Version { get; set; }
        public abstract string LatestVersion { get; set; }
        public abstract string ProType { get; set; }
        public abstract bool BarreyCharging { get; set; }
        public abstract long CurrentCapacity { get; set; }
        public abstract long TotalDataAvailable { get; set; }
        public abstract long TotalDataCapacity { get; set; }
        public abstract long TotalDiskCapacity { get; set; }
        public abstract long TotalSystemAvailable { get; set; }
        public abstract long TotalSystemCapacity { get; set; }
        public abstract long MobileApplicationUsage { get; set; }
        public abstract long UniqueChipID { get; set; }
        public abstract bool IsIosDevice { get; }
        public abstract bool IsSupportiPodcast { get; }
        public abstract bool IsAirSync { get; }
        public abstract bool IsSupportPlaylist { get; }
        public abstract bool IsWifiConnection { get; }
        public abstract bool IsNoSaveCDB { get; internal set; }
        public virtual bool IsShuffle
        {
            get { return _isShuffle; }
            set { _isShuffle = value; }
        }

        public virtual bool IsSupportVideo
        {
            get 
            {
                // iOS devices always report video support whatever the stored flag holds, so the
                // setter only changes the answer for non-iOS devices.
                if (this._isSupportVideo || IsIosDevice)
                    return true;
                else
                    return false;
            }
            set { _isSupportVideo = value; }
        }

        /// <summary>
        /// This needs both the stored flag and a parsed major version of 11 or more. For example,
        /// "11.2" with the flag set gives true, while "10.3.3" gives false even with the flag set.
        /// A Version that fails TryParse, including null or empty, gives false.
        /// </summary>
        public virtual bool isSupportHEIC
        {
            get
            {
                Version deviceVer = null;
                if (System.Version.TryParse(Version, out deviceVer))
                {
                    if(deviceVer.Major >= 11 && _isSupportHEIC)
                    {
                        return true;
                    }

                    return false;
                }
                return false;
            }
            set { _isSupportHEIC = value; }
        }
        
        /// <summary>
        /// Movies, TV shows and music videos all defer to IsSupportVideo, so overriding
        /// IsSupportVideo alone changes all three answers.
        /// </summary>
        public virtual bool IsSupportMovie
        {
            get { return IsSupportVideo; }
        }

        public virtual bool IsSupportTVShow
        {
            get { return IsSupportVideo; }
        }

        /// <summary>
        /// In this base, audiobooks and music are reported as supported for every device; only an
        /// override can narrow that.
        /// </summary>
        public virtual bool IsSupportAudioBook
        {
            get { return true; }
        }

        public virtual bool IsSupportMV
        {
            get { return IsSupportVideo; }
        }

        public virtual bool IsSupportMusic
        {
            get { return true; }
        }

        public virtual bool IsSupportIBook
        {
            get {
                if (IsIosDevice)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// True for any iOS device, or for a non-iOS device whose flag has been set through the
        /// setter.
        /// </summary>
        public virtual bool IsSupportiTunesU
        {
            get 
            {
                if (IsIosDevice || this._isSupportiTunesU)
                    return true;
                else
                    return false;
            }
            set { this._isSupportiTunesU = value; }
        }

        public virtual bool IsSupportRingtone
        {
            get 
            {
                // The version comparison is strictly greater than, so "4.0" gives false. "4.0.1"
                // gives true, because Version("4.0") has an undefined build component that
                // compares below build 1. As in NeedHashABChkSum, Version is checked for null or
                // empty before it is parsed here.
                if (this.IsIosDevice && !string.IsNullOrEmpty(this.Version) && (new Version(this.Version) > new Version("4.0")))
                {
                    // Only the families listed below return true. Any other family, including ones
                    // added to IPodFamily later, falls to the default branch and returns false.
                    switch (this.Family)
                    {
                        case IPodFamily.iPod_Touch_4:
                        case IPodFamily.iPod_Touch_5:
                        case IPodFamily.iPod_Touch_6:
                        case IPodFamily.iPod_Touch_7:
                        case IPodFamily.iPhone_3GS:
                        case IPodFamily.iPhone_4:
                        case IPodFamily.iPhone_4S:
                        case IPodFamily.iPhone_5:
                        case IPodFamily.iPhone_5C:
                        case IPodFamily.iPhone_5S:
                        case IPodFamily.iPhone_6:
                        case IPodFamily.iPhone_6_Plus:
                        case IPodFamily.iPhone_6S:
                        case IPodFamily.iPhone_6S_Plus:
                        case IPodFamily.iPhone_SE:
                        case IPodFamily.iPhone_7:
                        case IPodFamily.iPhone_7_Plus:
                        case IPodFamily.iPhone_8:
                        case IPodFamily.iPhone_8_Plus:
                        case IPodFamily.iPhone_SE_GEN2:
                        case IPodFamily.iPhone_X:
                        case IPodFamily.iPhone_XR:
                        case IPodFamily.iPhone_XS:
                        case IPodFamily.iPhone_XS_Max:
                        case IPodFamily.iPhone_11:
                        case IPodFamily.iPhone_11_Pro:
                        case IPodFamily.iPhone_11_Pro_Max:

                        case IPodFamily.iPad_1:
                        case IPodFamily.iPad_2:
                        case IPodFamily.iPad_3:
                        case IPodFamily.iPad_4:
                        case IPodFamily.iPad_Air:
                        case IPodFamily.iPad_Air2:
                        case IPodFamily.iPad_Air3:
                        case IPodFamily.iPad_Air4:
                        case IPodFamily.iPad_mini:
                        case IPodFamily.iPad_mini_2:
                        case IPodFamily.iPad_mini_3:
                        case IPodFamily.iPad_mini_4:
                        case IPodFamily.iPad_mini_5:
                        case IPodFamily.iPad_5:
                        case IPodFamily.iPad_6:
                        case IPodFamily.iPad_7:
                        case IPodFamily.iPad_8:

                        case IPodFamily.iPad_Pro_12_9_GEN1:
                        case IPodFamily.iPad_Pro_9_7_GEN1:
                        case IPodFamily.iPad_Pro_12_9_GEN2:
                        case IPodFamily.iPad_Pro_10_5_GEN2:
                        case IPodFamily.iPad_Pro_11_GEN2:
                        case IPodFamily.iPad_Pro_12_9_GEN3:
                        case IPodFamily.iPad_Pro_11_GEN3:
                        case IPodFamily.iPad_Pro_12_9_GEN4:
                            return true;
                        default:
                            return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The backing field is never assigned in this class, so the base implementation returns
        /// its initial 0 unless a derived type overrides the property.
        /// </summary>
        public virtual long TimeZoneOffsetFromUTC
        {
            get { return this._timeZoneOffsetFromUTC; }
        }

        /// <summary>
        /// The internal setters here and on FriendlyName, FamilyIndex and ISIOS5Sync mean only code
        /// in the same assembly can assign these values. They start as null, 0 or false until that
        /// code runs.
        /// </summary>
        public DeviceEntity iDeviceEntity { get; internal set; }
        public string FriendlyName { get; internal set; }
        private int _familyIndex = 0;
        public int FamilyIndex
        {
            get { return this._familyIndex; }
            internal set { this._familyIndex = value; }
        }
        public bool ISIOS5Sync { get; internal set; }

        /// <summary>
        /// The constructor does no work, so every flag starts false and the offset and family index
        /// start at 0 until setters or overrides change them.
        /// </summary>
        protected IDeviceInfo()
        {

        }
    }
}
