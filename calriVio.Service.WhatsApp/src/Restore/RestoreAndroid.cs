/*
 * Restores a WhatsApp backup onto an Android device over an HTTP channel. It pushes the extracted
 * msgstore.db into the app's database folder, then uploads each media file under a
 * WhatsApp-relative path, raising UploadProgress as it goes. Finally it restarts the app through
 * adb. The constructor only stores the endpoint, device serial, backup folder and media list, and
 * Restore reads them in that order.
 */
using calriVio.AndroidCore.Android.AdbTool;
using calriVio.AndroidCore.Android.Communicate.Restore;
using calriVio.DB.WhatsApp.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace calriVio.Service.WhatsApp.Restore
{
    public class RestoreAndroid
    {
        private string _targetPath;
        private string _ipAndPort;
        private string _serialNumber;
        private List<WAMedia> _waMedias;
        /// <summary>
        /// Raised with a percentage and the name of the item just uploaded.
        /// </summary>
        public event Action<double, string> UploadProgress;

        public RestoreAndroid(string ipAndPort, string serialNumber, string targetPath, List<WAMedia> wAMedias)
        {
            _ipAndPort = ipAndPort;
            _serialNumber = serialNumber;
            _targetPath = targetPath;
            _waMedias = wAMedias;
        }

        /// <summary>
        /// 还原
        /// </summary>
        /// <returns></returns>
        public bool Restore()
        {
            String libPath = Path.Combine(_targetPath, "msgstore.db");
            if (new FileInfo(libPath).Exists)
            {

                HttpRestore httpRestore = new HttpRestore(_ipAndPort, true);
                if (httpRestore.UploadFile("", File.OpenRead(libPath), @"/data/data/com.fwhatsapp/databases/msgstore.db"))
                {

                    if (UploadProgress != null)
                        UploadProgress(30, "msgstore.db");

                    // The database upload counts as 30% and the media fill the remaining 70 in
                    // equal steps: with 4 media the second reports 2/4*70+30 = 65 and the last
                    // reaches 100. A double counter keeps the division fractional.
                    double index = 0;
                    foreach (WAMedia media in _waMedias)
                    {
                        index++;
                        var progress = (index / _waMedias.Count) * 70;
                        // Strips one leading separator so Path.Combine does not treat the path as
                        // rooted and drop _targetPath. The trimmed value is written back into the
                        // shared media object.
                        if (media.MediaLocalPath.StartsWith(@"\") || media.MediaLocalPath.StartsWith("/"))
                        {
                            media.MediaLocalPath = media.MediaLocalPath.Substring(1);
                        }

                        libPath = Path.Combine(_targetPath, media.MediaLocalPath);
                        // The iOS-derived target wins when the local file exists and
                        // iOSToAndroidPath is set. Otherwise the Android layout path is tried, and
                        // an item with neither file is skipped but still advances progress.
                        if (new FileInfo(libPath).Exists && !string.IsNullOrEmpty(media.iOSToAndroidPath))
                        {
                            httpRestore.UploadFile("", File.OpenRead(libPath), Path.Combine(@"WhatsApp", media.iOSToAndroidPath));
                        }
                        else if (new FileInfo(Path.Combine(_targetPath, media.AndroidToAndroidPath)).Exists)
                        {
                            libPath = Path.Combine(_targetPath, media.AndroidToAndroidPath);
                            httpRestore.UploadFile("", File.OpenRead(libPath), Path.Combine(@"WhatsApp", media.AndroidToAndroidPath));
                        }

                        if (UploadProgress != null)
                            UploadProgress(progress + 30, media.MediaLocalPath);

                    }
                }
            }
            else
            {
                Trace.TraceError("msgstore.db not exist,please check backup!");
                return false;
            }

            // Reached only when msgstore.db existed; stops com.fwhatsapp and then launches it with
            // its Main activity.
            AdbHelper.stopApp(_serialNumber, "com.fwhatsapp");
            AdbHelper.startApp(_serialNumber, "com.fwhatsapp", "com.whatsapp.Main");

            return true;
        }



    }
}
