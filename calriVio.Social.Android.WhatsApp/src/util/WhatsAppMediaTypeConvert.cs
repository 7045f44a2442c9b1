/*
 * Maps Android WhatsApp media type codes to iOS ones through a fixed table filled in the
 * constructor.
 */
using System.Collections.Generic;

namespace calriVio.Social.Android.WhatsApp.util
{
    public class WhatsAppMediaTypeConvert
    {
        private IDictionary<int, int>  andToIosMeidaType = new Dictionary<int, int>();

        public WhatsAppMediaTypeConvert()
        {
            // Several Android codes share one iOS code: 4 and 14 both become 4, and 5 and 16 both
            // become 5, so the mapping cannot be reversed.
            andToIosMeidaType.Add(9, 8);//doc
            andToIosMeidaType.Add(1, 1);
            andToIosMeidaType.Add(20, 15); // sticker
            andToIosMeidaType.Add(3, 2);//vedio
            andToIosMeidaType.Add(13, 11); // gif
            andToIosMeidaType.Add(4, 4);//contact
            andToIosMeidaType.Add(14, 4); // vcfs
            andToIosMeidaType.Add(2, 3);//audio
            andToIosMeidaType.Add(5, 5);// location
            andToIosMeidaType.Add(16, 5); // location android 独享
            andToIosMeidaType.Add(0, 0);
        }

        /// <summary>
        /// Returns the mapped code, so 9 gives 8, and returns -1 for any code not in the table,
        /// such as 7.
        /// </summary>
        public int GetIosMediaType(int andMediaType) {
            if (!andToIosMeidaType.ContainsKey(andMediaType)) {
                return -1;
            }
            return andToIosMeidaType[andMediaType];
        }
    }
}
