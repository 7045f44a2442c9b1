/*
 * The device's home screen, through SpringBoard's service (com.apple.springboardservices): the
 * icon layout, app icons and the wallpaper. InitAppIconSpringBoard opens the service for the calls
 * below, CloseAppIconconnect closes it.
 */
using System.Collections.Generic;
using System.IO;

namespace calriVio.Core.iPhoneConnector
{
    public partial class IPhone
    {
        private ServiceClient _springBoard;

        public bool InitAppIconSpringBoard()
        {
            CloseAppIconconnect();
            var client = new ServiceClient(this);
            if (client.Start("com.apple.springboardservices") != 0)
            {
                return false;
            }
            _springBoard = client;
            return true;
        }

        public void CloseAppIconconnect()
        {
            _springBoard?.Close();
            _springBoard = null;
        }

        /// <summary>The icon layout: the dock, then each page, as SpringBoard gives it; null when it can't be read.</summary>
        public List<object> GetAppIconState()
        {
            return SpringBoardSend(new Dictionary<string, object> { { "command", "getIconState" }, { "formatVersion", "2" } }) ? _springBoard.Receive() as List<object> : null;
        }

        public bool SetAppIconState(List<object> iconState)
        {
            return iconState != null && SpringBoardSend(new Dictionary<string, object> { { "command", "setIconState" }, { "iconState", iconState } });
        }

        /// <summary>An app's icon as PNG; null when there is none.</summary>
        public byte[] GetAppIconDatas(string appKey)
        {
            return SpringBoardSend(new Dictionary<string, object> { { "command", "getIconPNGData" }, { "bundleId", appKey } }) ? Png(_springBoard.Receive()) : null;
        }

        /// <summary>Saves the home screen's wallpaper as PNG at path; false when there is none.</summary>
        public bool getHomeScreenWallpaper(string path)
        {
            byte[] png = SpringBoardSend(new Dictionary<string, object> { { "command", "getHomeScreenWallpaperPNGData" } }) ? Png(_springBoard.Receive()) : null;
            if (png == null)
            {
                return false;
            }
            File.WriteAllBytes(path, png);
            return true;
        }

        /// <summary>
        /// The apps on the home screen by bundle id with their names; their ids are added to keys.
        /// deletedApps is left as it is: the layout does not tell which apps are being removed.
        /// </summary>
        public Dictionary<string, string> GetAppKeyAndDisplayName(ref List<string> keys, ref Dictionary<string, string> deletedApps)
        {
            var names = new Dictionary<string, string>();
            AddIcons(GetAppIconState(), names);
            foreach (string key in names.Keys)
            {
                if (!keys.Contains(key))
                {
                    keys.Add(key);
                }
            }
            return names;
        }

        /// <summary>Walks the layout (pages, folders and their lists) for app icons.</summary>
        private static void AddIcons(object item, Dictionary<string, string> names)
        {
            if (item is List<object> items)
            {
                foreach (object child in items)
                {
                    AddIcons(child, names);
                }
            }
            else if (item is Dictionary<string, object> icon)
            {
                if (icon.TryGetValue("iconLists", out object lists))
                {
                    AddIcons(lists, names);
                }
                else if ((icon.TryGetValue("bundleIdentifier", out object id) || icon.TryGetValue("displayIdentifier", out id)) && id != null)
                {
                    names[id.ToString()] = icon.TryGetValue("displayName", out object name) ? name?.ToString() : id.ToString();
                }
            }
        }

        private bool SpringBoardSend(Dictionary<string, object> command)
        {
            return _springBoard != null && _springBoard.Send(command);
        }

        private static byte[] Png(object answer)
        {
            return answer is Dictionary<string, object> values && values.TryGetValue("pngData", out object png) ? png as byte[] : null;
        }
    }
}
