/*
 * Maps a USB vendor id, carried in an underscore-separated identifier string, to a brand name
 * through a fixed table built once per instance. The constructor fills the table with lowercase
 * four-digit hex keys. GetBrand takes the second segment of its input, lowercases it, and returns
 * the matching name or an empty string.
 */
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.USB;
using System;
using System.Collections.Generic;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Model.USB
{
    public class BrandTool
    {
        /// <summary>
        /// Keys are stored in lowercase and the dictionary uses its default case-sensitive
        /// comparer, so every lookup must lowercase the id first.
        /// </summary>
        private Dictionary<string, string> resDict;

        public BrandTool()
        {
            // Add throws on a repeated key, so each id can appear only once, while one brand may
            // own several ids, such as "12d1" and "046d" both giving "HUAWEI".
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
            // Brand names keep their own casing, so "9bb5" gives "ViVo" and "2d95" gives "vivo",
            // and callers comparing names should not rely on case.
            resDict.Add("9bb5", "ViVo");
            resDict.Add("29a9", "Smartisan");//锤子手机

            resDict.Add("0502", "ACER");//acer
            resDict.Add("1f3a", "ALLWINNER");//allwinner
            resDict.Add("1b8e", "AMLOGIC");//amlogic
            resDict.Add("0b05", "ASUS");//asus
            resDict.Add("413c", "Dell Streak 7");//dell streak 7
            resDict.Add("091e", "ASUS");// asus  Galaxy pad same id 091E
            resDict.Add("271d", "GIONEE");//gionee
            resDict.Add("18d1", "GOOGLE");//google
            resDict.Add("109b", "HISENSE");//Hisense
            resDict.Add("0bb4", "HTC");//htc
            resDict.Add("12d1", "HUAWEI");//huawei
            resDict.Add("046d", "HUAWEI");//huawei
            resDict.Add("24e3", "K_TOUCH");//k_touch
            resDict.Add("17ef", "LENOVO");//lenovo
            resDict.Add("2006", "LENOVO");//lenovo
            resDict.Add("1004", "LG");//lg
            resDict.Add("25e3", "LUMIGON");//lumigon
            resDict.Add("22b8", "MOTOROLA");//motorola
            resDict.Add("0e8d", "MediaTek");//mediaTek
            resDict.Add("0409", "NEC");//nec
            resDict.Add("0955", "NVIDIA");//nvidia
            resDict.Add("22d9", "OPPO");//oppo
            resDict.Add("2d95", "vivo");//vivo
            resDict.Add("2257", "OTGV");//otgv
            resDict.Add("10a9", "PANTECH");//pantech
            resDict.Add("05c6", "QUALCOMM");//qualcomm
            resDict.Add("2207", "ROCKCHIP");//rockchip
            resDict.Add("04e8", "SAMSUNG");//sumsung
            resDict.Add("0fce", "SONY");//sony
            resDict.Add("2717", "XIAOMI");//xiaomi
            resDict.Add("0a9d", "XIAOMI");//xiaomi
            resDict.Add("2916", "YOTADEVICES");//yotadevices
            resDict.Add("1ebf", "YULONG_COOLPAD");//yulong_coolpad
            resDict.Add("19d2", "ZTE");//zte
            resDict.Add("2a45", "MeiZu");
            resDict.Add("2a70", "OnePlus");
            resDict.Add("2ae5", "Fairphone");
            resDict.Add("2b0e", "LeShi");
            resDict.Add("29d5", "DOOV");
            resDict.Add("2b4c", "ZUK");
            resDict.Add("0fca", "BlackBerry(Priv)");
            resDict.Add("2c73", "360N4");
            resDict.Add("2e04", "Nokia");
            resDict.Add("2e17", "PH");
        }

        /// <summary>
        /// 利用vid获取到该设备的品牌
        /// </summary>
        /// <param name="vid">满足XXXX_XXXX</param>
        public string GetBrand(string vid)
        {
            // Null, empty or whitespace-only input returns the same empty string as an unknown
            // vendor, so callers cannot tell the two cases apart.
            if (string.IsNullOrWhiteSpace(vid))
            {
                return "";
            }

            // Example: "VID_12D1" splits into "VID" and "12D1", so index 1 is "12D1", which
            // lowercases to "12d1" and maps to "HUAWEI".
            string id = vid.Split('_')[1];

            if (resDict.ContainsKey(id.ToLower()))
            {
                return resDict[id.ToLower()];
            }
            // Ids missing from the table, including those in a different hex format, also end up
            // here.
            return "";
        }
    }
}
