/*
 * Carries the result of comparing a photo album's contents, giving the album, the removed photo
 * ids grouped by photo type, and the added photo ids, all fixed at construction.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData;

namespace calriVio.Core.iPhoneDataParsers.Photo
{
    public  class PhotoChangedEventArgs 
    {
        /// <summary>
        /// The constructor stores the references as passed, so later changes to these collections
        /// show through the event args.
        /// </summary>
        public PhotoChangedEventArgs(NewPhotoAlbum photoAlbum, Dictionary<PhotoTypeEnum, List<int>> removedItems, List<int> addedItems)
        {
            this.SourceAlbum = photoAlbum;
            this.RemovedPhotos = removedItems;
            this.AddedPhotos = addedItems;
        }
        public Dictionary<PhotoTypeEnum, List<int>> RemovedPhotos { get; private set; }

        public List<int> AddedPhotos { get; private set; }

        public NewPhotoAlbum SourceAlbum { get; private set; }
    }
}
