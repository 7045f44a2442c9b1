/*
 * Shape of the album listing JSON; albums stays null when the response lacks that key.
 */
using System.Collections.Generic;

namespace calriVio.Core.GoogleManage.Model.photo
{
    public class Albums
    {
        public List<AlbumsItem> albums { get; set; }
    }
}
