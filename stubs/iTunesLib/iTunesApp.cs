/*
 * Stand-in for the iTunes COM type library (the automation server of iTunes for Windows), which no
 * registry serves and which needs iTunes installed. It declares only what calriVio.Core.iTunes calls and does not
 * declare itself: the application object (iTunesApp) with the members calriVio.Core.iTunes uses, its browser window,
 * the library source and IITObject. calriVio.Core.iTunes keeps the interop interfaces it embeds (src/iTunesLib);
 * these files are compiled into the same assembly, calriVio.Core.iTunes, as embedded interop types
 * are, because their members return those interfaces.
 * Creating the application object finds no iTunes, as on a PC without it: it fails with the COM
 * error "class not registered" (REGDB_E_CLASSNOTREG), so no library is open and calriVio.Core.iTunes's own
 * no-iTunes paths run. No member of the application object is ever reached.
 */
using System;
using System.Runtime.InteropServices;

namespace iTunesLib
{
    /// <summary>
    /// The iTunes application object. new iTunesApp() creates an iTunesApplication.
    /// </summary>
    [ComImport, Guid("89AD6A0F-6547-4B94-9CBB-C56A7511D249"), CoClass(typeof(iTunesApplication))]
    public interface iTunesApp
    {
        IITBrowserWindow BrowserWindow { get; }

        string LibraryXMLPath { get; }

        IITLibraryPlaylist LibraryPlaylist { get; }

        IITSource LibrarySource { get; }

        IITPlaylist CreatePlaylist(string playlistName);

        void Quit();

        event _IiTunesEvents_OnQuittingEventEventHandler OnQuittingEvent;
    }

    /// <summary>
    /// Base of the objects iTunes hands out; calriVio.Core.iTunes calls none of its own members.
    /// </summary>
    public interface IITObject
    {
    }

    public interface IITSource : IITObject
    {
        IITPlaylistCollection Playlists { get; }
    }

    public interface IITBrowserWindow
    {
        bool Maximized { set; }

        bool Minimized { set; }

        bool Visible { set; }

        bool Zoomed { set; }
    }

    /// <summary>
    /// The class behind new iTunesApp(). iTunes is not installed here, so creating it always fails
    /// the way COM does for a class that is not registered.
    /// </summary>
    public class iTunesApplication
    {
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        public iTunesApplication()
        {
            throw new COMException("Retrieving the COM class factory for the iTunes application failed: class not registered (iTunes is not installed).", REGDB_E_CLASSNOTREG);
        }
    }
}
