using System.Collections.Generic;

namespace calriVio.Service.AppQuery.Models
{
    /// <summary>
    /// A file or folder of an app's backed-up data, in a tree under "Root"; CurrentDirectory is
    /// the path of the folder that holds it.
    /// </summary>
    public class AppDataFileItem
    {
        public string Name { get; set; }

        /// <summary>
        /// "" for the top of the tree, so that the paths below it start at its name.
        /// </summary>
        public string CurrentDirectory { get; set; } = "";

        public bool IsFile { get; set; }

        /// <summary>
        /// Where the item lies on this computer.
        /// </summary>
        public string LocalBackupPath { get; set; }

        public List<AppDataFileItem> Child { get; set; } = new List<AppDataFileItem>();
    }
}
