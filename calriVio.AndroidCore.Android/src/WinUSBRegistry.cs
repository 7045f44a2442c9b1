/*
 * Classifies a phone's USB driver state by its vendor ID, using the HKLM registry and a PnP entity
 * list supplied by the caller. CheckWinUSBDebugModelStatus tries the entity list first, then the
 * instance IDs under the WinUSB service's Enum key, and falls back to GetWinADBDriverStatus when
 * both fail. GetWinUSBRegistryData and GetWinADBDriverStatus walk the same USB enum tree from
 * vendor key to instance key. One looks for a WinUSB Service value and the other for an ADB-like
 * device description. Keys and values are matched to the VID by case-insensitive substring, and
 * every result is an integer status code except the ADB check, which returns a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calriVio.AndroidCore.Android.Model;
using System.Text.RegularExpressions;

namespace calriVio.AndroidCore.Android
{
    public static class WinUSBRegistry
    {
        /// <summary>
        /// Returns null for empty input, and otherwise a VID token or empty. Example:
        /// `USB\VID_1234&amp;PID_5678` matches the regex and gives `VID_1234`, which has no '&amp;'
        /// and contains VID, so it is returned whole.
        /// </summary>
        private static string GetVIDValue(string VPID)
        {
            if (string.IsNullOrEmpty(VPID))
            {
                return null;
            }

            string vidValue = "";
            Match match = Regex.Match(VPID, @"VID_[0-9|A-F]{4}");
            if (match.Success)
            {
                vidValue = match.Value;
            }

            // When no uppercase token matches, the whole input is split on '&' and the first part
            // containing VID or vid is taken, so `vid_abcd&pid_0001` gives `vid_abcd`; input with
            // no such part returns empty.
            if(string.IsNullOrEmpty(vidValue))
            {
                vidValue = VPID;
            }

            string vid = "";
            if (vidValue.Contains("&"))
            {
                string[] vidStrs = vidValue.Split(new string[] { "&" }, StringSplitOptions.RemoveEmptyEntries);
                if (vidStrs != null && vidStrs.Count() > 0)
                {
                    foreach (string item in vidStrs)
                    {
                        if (item.Contains("VID") || item.Contains("vid"))
                        {
                            vid = item;
                            break;
                        }
                    }
                }
            }
            else if (vidValue.Contains("VID") || vidValue.Contains("vid"))
            {
                vid = vidValue;
            }
            return vid;
        }


        //检测WINUSB是否已经开启调试模式
        public static int CheckWinUSBDebugModelStatus(string VPID, List<UsbPnPEntityInfo> usbPnpEntityList)
        {
            if(string.IsNullOrEmpty(VPID) || usbPnpEntityList == null)
            {
                //参数不合法
                return (int)QueryWinServiceDebugStatus.AD_DEV_CHECK_SEVERROR;
            }

            // Unlike GetVIDValue, this check needs an uppercase `VID_` followed by four hex digits
            // and returns the error code otherwise; the token is lowercased for the substring test
            // against registry values below.
            string vidValue = "";
            Match match = Regex.Match(VPID, @"VID_[0-9|A-F]{4}");
            if (match.Success)
            {
                vidValue = match.Value;
            }
            else
            {
                return (int)QueryWinServiceDebugStatus.AD_DEV_CHECK_SEVERROR;
            }

            string vid = vidValue.ToLower();
            string registryPath = @"SYSTEM\CurrentControlSet\Services\WINUSB\Enum";
            int flag = 0;
            // Any entity whose name or description contains adb or ADB counts, whatever its VID.
            // Only when none exists is the first entity with service WINUSB or winusb tested, and
            // it counts unless HDB appears in its name or description.
            UsbPnPEntityInfo usbInfo = usbPnpEntityList.Find(x => x.Name.Contains("adb") || x.Name.Contains("ADB") || x.Description.Contains("adb") || x.Description.Contains("ADB"));
            if(usbInfo != null)
            {
                flag++;
            }
            else
            {
                usbInfo = usbPnpEntityList.Find(x => x.Service == "WINUSB" || x.Service == "winusb");
                if (usbInfo != null)
                {
                    if (!usbInfo.Description.Contains("HDB") && !usbInfo.Name.Contains("HDB") )
                    {
                        flag++;
                    }
                }
            }
            // The registry pass runs only when the entity list gave no match.
            if(flag <= 0)
            {
                Microsoft.Win32.RegistryKey regKey = null;
                try
                {
                    // The values under the WinUSB service's Enum key hold device instance IDs,
                    // next to the Count and NextInstance bookkeeping values that the loop skips.
                    regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryPath);
                    if (regKey != null)
                    {
                        string[] valueNames = regKey.GetValueNames();
                        if (valueNames == null || valueNames.Count() == 0)
                        {
                            // An Enum key with no values returns the error code at once and never
                            // reaches the ADB fallback below.
                            return (int)QueryWinServiceDebugStatus.AD_DEV_CHECK_SEVERROR;
                        }
                        List<string> devIdList = new List<string>();
                        foreach (string valueName in valueNames)
                        {
                            if(valueName == "Count" || valueName == "NextInstance")
                            {
                                continue;
                            }

                            object value = regKey.GetValue(valueName);
                            if(value == null)
                            {
                                continue;
                            }
                            string valueStr = value.ToString();
                            // An instance ID qualifies when it contains the VID in any case, for
                            // example `vid_1234` within `USB\VID_1234&PID_5678\ABC`.
                            if (!string.IsNullOrEmpty(valueStr) && valueStr.ToLower().Contains(vid))
                            {
                                //获取设备id
                                devIdList.Add(valueStr);
                            }
                        }
                        if (devIdList != null || devIdList.Count > 0)
                        {
                            foreach (var item in devIdList)
                            {
                                // Each collected ID is compared with PNPDeviceID exactly, ignoring
                                // case. The first WinUSB-service entity without HDB in its name or
                                // description sets the flag and ends the search.
                                UsbPnPEntityInfo device =  usbPnpEntityList.Find(u => u.PNPDeviceID.ToLower() == item.ToLower());
                                if (device != null && !string.IsNullOrEmpty(device.Service) && device.Service.ToLower() == "winusb")
                                {
                                    if (!device.Description.Contains("HDB") && !device.Name.Contains("HDB"))
                                    {
                                        flag++;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }
                finally
                {
                    if (regKey != null) regKey.Close();
                    regKey = null;
                }
            }
            // When neither pass found a match, an empty ADB result gives the collect-way error.
            // Any non-empty ADB result, even an error string, falls through to AD_DEV_NOT_COLLECT.
            if (flag <= 0 && string.IsNullOrEmpty(GetWinADBDriverStatus(VPID,usbPnpEntityList)))
            {
                return (int)QueryWinServiceDebugStatus.AD_DEV_WINUSB_COLLECT_WAYERROR;
            }

            return flag > 0 ? (int)QueryWinServiceDebugStatus.AD_DEV_WINUSB_COLLECT_SUCCESS : (int)QueryWinServiceDebugStatus.AD_DEV_NOT_COLLECT;
        }

        //检测是否安装winusbKERNEL 驱动
        public static int GetWinUSBRegistryData(string VPID, List<UsbPnPEntityInfo> usbPnpEntityList)
        {
            if (string.IsNullOrEmpty(VPID))
            {
                return (int)QueryWinServiceDebugStatus.AD_DEV_CHECK_SEVERROR;
            }

            // GetVIDValue's fallback accepts forms the strict regex rejects, such as lowercase
            // `vid_abcd`, so this check takes looser input than CheckWinUSBDebugModelStatus.
            string vid = GetVIDValue(VPID);
            if (string.IsNullOrEmpty(vid))
            {
                return (int)QueryWinServiceDebugStatus.AD_DEV_CHECK_SEVERROR;
            }

            bool isFind = false;
            // Subkeys here are named by hardware ID, for example `VID_1234&PID_5678`, with
            // instance keys beneath them. Every subkey whose name contains the VID is collected,
            // so all product IDs of one vendor are searched.
            string registryPath = @"SYSTEM\CurrentControlSet\Enum\USB";
            Microsoft.Win32.RegistryKey regKey = null;
            try
            {
                regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryPath);
            }
            catch (Exception)
            {

            }
            if (regKey != null)
            {
                string lowerVid = vid.ToLower();
                List<string> PNPIdList = new List<string>();
                string[] subkeyNames = regKey.GetSubKeyNames();
                regKey.Close();
                // An empty subkey list is reported as a read error.
                if (subkeyNames == null || subkeyNames.Count() == 0)
                {
                    return (int)QueryWinServiceDebugStatus.AD_DEV_CHECK_SEVERROR;
                }
                foreach (string item in subkeyNames)
                {
                    // For example, the lowercase token `vid_1234` matches the key
                    // `VID_1234&PID_5678`.
                    if (!string.IsNullOrEmpty(item) && item.ToLower().Contains(lowerVid))
                    {
                        PNPIdList.Add(item);
                    }
                }
                if (PNPIdList != null && PNPIdList.Count > 0)
                {
                    bool isFindSer = false;
                    foreach (string item in PNPIdList)
                    {
                        // isFindSer ends both loops at the first instance whose Service value
                        // contains winusb.
                        if (isFindSer)
                        {
                            break;
                        }
                        string regPath = registryPath + @"\" + item;
                        using (Microsoft.Win32.RegistryKey regDevicePath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPath))
                        if (regDevicePath != null)
                        {
                            string[] regDevicePathSubkeyNames = regDevicePath.GetSubKeyNames();
                            if (regDevicePathSubkeyNames != null && regDevicePathSubkeyNames.Count() > 0)
                            {
                                foreach (string regDevicePathSubkeyName in regDevicePathSubkeyNames)
                                {
                                    if (isFindSer)
                                    {
                                        break;
                                    }
                                    string subItemPath = regPath + @"\" + regDevicePathSubkeyName;

                                    using (Microsoft.Win32.RegistryKey regDevicePathSubItem = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subItemPath))
                                    if (regDevicePathSubItem != null)
                                    {
                                        string[] regDevicePathSubItemValueNames = regDevicePathSubItem.GetValueNames();
                                        if (regDevicePathSubItemValueNames != null && regDevicePathSubItemValueNames.Count() > 0)
                                        {
                                            // Instances without a Service value are skipped, and
                                            // the lowercase substring test accepts any service
                                            // name that contains winusb.
                                            if (regDevicePathSubItemValueNames.ToList().Contains("Service"))
                                            {
                                                object value = regDevicePathSubItem.GetValue("Service");
                                                if (value != null)
                                                {
                                                    string valueStr = value.ToString();
                                                    if (!string.IsNullOrEmpty(valueStr))
                                                    {
                                                        valueStr = valueStr.ToLower();
                                                        // For example, a Service value of WinUSB becomes
                                                        // winusb and matches.
                                                        if (valueStr.Contains("winusb"))
                                                        {
                                                            isFindSer = true;
                                                            isFind = true;
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    // Reaching this point means some vendor key matched the VID, so the answer is
                    // installed or not installed; when no vendor key matches, the error code is
                    // returned instead.
                    if (isFind)
                    {
                        return (int)QueryWinServiceDebugStatus.AD_DEV_WINUSBKERNEL_INSTALL_SUCCESS;
                    }
                    else
                    {
                        return (int)QueryWinServiceDebugStatus.AD_DEV_WINUSBKERNEL_NOT_INSTALL;
                    }

                }
                else
                {
                    return (int)QueryWinServiceDebugStatus.AD_DEV_CHECK_SEVERROR;
                }
            }
            // Also returned when the USB enum key could not be opened.
            return (int)QueryWinServiceDebugStatus.AD_DEV_CHECK_SEVERROR;

        }

        //检测是否安装ADB驱动
        //返回值： PNPID-安装成功

        public static string GetWinADBDriverStatus(string VPID, List<UsbPnPEntityInfo> usbPnpEntityList)
        {
            // The result is the matching vendor key name on success, empty when vendor keys exist
            // but no description matches, or the fixed strings "0001" and "0002" from the branches
            // below.
            if (string.IsNullOrEmpty(VPID))
            {
                //参数不合法
                return "0001";
            }

            string vid = GetVIDValue(VPID);
            if (string.IsNullOrEmpty(vid))
            {
                //参数转换不合法
                return "0001";
            }

            string isADBInstall = "";
            string registryPath = @"SYSTEM\CurrentControlSet\Enum\USB";
            Microsoft.Win32.RegistryKey regKey = null;
            try
            {
                regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryPath);
            }
            catch (Exception)
            {

            }
            if (regKey != null)
            {
                string lowerVid = vid.ToLower();
                List<string> PNPIdList = new List<string>();
                string[] subkeyNames = regKey.GetSubKeyNames();
                regKey.Close();
                if (subkeyNames == null || subkeyNames.Count() == 0)
                {
                    //打开注册表失败
                    return "0001";
                }
                foreach (string item in subkeyNames)
                {
                    if (!string.IsNullOrEmpty(item) && item.ToLower().Contains(lowerVid))
                    {
                        PNPIdList.Add(item);
                    }
                }
                if (PNPIdList != null && PNPIdList.Count > 0)
                {
                    bool isFindSer = false;
                    foreach (string item in PNPIdList)
                    {
                        if (isFindSer)
                        {
                            break;
                        }
                        string regPath = registryPath + @"\" + item;
                        using (Microsoft.Win32.RegistryKey regDevicePath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPath))
                        if (regDevicePath != null)
                        {
                            string[] regDevicePathSubkeyNames = regDevicePath.GetSubKeyNames();
                            if (regDevicePathSubkeyNames != null && regDevicePathSubkeyNames.Count() > 0)
                            {
                                foreach (string regDevicePathSubkeyName in regDevicePathSubkeyNames)
                                {
                                    if (isFindSer)
                                    {
                                        break;
                                    }
                                    string subItemPath = regPath + @"\" + regDevicePathSubkeyName;

                                    using (Microsoft.Win32.RegistryKey regDevicePathSubItem = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subItemPath))
                                    if (regDevicePathSubItem != null)
                                    {
                                        string[] regDevicePathSubItemValueNames = regDevicePathSubItem.GetValueNames();
                                        if (regDevicePathSubItemValueNames != null && regDevicePathSubItemValueNames.Count() > 0)
                                        {
                                            if (regDevicePathSubItemValueNames.ToList().Contains("DeviceDesc"))
                                            {
                                                object value = regDevicePathSubItem.GetValue("DeviceDesc");
                                                if (value != null)
                                                {
                                                    string valueStr = value.ToString();
                                                    if (!string.IsNullOrEmpty(valueStr))
                                                    {
                                                        valueStr = valueStr.ToLower();
                                                        // A description counts when its lowercase form
                                                        // contains any of these four substrings; for
                                                        // example, `Android Composite ADB Interface` matches
                                                        // three of them.
                                                        if (valueStr.Contains("oem") || valueStr.Contains("android composite") || valueStr.Contains("interface") || valueStr.Contains("adb"))
                                                        {

                                                            // The first matching description ends both loops
                                                            // even when the entity lookup below fails, so later
                                                            // instances are not tried.
                                                            isFindSer = true;

                                                            // PNPID is `vendorKey\instanceKey`, for example
                                                            // `VID_1234&PID_5678\ABC123`, and it matches when it
                                                            // appears within an entity's PNPDeviceID, ignoring
                                                            // case.
                                                            string PNPID = item + @"\" + regDevicePathSubkeyName;
                                                            UsbPnPEntityInfo info = usbPnpEntityList.Find(u => u.PNPDeviceID.ToLower().Contains(PNPID.ToLower()));
                                                            // On a hit the result is the vendor key name only,
                                                            // not the instance path.
                                                            if (info != null)
                                                            {
                                                                //说明已经安装ADB
                                                                isADBInstall = item;
                                                            }
                                                            else
                                                            {
                                                                //没有找到安装的ADB设备，安装驱动失败
                                                                isADBInstall = "0002";
                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    // An empty result here means vendor keys matched the VID but none of their
                    // instance descriptions matched.
                    return isADBInstall;
                }
                else
                {
                    //查询USBELement失败
                    return "0001";
                }
            }
            // Also returned when the USB enum key could not be opened.
            return "0001";
        }
    }
}
