/*
 * Backs up and regenerates the player's index file. Backup copies an existing file to the same
 * path plus .spbackup, overwriting any earlier copy. Generate truncates the file and lets a Header
 * built from the same player write it.
 */
using System.IO;

namespace calriVio.Core.iPhoneData.Parsers.iTunesSD
{
    class ITunesSD
    {
        private IPod _iPod;
        private Header _header;

        public ITunesSD(IPod iPod)
        {
            _iPod = iPod;
            _header = new Header(iPod);
        }

        public void Backup()
        {
            string backupPath = _iPod.FileSystem.ITunesSDPath;
            if(_iPod.FileSystem.FileExists(backupPath))
                File.Copy(backupPath, backupPath + ".spbackup", true);
        }
        public void Generate()
        {
            System.IO.BinaryWriter sw = new BinaryWriter(new FileStream(_iPod.FileSystem.ITunesSDPath, FileMode.Create, FileAccess.Write));
            try
            {
                _header.Write(sw);
                sw.Flush();
            }
            finally
            {
                sw.Close();
            }
        }
    }
}
