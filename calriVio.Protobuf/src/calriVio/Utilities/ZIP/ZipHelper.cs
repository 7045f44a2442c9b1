/*
 * Unpacks the gzip-compressed bodies that a note record stores (NoteDataManager.AnalysisNoteData),
 * through the framework's GZipStream. Data that is not gzip makes GZipStream throw.
 */
using System.IO;
using System.IO.Compression;

namespace calriVio.Utilities.ZIP
{
    public static class ZipHelper
    {
        public static byte[] Decompress(byte[] data)
        {
            using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
