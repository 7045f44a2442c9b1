/*
 * Maps a USB vendor ID string to a brand name using a fixed table filled in the constructor.
 * GetBrand takes the text after the first underscore of an ID such as VID_0BB4, lowercases it and
 * looks it up, returning an empty string for blank input or unknown codes.
 */
using System.Collections.Generic;

namespace Core.AndroidConnect.USB.Brand
{
    /// <summary>
    /// 品牌字典。
    /// </summary>
    public class BrandTool
    {
        /// <summary>
        /// Keys are four-character lower-case hex codes; several codes map to the same brand, so a
        /// brand name does not identify one code.
        /// </summary>
        Dictionary<string, string> resDict;

        public BrandTool()
        {
            // Add throws on a repeated key, so each vendor code can appear only once in the table.
            resDict = new Dictionary<string, string>();

            resDict.Add("0489", "Foxconn");
            resDict.Add("1782", "Ivvi");
            resDict.Add("04c5", "Fujitsu");
            resDict.Add("201e", "Haier");
            resDict.Add("2116", "KT Tech");
            resDict.Add("0482", "Kyocera");
            resDict.Add("1d4d", "Pegatron");
            resDict.Add("0471", "Philips");
            resDict.Add("04da", "PMC-Sierra");
            resDict.Add("1f53", "SK Telesys");
            resDict.Add("04dd", "Sharp");
            resDict.Add("054c", "Sony");
            resDict.Add("2340", "Teleepoch");
            resDict.Add("0930", "Toshiba");
            resDict.Add("9bb5", "ViVo");
            resDict.Add("29a9", "Smartisan");

            resDict.Add("0502", "ACER");
            resDict.Add("1f3a", "ALLWINNER");
            resDict.Add("1b8e", "AMLOGIC");

            resDict.Add("0b05", "ASUS");
            resDict.Add("413c", "Dell Streak 7");
            resDict.Add("091e", "ASUS");
            resDict.Add("271d", "GIONEE");
            resDict.Add("18d1", "GOOGLE");
            resDict.Add("109b", "HISENSE");
            resDict.Add("0bb4", "HTC");
            resDict.Add("12d1", "HUAWEI");
            resDict.Add("046d", "HUAWEI");
            resDict.Add("24e3", "K_TOUCH");
            resDict.Add("17ef", "LENOVO");
            resDict.Add("2006", "LENOVO");
            resDict.Add("1004", "LG");
            resDict.Add("25e3", "LUMIGON");
            resDict.Add("22b8", "MOTOROLA");
            resDict.Add("0e8d", "MediaTek");

            resDict.Add("0409", "NEC");
            resDict.Add("0955", "NVIDIA");
            resDict.Add("22d9", "OPPO");
            resDict.Add("2d95", "vivo");
            resDict.Add("2257", "OTGV");
            resDict.Add("10a9", "PANTECH");
            resDict.Add("05c6", "QUALCOMM");
            resDict.Add("2207", "ROCKCHIP");
            resDict.Add("04e8", "SAMSUNG");
            resDict.Add("0fce", "SONY");
            resDict.Add("2717", "XIAOMI");
            resDict.Add("0a9d", "XIAOMI");
            resDict.Add("2916", "YOTADEVICES");
            resDict.Add("1ebf", "YULONG_COOLPAD");
            resDict.Add("19d2", "ZTE");

            resDict.Add("2a45", "MeiZu");
            resDict.Add("2a70", "OnePlus");
            resDict.Add("2ae5", "Fairphone");
            resDict.Add("2b0e", "LeShi");
            resDict.Add("29d5", "DOOV");
            resDict.Add("2b4c",  "ZUK");
            resDict.Add("0fca",  "BlackBerry(Priv)");
            resDict.Add("2c73",  "360N4");
            resDict.Add("2e04",  "Nokia");
            resDict.Add("2e17",  "PH");
           
        }

        /// <summary>
        /// Callers receive the brand exactly as stored, in mixed casing, so string comparisons must
        /// match that spelling.
        /// </summary>
        public string GetBrand(string vid)
        {
            if (string.IsNullOrWhiteSpace(vid))
            {
                return "";
            }
            // VID_0BB4 gives the key 0bb4; a non-blank input with no underscore makes the [1]
            // index throw IndexOutOfRangeException.
            if (resDict.ContainsKey(vid.Split('_')[1].ToLower()))
            {
                return resDict[vid.Split('_')[1].ToLower()];
            }
            return "";
        }
    }
}
