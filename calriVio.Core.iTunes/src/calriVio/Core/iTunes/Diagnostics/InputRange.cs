/*
 * Describes one span of input for diagnostics: a start offset, a length, a type label, a key, and
 * optional extra values and raw bytes. Only Origin is set by the constructor, and ToString renders
 * the span as one line.
 */
using System;
using System.Linq;
using System.Text;

namespace calriVio.Core.iTunes.Diagnostics
{
    public class InputRange
    {
        private long _origin;
        private int _length;
        private string _type;
        private string _key = "";
        private object _more;
        private string _details = "";
        private byte[] _detailsdata;

        public InputRange(long origin)
        {
            Origin = origin;
        }

        public long Origin
        {
            get { return _origin; }
            set { _origin = value; }
        }

        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public object More
        {
            get { return _more; }
            set { _more = value; }
        }

        public string Details
        {
            get { return _details; }
            set { _details = value; }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Origin is zero-padded to eight digits and followed by a full-width colon: Origin 42,
            // Type "tag" and Length 16 give 00000042：tag(16).
            sb.Append(string.Format("{0:D8}：{1}({2:D})", Origin, Type, Length));
            if (More != null)
            {
                sb.Append(" ");
                sb.Append(More);
            }
            // Details starts as an empty string, so an empty quoted pair is appended unless
            // Details is set to null.
            if (Details != null)
            {
                sb.Append(" \"");
                sb.Append(Details);
                sb.Append("\"");
            }

            return sb.ToString();
        }


        public byte[] DetailsData
        {
            get { return _detailsdata; }
            set { _detailsdata = value; }
        }
    }
}
