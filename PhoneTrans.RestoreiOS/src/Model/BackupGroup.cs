/*
 * An album or playlist of a media folder's info file: its name and the file names it holds.
 */
using System.Collections.Generic;

namespace PhoneTrans.RestoreiOS.Model
{
    public class BackupGroup
    {
        public string Name { get; set; }
        public List<string> Child { get; set; } = new List<string>();
    }
}
