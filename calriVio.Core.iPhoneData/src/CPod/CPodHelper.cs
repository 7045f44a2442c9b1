/*
 * Connection kind and a uint set of media values; AllTypes sets all 32 bits.
 */
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace calriVio.Core.iPhoneData.CPod
{
    public enum ConnectType
    {
        WiredConn,
        WirelessConn
    }

    public enum ReBindValueTypes : uint
    {
        None = 0,
        AllMedia = 1,
        Music = 2,
        Movie = 4,
        Tvshow = 8,
        MusicVideo = 16,
        Podcast = 32,
        ItunesU = 64,
        AudioBook = 128,
        /// <summary>
        /// 352 is 256+64+32, so an &amp; test also hits Podcast and ItunesU.
        /// </summary>
        Ringtone = 352,
        IBook = 800,
        AllTypes = 0xFFFFFFFF
    }
}
