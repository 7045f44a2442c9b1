/*
 * Builds the CSS text for the exported chat history page. CreateHtmlStyle fills a dictionary from
 * selector to HtmlStyleModel, one fresh model per rule. GetHtmlStyle turns each entry into a
 * selector block whose body comes from HtmlStyleModel.ConvertPropertyToString. The rules cover
 * page layout, message bubble pieces drawn from image files under img/, fill colours, and table
 * and image sizing.
 */
using System.Collections.Generic;
using System.Text;

namespace AppTrans.Module.Base.Tools.HtmlModel.Style
{
    public class HtmlStyle
    {
        public static string GetHtmlStyle()
        {
            // A new instance is created only because CreateHtmlStyle is an instance method; it
            // keeps no state.
            Dictionary<string, HtmlStyleModel> dic = new HtmlStyle().CreateHtmlStyle();
            StringBuilder styleStr = new StringBuilder();
            foreach (KeyValuePair<string, HtmlStyleModel> item in dic)
            {
                // The braces are passed as arguments because literal braces in a format string
                // would need escaping; the '*' rule, for example, becomes '* {', a line break, its
                // declarations, then '}'.
                styleStr.Append(string.Format("{0} {1} \n {2} \n  {3} \n", item.Key, "{", item.Value.ConvertPropertyToString(), "}"));
            }
            return styleStr.ToString();
        }

        private Dictionary<string, HtmlStyleModel> CreateHtmlStyle()
        {
            // Dictionary.Add throws on a repeated key, so each selector, and each property within
            // one model, may appear only once.
            Dictionary<string, HtmlStyleModel> styleDic = new Dictionary<string, HtmlStyleModel>();
            // model is replaced by a new HtmlStyleModel before every rule; reusing one would put
            // the same properties under several selectors.
            HtmlStyleModel model = new HtmlStyleModel();
            model.PropertyDictionary.Add("margin", "0");
            model.PropertyDictionary.Add("padding", "0");
            model.PropertyDictionary.Add("font", "normal 12px \"Lucida Grande\", \"Lucida Sans Unicode\", \"Arial\"");
            model.PropertyDictionary.Add("color", " #333");
            styleDic.Add("*", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("background", "#eee");
            styleDic.Add("body", model);
            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("border", "none");
            model.PropertyDictionary.Add("max-width", "320px");
            styleDic.Add("img", model);

            // .wrap centres a 640px column, and with the 18px padding on each side of .cont, the
            // 604px .block_table fills it exactly (604 + 2 × 18 = 640).
            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("width", "640px");
            model.PropertyDictionary.Add("margin", "0 auto");
            styleDic.Add(".wrap", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("width", "100%");
            model.PropertyDictionary.Add("height", "42px");
            model.PropertyDictionary.Add("background", "#3dc79c");
            model.PropertyDictionary.Add("text-align", "center");
            model.PropertyDictionary.Add("font-size", "18px");
            model.PropertyDictionary.Add("color", "#fff");
            model.PropertyDictionary.Add("font-weight", "bolder");
            model.PropertyDictionary.Add("line-height", "42px");
            styleDic.Add(".top", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("background", "#fff");
            model.PropertyDictionary.Add("padding", "18px");
            model.PropertyDictionary.Add("min-height", "300px");
            model.PropertyDictionary.Add("float", "left");
            styleDic.Add(".cont", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("width", "600px");
            model.PropertyDictionary.Add("height", "32px");
            model.PropertyDictionary.Add("font-size", "20px");
            model.PropertyDictionary.Add("color", "#000");
            model.PropertyDictionary.Add("border-bottom", "1px solid #e5e5e5");
            styleDic.Add(".cont h1", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("font-size", "14px");
            model.PropertyDictionary.Add("color", "#919191");
            model.PropertyDictionary.Add("margin", "20px 0 0 250px");
            styleDic.Add(".date", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("font-size", "14px");
            model.PropertyDictionary.Add("color", "#919191");
            model.PropertyDictionary.Add("text-align", "center");
            model.PropertyDictionary.Add("margin", "20px 0 -10px 0");
            styleDic.Add(".imessage", model);

            // .RIGHT and .LEFT float a message to one side.
            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("float", "right");
            styleDic.Add(".RIGHT", model);
            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("float", "left");
            styleDic.Add(".LEFT", model);


            // The left_top, right_top, right_mid, left_bottom and right_bottom rules paint the
            // corners and right edge of a message bubble from image files. The relative img/ paths
            // resolve against the document or stylesheet carrying this CSS, so the images must sit
            // in an img folder beside it.
            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("width", "14px");
            model.PropertyDictionary.Add("background", "url(img/left_top.png) no-repeat");
            styleDic.Add(".left_top", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("width", "14px");
            model.PropertyDictionary.Add("background", "url(img/right_top.png) no-repeat");
            styleDic.Add(".right_top", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("background", "url(img/right_mid.png) repeat-y");
            styleDic.Add(".right_mid", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("background", "url(img/left_bottom.png) no-repeat");
            styleDic.Add(".left_bottom", model);
            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("width", "20px");
            model.PropertyDictionary.Add("height", "14px");
            model.PropertyDictionary.Add("background", "url(img/right_bottom.png) no-repeat");
            styleDic.Add(".right_bottom", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("width", "604px");
            model.PropertyDictionary.Add("float", "left");
            model.PropertyDictionary.Add("margin", "12px 0 0 0");
            styleDic.Add(".block_table", model);

            model = new HtmlStyleModel();
            // 302px is half the 604px table width, so a cell takes at most half a row.
            model.PropertyDictionary.Add("max-width", "302px");
            styleDic.Add(".block_table tr td ", model);
            
            // The rules suffixed 2 form a second bubble set, anchored right or left by their
            // background positions.
            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("width", "22px");
            model.PropertyDictionary.Add("background", "url(img/left_top2.png) no-repeat right");
            styleDic.Add(".left_top2", model);
             model = new HtmlStyleModel();
            model.PropertyDictionary.Add("width", "14px");
            model.PropertyDictionary.Add("height", "14px");
            model.PropertyDictionary.Add("background", "url(img/right_top2.png) no-repeat");
            styleDic.Add(".right_top2", model);

             model = new HtmlStyleModel();
            model.PropertyDictionary.Add("background", " url(img/right_mid2.png) repeat-y right");
            styleDic.Add(".right_mid2", model);

             model = new HtmlStyleModel();
            model.PropertyDictionary.Add("background", "url(img/left_bottom2.png) no-repeat left");
             model.PropertyDictionary.Add("width", "22px");
            model.PropertyDictionary.Add("height", "14px");
            styleDic.Add(".left_bottom2", model);
            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("background", "url(img/right_bottom2.png) no-repeat");
            styleDic.Add(".right_bottom2", model);



            // The rules suffixed 3 repeat the sizes of the first set with their own images.
            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("width", "14px");
            model.PropertyDictionary.Add("background", "url(img/left_top3.png) no-repeat");
            styleDic.Add(".left_top3", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("width", "14px");
            model.PropertyDictionary.Add("background", "url(img/right_top3.png) no-repeat");
            styleDic.Add(".right_top3", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("background", "url(img/right_mid3.png) repeat-y");
            styleDic.Add(".right_mid3", model);

            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("background", " url(img/left_bottom3.png) no-repeat");
            styleDic.Add(".left_bottom3", model);
            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("width", "20px");
            model.PropertyDictionary.Add("height", "14px");
            model.PropertyDictionary.Add("background", "url(img/right_bottom3.png) no-repeat");
            styleDic.Add(".right_bottom3", model);

            // Three fill colours: blue with white text, light grey, and green with white text.
            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("background", "#20a8fe");
            model.PropertyDictionary.Add("color", "#fff");
            styleDic.Add(".bg_color", model);


            model = new HtmlStyleModel();          
            model.PropertyDictionary.Add("background", "#e9e9ed");           
            styleDic.Add(".bg_color2", model);



            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("background", "#79eb60");
            model.PropertyDictionary.Add("color", "#fff");
            styleDic.Add(".bg_color3", model);

            // Images inside the table are capped at 200px, which overrides the 320px cap on every
            // img through the more specific selector; height auto keeps the aspect ratio.
            model = new HtmlStyleModel();
            model.PropertyDictionary.Add("max-width", "200px");
            model.PropertyDictionary.Add("height", "auto");
            model.PropertyDictionary.Add("vertical-align", "middle");
            model.PropertyDictionary.Add("margin", " 0 10px");
            styleDic.Add(".block_table img", model);
            return styleDic;
        }
    }
}
