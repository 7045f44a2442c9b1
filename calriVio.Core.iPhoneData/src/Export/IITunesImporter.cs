/*
 * An importer into iTunes, exposing a CanImport flag, a per-file import paired with its Track,
 * playlist selection and a finish call.
 */
namespace calriVio.Core.iPhoneData.Export
{
    using calriVio.Core.iPhoneData.Parsers.iTunesDB;

    public interface IITunesImporter
    {
        // Properties
        bool CanImport { get; }

        // Methods
        void FinishImport();
        void ImportFile(string filePath, Track iPodTrack);
        void SetActivePlaylist(string playlistName);
    }
}
