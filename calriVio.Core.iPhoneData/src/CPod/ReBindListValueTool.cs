/*
 * Keeps a per-device bit field in IPod.ReBindListValue that marks which media categories need
 * their lists rebuilt. ResetReBindListValue builds the whole field from the media types just
 * synced, IsNeedReBindList tests a category's bits, and ReCalculateReBindValue clears them once
 * that category has been rebuilt. The bits are 0x1 AllMedia, 0x2 Music, 0x4 Movies, 0x8 TVShow,
 * 0x10 MusicVideo, 0x20 PodCasts, 0x40 iTunesU and 0x80 Audiobook. Ringtone uses 0x160 and iBooks
 * uses 0x320, and both overlap other categories. Category names are matched by exact,
 * case-sensitive equality.
 */
using calriVio.Core.iPhoneData.Parsers.iTunesDB;

namespace calriVio.Core.iPhoneData.CPod
{
    public static class ReBindListValueTool
    {
        /// <summary>
        /// Each branch ANDs the field with the complement of that category's mask from
        /// IsNeedReBindList, clearing only those bits. An unknown or null name changes nothing, and
        /// a second call with the same name leaves the value unchanged.
        /// </summary>
        public static void ReCalculateReBindValue(IPod Ipod, string CategoryName)
        {
            if (CategoryName == "Category_Music")
            {
                Ipod.ReBindListValue &= 0xFFFFFFFD;
            }
            else if (CategoryName == "Category_Movies")
            {
                Ipod.ReBindListValue &= 0xFFFFFFFB;
            }
            else if (CategoryName == "Category_MusicVideo")
            {
                Ipod.ReBindListValue &= 0xFFFFFFEF;
            }
            else if (CategoryName == "Category_PodCasts")
            {
                Ipod.ReBindListValue &= 0xFFFFFFDF;
            }
            else if (CategoryName == "Category_Ringtone")
            {
                // 0xFFFFFE9F clears 0x100, 0x40 and 0x20, so this also clears the iTunesU and
                // PodCasts flags. Starting from 0x163, the result is 0x003.
                Ipod.ReBindListValue &= 0xFFFFFE9F;
            }
            else if (CategoryName == "Category_TVShow")
            {
                Ipod.ReBindListValue &= 0xFFFFFFF7;
            }
            else if (CategoryName == "Category_Audiobook")
            {
                Ipod.ReBindListValue &= 0xFFFFFF7F;
            }
            else if (CategoryName == "Category_iTunesU")
            {
                Ipod.ReBindListValue &= 0xFFFFFFBF;
            }
            else if (CategoryName == "Category_iBooks")
            {
                // 0xFFFFFCDF clears 0x200, 0x100 and 0x20, so rebuilding iBooks also clears the
                // PodCasts flag and part of the Ringtone mask.
                Ipod.ReBindListValue &= 0xFFFFFCDF;
            }
            else if (CategoryName == "Category_AllMedia")
            {
                Ipod.ReBindListValue &= 0xFFFFFFFE;
            }
        }

        /// <summary>
        /// Returns true only when every bit of the category's mask is set. Unknown names return
        /// false.
        /// </summary>
        public static bool IsNeedReBindList(IPod Ipod, string CategoryName)
        {
            if (CategoryName == "Category_Music")
            {
                return (Ipod.ReBindListValue & 0x00000002U) == 0x00000002U;
            }
            else if (CategoryName == "Category_Movies")
            {
                return (Ipod.ReBindListValue & 0x00000004U) == 0x00000004U;
            }
            else if (CategoryName == "Category_MusicVideo")
            {
                return (Ipod.ReBindListValue & 0x00000010U) == 0x00000010U;
            }
            else if (CategoryName == "Category_PodCasts")
            {
                return (Ipod.ReBindListValue & 0x00000020U) == 0x00000020U;
            }
            else if (CategoryName == "Category_Ringtone")
            {
                // Ringtone needs 0x100, 0x40 and 0x20 all set. Once PodCasts or iTunesU has been
                // cleared, this returns false even though 0x100 remains set. For example, 0x163
                // becomes 0x143 after clearing PodCasts, and Ringtone then reads false.
                return (Ipod.ReBindListValue & 0x00000160U) == 0x00000160U;
            }
            else if (CategoryName == "Category_TVShow")
            {
                return (Ipod.ReBindListValue & 0x00000008U) == 0x00000008U;

            }
            else if (CategoryName == "Category_Audiobook")
            {
                return (Ipod.ReBindListValue & 0x00000080U) == 0x00000080U;
            }
            else if (CategoryName == "Category_iTunesU")
            {
                return (Ipod.ReBindListValue & 0x00000040U) == 0x00000040U;
            }
            else if (CategoryName == "Category_iBooks")
            {
                // iBooks needs 0x200, 0x100 and 0x20 together, so it shares 0x100 with Ringtone
                // and 0x20 with PodCasts.
                return (Ipod.ReBindListValue & 0x00000320U) == 0x00000320U;
            }
            else if (CategoryName == "Category_AllMedia")
            {
                return (Ipod.ReBindListValue & 0x00000001U) == 0x00000001U;
            }
            return false;
        }

        /// <summary>
        /// Replaces the field outright rather than merging into it, so flags left from an earlier
        /// sync are dropped. A null or empty array stores 0, meaning no category needs rebinding.
        /// </summary>
        public static void ResetReBindListValue(IPod Ipod, MediaType[] MediaTypes)
        {
            uint ReBindListValue = 0x0000;
            if (MediaTypes != null && MediaTypes.Length > 0)
            {
                // AllMedia is set whenever at least one type is passed, even if every type falls
                // to default. For example, {Audio, Ringtone} gives 0x1 | 0x2 | 0x160 = 0x163.
                ReBindListValue |= 0x00000001;

                foreach (MediaType MediaK in MediaTypes)
                {
                    switch (MediaK)
                    {
                        case MediaType.Audio:
                        case MediaType.AudioAndVideo:
                            {
                                ReBindListValue |= 0x00000002;
                                break;
                            }
                        case MediaType.Video:
                            {
                                ReBindListValue |= 0x00000004;
                                break;
                            }
                        case MediaType.PDFBooks:
                        case MediaType.Books:
                            {
                                ReBindListValue |= 0x00000320;
                                break;
                            }
                        case MediaType.Podcast:
                        case MediaType.VideoPodcast:
                            {
                                ReBindListValue |= 0x00000020;
                                break;
                            }
                        case MediaType.Audiobook:
                            {
                                ReBindListValue |= 0x00000080;
                                break;
                            }
                        case MediaType.MusicVideo:
                            {
                                ReBindListValue |= 0x00000010;
                                break;
                            }
                        case MediaType.TVShow:
                        case MediaType.TVAndMusic:
                            {
                                ReBindListValue |= 0x00000008;
                                break;
                            }
                        case MediaType.Ringtone:
                            {
                                ReBindListValue |= 0x00000160;
                                break;
                            }
                        case MediaType.iTunesU:
                        case MediaType.iTunesUVideo:
                        case MediaType.iTunesUGroup:
                            {
                                ReBindListValue |= 0x00000040;
                                break;
                            }
                        // Types not listed add no category bit, but AllMedia stays set.
                        default:
                            {
                                break;
                            }
                    }
                }

            }
            // Assigned even for null or empty input, which clears any pending flags.
            Ipod.ReBindListValue = ReBindListValue;
        }

    }
}
