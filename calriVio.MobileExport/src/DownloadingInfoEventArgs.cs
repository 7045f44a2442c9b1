/*
 * Progress payload for one file being exported, with the file's name, counts and an overall
 * percentage.
 */
namespace calriVio.MobileExport
{
    using calriVio.Utilities.PTApplication;
    using System;

    public class DownloadingInfoEventArgs
    {
        public string Name { get; set; }

        public int CurrentCount { get; set; }

        public int TotalCount { get; set; }

        /// <summary>
        /// Percent of all selected bytes, from 0 to 100; the iOS exporter sets only this field.
        /// </summary>
        public double Progress { get; set; }
    }
}
