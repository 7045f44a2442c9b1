/*
 * Base class shared by the playlist and track wrappers. It holds the static automation application
 * object that every instance uses, the library state, and the media, app and book folder paths.
 * Subclasses call InitiTunesInstence in their constructors before any library call.
 * GetiTunesFileSavePath finds the folder beside the library file and creates the media folders
 * inside it. Because itApp is static, all instances share one connection, and the quitting handler
 * clears it for all of them at once.
 */
using System;
using System.IO;
using System.Diagnostics;
using iTunesLib;

namespace calriVio.Core.iTunes.iTunesLibCom
{
    public abstract partial class iTunesLibCOM
    {
        /// <summary>
        /// PlaylistCOM.CheckPlayListIsExist reads this; when it is Failed, that method returns
        /// false without touching the player.
        /// </summary>
        private iTunesLibState _libState;

        public iTunesLibState LibState
        {
            get { return _libState; }
            set { _libState = value; }
        }

        private string _saveMediaPath;

        public string SaveMediaPath
        {
            get { return _saveMediaPath; }
            set { _saveMediaPath = value; }
        }
        private string _saveAppPath;

        public string SaveAppPath
        {
            get { return _saveAppPath; }
            set { _saveAppPath = value; }
        }
        /// <summary>
        /// Starts empty, while the media and app paths start null; all three keep these values if
        /// the library folder is never found.
        /// </summary>
        private string _saveBookPath = "";

        public string SaveBookPath
        {
            get { return _saveBookPath; }
            set { _saveBookPath = value; }
        }
        /// <summary>
        /// Shared by every instance and subclass, so reconnecting or clearing it affects them all.
        /// </summary>
        public static iTunesApp itApp;


        /// <summary>
        /// 释放iTunesApp
        /// </summary>
        private void ItApp_OnQuittingEvent()
        {
            // Drops the shared reference when the player quits; CheckPlayListIsExist tests for
            // this null before using the object.
            itApp = null;
        }

        /// <summary>
        /// 控制iTunes窗口状态
        /// </summary>
        /// <param name="windowType">窗口状态 (最大化(Maximized),最小化(Minimized),可见(Visible),缩放(Zoomed))</param>
        /// <param name="SetVal">true/false</param>
        public bool ControliTunesBrowserWindow(WindowType windowType, bool SetVal)
        {
            // Returns true only when one of the four listed window types was set; any other value,
            // or a COM call that throws, gives false.
            bool ret = false;
            if (itApp != null && itApp.BrowserWindow != null)
            {
                try
                {
                    {
                        switch (windowType)
                        {
                            case WindowType.Maximized:
                                itApp.BrowserWindow.Maximized = SetVal;
                                ret = true;
                                break;
                            case WindowType.Minimized:
                                itApp.BrowserWindow.Minimized = SetVal;
                                ret = true;
                                break;
                            case WindowType.Visible:
                                itApp.BrowserWindow.Visible = SetVal;
                                ret = true;
                                break;
                            case WindowType.Zoomed:
                                itApp.BrowserWindow.Zoomed = SetVal;
                                ret = true;
                                break;
                        }
                    }
                }
                catch (Exception)
                {
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Both subclasses implement this by minimizing the browser window through
        /// ControliTunesBrowserWindow.
        /// </summary>
        public abstract bool SetiTunesWindowMinmized();

        /// <summary>
        /// Connects the shared application object when there is none and finds the media folders
        /// beside the library. Where iTunes can't be started (not installed) the error is traced,
        /// itApp stays null and LibState is Failed.
        /// </summary>
        public void InitiTunesInstence()
        {
            try
            {
                if (itApp == null)
                {
                    itApp = new iTunesApp();
                    itApp.OnQuittingEvent += ItApp_OnQuittingEvent;
                }
                GetiTunesFileSavePath();
                LibState = iTunesLibState.Success;
            }
            catch (Exception ex)
            {
                LibState = iTunesLibState.Failed;
                Trace.TraceError("Init iTunes App error: " + ex.Message);
            }
        }

        /// <summary>
        /// 获取Itunes库文件路径
        /// </summary>
        private void GetiTunesFileSavePath()
        {
            //取iTunesLibrary.xml路径，没有则自己查找
            string iTunesLibraryPath = "";
            try
            {
                // Reading LibraryXMLPath can throw, so an error is traced and treated as an empty
                // path, which triggers the fallback lookup.
                iTunesLibraryPath = itApp.LibraryXMLPath;
            }
            catch (Exception ex)
            {
                iTunesLibraryPath = "";
                Trace.TraceError("Get iTunesLibrary Xml file exception:" + ex.Message);
            }
            if (string.IsNullOrEmpty(iTunesLibraryPath))
            {
                // Only the directory of the path is used later, so either library file serves to
                // locate the media folders.
                iTunesLibraryPath = Util.UtilTool.GetiTunesLibraryItlFilePath();
            }

            if (!string.IsNullOrEmpty(iTunesLibraryPath))
            {
                // For example, a library at D:\Music\iTunes\iTunes Library.xml gives
                // D:\Music\iTunes\iTunes Media, with Music, Mobile Applications and Books folders
                // inside it.
                string iTunesDir = Path.GetDirectoryName(iTunesLibraryPath);
                if (!string.IsNullOrEmpty(iTunesDir) && Directory.Exists(iTunesDir))
                {
                    string iTunesMediaPath = Path.Combine(iTunesDir, "iTunes Media");
                    if (!Directory.Exists(iTunesMediaPath))
                    {
                        Directory.CreateDirectory(iTunesMediaPath);
                    }

                    this.SaveMediaPath = Path.Combine(iTunesMediaPath, "Music");
                    if (!Directory.Exists(SaveMediaPath))
                    {
                        Directory.CreateDirectory(SaveMediaPath);
                    }

                    this.SaveAppPath = Path.Combine(iTunesMediaPath, "Mobile Applications");
                    if (!Directory.Exists(SaveAppPath))
                    {
                        Directory.CreateDirectory(SaveAppPath);
                    }

                    this.SaveBookPath = Path.Combine(iTunesMediaPath, "Books");
                    if (!Directory.Exists(SaveBookPath))
                    {
                        Directory.CreateDirectory(SaveBookPath);
                    }
                }
                else
                {
                    // The save paths keep their earlier values here, so callers cannot tell a
                    // missing folder from an earlier success.
                    Trace.TraceError("iTunesLirary iTunes Directory Not Exist.");
                }
            }

        }

        public void CloseiTunesApp()
        {
            // Only forces a garbage collection so unreferenced COM wrappers get released; it
            // neither quits the player nor clears itApp.
            GC.Collect();
        }
    }
}
