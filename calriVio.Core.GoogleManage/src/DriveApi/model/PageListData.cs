using System.Collections.Generic;

namespace calriVio.Core.GoogleManage.DriveApi.model
{
    /// <summary>
    /// One page of a listing; NextPage is the token that asks for the following page (null on the
    /// last one).
    /// </summary>
    public class PageListData<T>
    {
        public List<T> Datas { get; set; }

        public string NextPage { get; set; }
    }
}
