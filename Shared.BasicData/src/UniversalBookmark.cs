/*
 * Bookmark tree node where a folder holds child nodes and a leaf holds a URL; a static Clone
 * copies the whole tree recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalBookmark : UniversalBase
    {
        /// <summary>
        /// 书签或者目录的名称
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 如果这是书签，则网址赋值
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// 是否是目录
        /// </summary>
        public bool IsFolder { get; set; }

        /// <summary>
        /// 所有子书签，有可能是目录
        /// </summary>
        public List<UniversalBookmark> Child { get; set; } = new List<UniversalBookmark>();

        /// <summary>
        /// Counts the leaf bookmarks under this node. A leaf counts 1 and a folder sums its
        /// children, so an empty folder gives 0. For example, a folder with two bookmarks and a
        /// subfolder holding three gives 2 + 3 = 5.
        /// </summary>
        public int ChildCount
        {
            get
            {
                if (!IsFolder)
                {
                    return 1;
                }
                return Child.Sum(p => p.ChildCount);
            }
        }

        public bool IsFavorate { get; set; }

        public string DataUUID { get; set; }

        public int Position { get; set; }

        /// <summary>
        /// Deep-copies the tree by recursing into each child. Only IsFolder, RiginalData, Title and
        /// URL are carried over, so IsFavorate, DataUUID and Position keep their defaults in the
        /// copy.
        /// </summary>
        public static UniversalBookmark Clone(UniversalBookmark source)
        {
            var tRet = new UniversalBookmark
            {
                IsFolder = source.IsFolder,
                RiginalData = source.RiginalData,
                Title = source.Title,
                URL = source.URL
            };
            foreach (var item in source.Child)
            {
                tRet.Child.Add(UniversalBookmark.Clone(item));
            }
            return tRet;
        }
    }
}
