/*
 * Holds the declarations of one CSS rule as name-value pairs and renders them as CSS text.
 */
using System.Collections.Generic;
using System.Text;

namespace AppTrans.Module.Base.Tools.HtmlModel.Style
{
    public class HtmlStyleModel
    {        
        public Dictionary<string, string> PropertyDictionary { get; set; }

        public HtmlStyleModel()
        {
            this.PropertyDictionary = new Dictionary<string, string>();
        }

        public string ConvertPropertyToString()
        {
            // Writes each pair on its own line as 'name: value;', so margin and 0 give 'margin:
            // 0;'; an empty dictionary gives an empty string.
            StringBuilder styleStr = new StringBuilder();
            foreach (KeyValuePair<string, string> item in PropertyDictionary)
            {
                styleStr.Append(string.Format("{0}: {1};\n", item.Key, item.Value));
            }
            return styleStr.ToString();
        }
    }
}
