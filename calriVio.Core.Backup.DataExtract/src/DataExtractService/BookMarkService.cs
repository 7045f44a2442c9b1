/*
 * Reads bookmarks through IBookMark and rebuilds them as a two-level tree: records of type 1
 * become folder models, and records of type 0 are attached as children of the folder whose id
 * matches their parent. Only rows with special_id 0 or 1 take part, and the result is the
 * service's own list, rebuilt on every call.
 */
using calriVio.Core.Backup.Model;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.BookMarksModel;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.TimeStamp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class BookMarkService
    {
        private readonly IBookMark _bookMark;
        /// <summary>
        /// Returned to callers directly and cleared at the start of each query, so a list obtained
        /// earlier is emptied by the next call.
        /// </summary>
        private List<BookmarkModel> BookmarkList = new List<BookmarkModel>();

        public BookMarkService(IBookMark bookMark)
        {
            _bookMark = bookMark;
        }

        public List<BookmarkModel> QueryDataBaseData()
        {
            BookmarkList.Clear();
            if (_bookMark == null)
            {
                Trace.TraceWarning("----Query Contact _bookMark is Null----");
                return null;
            }
            var lst = _bookMark.GetBookMarks().FindAll(p => p.special_id == 0 || p.special_id == 1);
            var listChild = lst.FindAll(p => p.type == 1);
            var listParent = lst.FindAll(p => p.type == 0);
            listChild.ForEach(p =>
            {
                // A folder titled exactly "BookmarksBar" is flagged IsFavorate; a missing child
                // count or parent becomes 0.
                var parentModel = new BookmarkModel()
                {
                    RowId = (int)p.id,
                    IsFolder = true,
                    Position = (int)p.order_index,
                    Title = p.title,
                    IsFavorate = p.title.Equals("BookmarksBar"),
                    DataGuid = p.external_uuid,
                    ChildrenCount = (int)p.num_children.GetValueOrDefault(),
                    Parent = (int)p.parent.GetValueOrDefault()
                };
                BookmarkList.Add(parentModel);
            });

            BookmarkList.ForEach(p =>
            {
                // A type 0 record is kept only when its parent equals the id of some type 1
                // record; for example, a bookmark with parent 3 joins the folder with RowId 3,
                // while one whose parent names no such folder is left out of the result.
                var sonNode = listParent.FindAll(q => q.parent == p.RowId);
                if (sonNode.Any())
                {
                    sonNode.ForEach(r =>
                    {
                        var model = new BookmarkModel()
                        {
                            RowId = (int)r.id,
                            IsFolder = false,
                            Position = (int)r.order_index,
                            Title = r.title,
                            Url = r.url,
                            DataGuid = r.external_uuid,
                            ChildrenCount = (int)r.num_children.GetValueOrDefault(),
                            Parent = (int)r.parent.GetValueOrDefault()
                        };
                        p.Children.Add(model);
                    });
                }
            });
            return BookmarkList;
        }
    }
}
