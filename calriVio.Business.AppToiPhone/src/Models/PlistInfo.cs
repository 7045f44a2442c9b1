/*
 * Holds one app's store metadata and turns it into an XML property list returned as a byte array.
 * Callers set the properties, then call getPlistFileContent. It writes a dict of alternating key
 * and typed value elements, in a fixed order, through addKV and addKV_Abbreviate. The two
 * game-center values become empty elements named by their own text, so they must hold a valid
 * element name. getPlistFileContent leaves MetaData and Sinf out of the output.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace calriVio.Business.AppToiPhone.Models
{
    /// <summary>
    /// iTunesMetadata.plist文本模型
    /// </summary>
    public class PlistInfo
    {
        private string _appleId;
        private string _artistName;
        private string _bundleShortVersionString;
        private string _bundleVersion;
        private string _gameCenterEnabled;
        private string _gameCenterEverEnabled;
        private string _genre;
        private string _genreId;
        private string _itemId;
        private string _itemName;
        private object _metaData;
        private string _kind;
        private string _s_;
        private string _softwareVersionBundleId;
        private string _softwareVersionExternalIdentifier;
        private string _sourceApp;
        private byte[] _sinfo;
        /// <summary>
        /// Backs the apple-id key; the property name is ApplId while the field is _appleId.
        /// </summary>
        public string ApplId { get { return _appleId; } set { _appleId = value; } }

        public string ArtistName { get { return _artistName; } set { _artistName = value; } }

        public string BundleShortVersionString { get { return _bundleShortVersionString; } set { _bundleShortVersionString = value; } }

        public string BundleVersion { get { return _bundleVersion; } set { _bundleVersion = value; } }

        /// <summary>
        /// Written as an empty element whose name is this text, so "true" gives &lt;true /&gt;. A
        /// null or empty value makes the writer throw. The exception is traced in
        /// getPlistFileContent and passed on to the caller.
        /// </summary>
        public string GameCenterEnabled { get { return _gameCenterEnabled; } set { _gameCenterEnabled = value; } }

        public string GameCenterEverEnabled { get { return _gameCenterEverEnabled; } set { _gameCenterEverEnabled = value; } }

        public string Genre { get { return _genre; } set { _genre = value; } }

        public string GenreId { get { return _genreId; } set { _genreId = value; } }

        public string ItemId { get { return _itemId; } set { _itemId = value; } }

        public string ItemName { get { return _itemName; } set { _itemName = value; } }

        public object MetaData { get { return _metaData; } set { _metaData = value; } }

        public string Kind { get { return _kind; } set { _kind = value; } }

        /// <summary>
        /// Written under the key "s" as an integer element.
        /// </summary>
        public string _S_ { get { return _s_; } set { _s_ = value; } }

        public string SoftwareVersionBundleId { get { return _softwareVersionBundleId; } set { _softwareVersionBundleId = value; } }

        public string SoftwareVersionExternalIdentifier { get { return _softwareVersionExternalIdentifier; } set { _softwareVersionExternalIdentifier = value; } }

        public string SourceApp { get { return _sourceApp; } set { _sourceApp = value; } }

        public byte[] Sinf { get { return _sinfo; } set { _sinfo = value; } }
        /// <summary>
        /// 获取plist文件内容
        /// </summary>
        /// <returns></returns>
        public byte[] getPlistFileContent()
        {
            byte[] bytes = null;
            MemoryStream stream = new MemoryStream();
            // Encoding.Default is the machine's ANSI code page. The declared encoding and the
            // bytes of non-ASCII text such as item names therefore depend on the system locale.
            XmlTextWriter tW = new XmlTextWriter(stream, Encoding.Default);
            try
            {
                // Passing false adds standalone="no" to the XML declaration.
                tW.WriteStartDocument(false);
                tW.WriteDocType("plist", "-//Apple//DTD PLIST 1.0//EN", "http://www.apple.com/DTDs/PropertyList-1.0.dtd", null);
                tW.WriteStartElement("plist");
                tW.WriteAttributeString("version", "1.0");
                // Each call below adds a key element and then its value element inside this dict,
                // so the order of the calls is the order of the entries in the output.
                tW.WriteStartElement("dict");

                addKV(tW, "apple-id", ApplId, "string", "key");
                addKV(tW, "artistName", ArtistName, "string", "key");
                addKV(tW, "bundleShortVersionString", BundleShortVersionString, "string", "key");
                addKV(tW, "bundleVersion", BundleVersion, "string", "key");
                addKV_Abbreviate(tW, "gameCenterEnabled", GameCenterEnabled, "key");
                addKV_Abbreviate(tW, "gameCenterEverEnabled", GameCenterEverEnabled, "key");
                addKV(tW, "genre", Genre, "string", "key");
                // Integer-typed values are written as the given text without any check, e.g.
                // "6014" becomes <integer>6014</integer>.
                addKV(tW, "genreId", GenreId, "integer", "key");
                addKV(tW, "itemId", ItemId, "integer", "key");
                addKV(tW, "itemName", ItemName, "string", "key");
                addKV(tW, "kind", Kind, "string", "key");
                addKV(tW, "s", _S_, "integer", "key");
                addKV(tW, "softwareVersionBundleId", SoftwareVersionBundleId, "string", "key");
                addKV(tW, "softwareVersionExternalIdentifier", SoftwareVersionExternalIdentifier, "integer", "key");
                addKV(tW, "sourceApp", SourceApp, "string", "key");

                // This closes only the dict; WriteEndDocument then closes the plist element that
                // is still open.
                tW.WriteEndElement();
                tW.WriteEndDocument();
            }
            catch (Exception e)
            {
                // Errors are traced and then rethrown, so the caller never receives a partial
                // plist.
                Trace.TraceInformation(string.Format("建立iTunesMetadata.plist XML内容:" + e.Message));
                throw;
            }
            finally
            {
                // Close flushes the writer's buffered output into the stream; calling ToArray
                // before it could miss data.
                tW.Close();
                bytes = stream.ToArray();
            }
            return bytes;
        }

        /// <summary>
        /// ("genre", "Games") with the defaults becomes
        /// &lt;key&gt;genre&lt;/key&gt;&lt;string&gt;Games&lt;/string&gt;.
        /// </summary>
        private void addKV(XmlTextWriter tW, string keyContent, string valueContent, string typeOfValue = "string", string typeOfKey = "key")
        {
            tW.WriteElementString(typeOfKey, keyContent);
            tW.WriteElementString(typeOfValue, valueContent);
        }

        /// <summary>
        /// Used for boolean values: the value text becomes the element name, e.g. "false" gives
        /// &lt;key&gt;gameCenterEnabled&lt;/key&gt;&lt;false /&gt;.
        /// </summary>
        private void addKV_Abbreviate(XmlTextWriter tW, string keyContent, string valueContent, string typeOfKey = "key")
        {
            tW.WriteElementString(typeOfKey, keyContent);
            tW.WriteStartElement(valueContent);
            tW.WriteEndElement();
        }
    }
}
