/*
 * Holds one artwork image's key, pixel width and height, and raw bytes as a plain settable data
 * holder with no behaviour of its own; the key starts empty, the sizes start at zero, and the byte
 * array stays null until it is set.
 */
using System.Windows;
using System.Windows.Controls;
using calriVio.Core.iPhoneConnector;

namespace calriVio.Core.iPhoneData.Parsers
{
    public class BookArtworkModel
    {

        private string _artworkKey="";
        private int _artworkWidth=0;
        private int _artworkHeight = 0;
        private byte[] _artworkByte;

        public string ArtworkKey {
            get { return _artworkKey; }
            set { _artworkKey = value; }
        }

        public int ArtworkWidth {
            get { return _artworkWidth; }
            set { _artworkWidth = value; }
        }

        public int ArtworkHeight {
            get { return _artworkHeight; }
            set { _artworkHeight = value; }
        }

        /// <summary>
        /// The getter returns the same array reference that was set, so changes made through it are
        /// seen by every holder of that array.
        /// </summary>
        public byte[] ArtworkByte
        {
            get { return _artworkByte; }
            set { _artworkByte = value; }
        }
        public BookArtworkModel()
        {
            
        }
    }
}
