/*
 * Loads every photo and video of the account behind the stored auth on a background task, as the
 * calendar and contact loaders do: InitData clears IsLoadComplete, pages through the photo library
 * and sets IsLoadComplete again. CreteUniversalPhoto then turns the loaded items of one kind
 * (photos or videos) into a universal album, kept in universalPhotoAlbumDic under that kind.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Enum;
using calriVio.Core.GoogleManage.Model;
using calriVio.Core.GoogleManage.Models;
using calriVio.Utilities.ThreadOperation;
using Shared.BasicData;
using Shared.BasicData.Enums;

namespace calriVio.Core.GoogleManage.QueryData
{
    public class GoolgleAllPhoto : GoogleBase
    {
        public GoolgleAllPhoto(string GoogleID)
            : base(GoogleID)
        {
        }

        /// <summary>
        /// The library's items in the service's order; stays empty when the account is not signed in.
        /// </summary>
        public List<ItemMetaData> PhotoList = new List<ItemMetaData>();

        /// <summary>
        /// One album per kind that CreteUniversalPhoto was called for.
        /// </summary>
        public Dictionary<GoogleCloudEnum, UniversalPhotoAlbum> universalPhotoAlbumDic = new Dictionary<GoogleCloudEnum, UniversalPhotoAlbum>();

        public void InitData()
        {
            Task.Factory.StartNew(async () =>
            {
                this.IsLoadComplete = false;
                try
                {
                    await LoadGooglePhoto();
                    this.CountNumber = PhotoList.Count;
                }
                finally
                {
                    this.IsLoadComplete = true;
                }
            });
        }

        public async Task LoadGooglePhoto()
        {
            CloudUserAuth auth = this.UserAuth;
            if (auth == null)
            {
                return;
            }

            GooglePhotoList google = new GooglePhotoList();
            string nextPage = null;
            do
            {
                PageListData<ItemMetaData> result = await google.AllMediaItemPageList(auth, new PageQuery { Limit = 100, NextPageToken = nextPage });
                if (result == null || result.Datas == null)
                {
                    break;
                }
                PhotoList.AddRange(result.Datas);
                nextPage = result.NextPage;
            } while (nextPage != null && !IsSkip);
        }

        /// <summary>
        /// VIDEO takes the items whose MIME type is a video; PHOTO takes the others, as the
        /// library's download addresses do.
        /// </summary>
        public void CreteUniversalPhoto(GoogleCloudEnum category)
        {
            bool video = category == GoogleCloudEnum.VIDEO;
            UniversalPhotoAlbum album = new UniversalPhotoAlbum { Title = category.ToString() };
            foreach (ItemMetaData item in PhotoList)
            {
                bool isVideo = !string.IsNullOrEmpty(item.MimeType) && item.MimeType.Contains("video");
                if (isVideo != video)
                {
                    continue;
                }
                album.Photos.Add(new UniversalPhoto
                {
                    FileName = item.Name,
                    DisplayName = item.Name,
                    Title = System.IO.Path.GetFileNameWithoutExtension(item.Name ?? ""),
                    Extension = System.IO.Path.GetExtension(item.Name ?? ""),
                    MimeType = item.MimeType,
                    DownloadURL = item.DownloadUrl,
                    ThumbnailUrl = item.ThumbnailUrl,
                    Size = item.Size,
                    FileType = isVideo ? UniversalFileType.Video : UniversalFileType.Photo
                });
            }
            universalPhotoAlbumDic[category] = album;
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }
    }
}
