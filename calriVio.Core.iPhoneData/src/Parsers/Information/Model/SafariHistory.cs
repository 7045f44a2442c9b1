/*
 * Holds one browser history entry: title, URL, visit count and last visit time. The string fields
 * start as empty strings rather than null, and the numbers start at zero.
 */
using System;

namespace calriVio.Core.iPhoneData.Parsers.Information.Model
{
    public class SafariHistory
    {
        //自定义变量
        private string _title = "";
        private string _url = "";
        private Int32 _visitCount = 0;
        private Double _lastVisitDate = 0;

        //属性
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }

        public string Url
        {
            get { return this._url; }
            set { this._url = value; }
        }

        public Int32 VisitCount
        {
            get { return this._visitCount; }
            set { this._visitCount = value; }
        }

        /// <summary>
        /// The setter stores the double as given, with no conversion, so its unit and epoch are
        /// whatever the code that fills it uses.
        /// </summary>
        public Double LastVisitDate
        {
            get { return this._lastVisitDate; }
            set { this._lastVisitDate = value; }
        }
    }
}
