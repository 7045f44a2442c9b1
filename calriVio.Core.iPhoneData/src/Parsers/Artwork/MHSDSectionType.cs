/*
 * An internal enum of section types numbered from 1, so a zero-valued MHSDSectionType matches no
 * named member.
 */
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.Parsers.Artwork;

namespace calriVio.Core.iPhoneData.Parsers.Artwork
{
    internal enum MHSDSectionType
    {
        Images = 1,
        Albums = 2,
        Files = 3
    };
}
