/*
 * Plain data holder that describes an Android package through string properties for listing and
 * download details, plus a public filepath field typed as object.
 */
using System;

namespace calriVio.Service.AndroidApk.Model
{
    public class ApkInfoModel
    {
        public String title { get; set; }
        public String icon { get; set; }

        public String extension { get; set; }

        public String url_download { get; set; }

        public String desc { get; set; }
        public String Version { get; set; }
        public String filesize { get; set; }
        public String packagename { get; set; }
        public object filepath;
    }
}
