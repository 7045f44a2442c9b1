/*
 * Writes each selected call group to its own HTML file, built from an HTML template embedded in
 * the assembly. HistoryToExport picks the groups and counts progress, and AddSignleCall fills one
 * file per group. For that file, the group's checked calls become HtmlCallModel objects, which are
 * serialized to JSON. ToScriptJson makes that JSON safe to place in a script block, and it
 * replaces the template's REPLACE_DATA marker. If stopFlag is set, the loop ends and the export
 * path is cleaned.
 */
using calriVio.Interactive.Models.SocialModel;
using calriVio.Utilities.PTApplication;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;

namespace AppTrans.Module.Base.Tools
{
    public class CallHistoryToHTML : HistoryExport
    {
        public override void HistoryToExport()
        {
            base.HistoryToExport();
            if (this._savePath == null)
            {
                // Without a preset path, output goes to the "Calls" export folder under the user's
                // Personal folder.
                this._savePath = ApplicationTool.GetExportDocPath(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Calls");
            }
            // The progress total counts the same groups that the loop below exports.
            this._count = Enumerable.Count<SocialCallGroupModel>(this.socialDetailModel.CallCollection, (SocialCallGroupModel prop) => prop.IsChecked != new bool?(false) && prop.CallList != null);
            foreach (SocialCallGroupModel callGroup in this.socialDetailModel.CallCollection)
            {
                // Same filter as the count, so a group whose IsChecked is null is exported; only
                // groups explicitly unchecked or with no CallList are skipped.
                if (callGroup.IsChecked != new bool?(false) && callGroup.CallList != null)
                {
                    // The stop request is seen only when the next eligible group is reached,
                    // before anything is written for it.
                    if (this.stopFlag)
                    {
                        break;
                    }
                    this.AddSignleCall(callGroup);
                    // The index advances even when AddSignleCall wrote nothing because the
                    // template could not be loaded.
                    this._index++;
                    base.ProgressValueEvent();
                }
            }
            if (this.stopFlag)
            {
                this.CleanExportPath();
            }
        }
        /// <summary>
        /// Loads the template again for every group, so a missing resource silently produces no
        /// file for any group.
        /// </summary>
        private void AddSignleCall(SocialCallGroupModel callGroup)
        {
            byte[] htmlData = this.GetHtmlData();
            if (htmlData != null)
            {
                string html = Encoding.UTF8.GetString(htmlData);
                // A null CallTitle falls back to "Calls" as the file name; GetNewSavePath adds the
                // ".html" extension.
                string path = Path.Combine(this._savePath, callGroup.CallTitle ?? "Calls");
                string newSavePath = base.GetNewSavePath(path, ".html");
                List<HtmlCallModel> htmlCalls = new List<HtmlCallModel>();
                foreach (SocialCallModel call in callGroup.CallList)
                {
                    // Calls need IsChecked to be exactly true; a null value is left out here,
                    // although a null group IsChecked is included.
                    if (call.IsChecked.HasValue && call.IsChecked.Value)
                    {
                        HtmlCallModel item = new HtmlCallModel
                        {
                            _dateTimeStr = call.DatetimeStr,
                            _poneNumber = call.PhoneNumber,
                            _callType = call.CallType
                        };
                        htmlCalls.Add(item);
                    }
                }
                // ExportResource gets the "img" folder under the save path and is called once for
                // every exported group.
                this.ExportResource(Path.Combine(this._savePath, "img"));
                string callListJson = "";

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    new DataContractJsonSerializer(typeof(List<HtmlCallModel>)).WriteObject(memoryStream, htmlCalls);
                    memoryStream.Position = 0L;
                    using (StreamReader streamReader = new StreamReader(memoryStream, Encoding.UTF8))
                    {
                        callListJson = streamReader.ReadToEnd();
                    }
                }

                // The braces are passed as arguments so string.Format does not read them as
                // placeholders; a group titled Mom gives
                // {'call':[...],'callname':"Mom",'chattype':''}.
                string pageData = string.Format("{0}'call':{1},'callname':{2},'chattype':'{3}'{4}", new object[]
                {
                "{",
                ToScriptJson(callListJson),
                ToScriptJson(ToJsonString(callGroup.CallTitle)),
                "",
                "}"
                });
                // Replace substitutes every occurrence of the marker in the template.
                html = html.Replace("REPLACE_DATA", pageData);
                // FileMode.Create overwrites any existing file at the path GetNewSavePath
                // returned.
                using (FileStream fileStream = new FileStream(newSavePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(html);
                    fileStream.Write(bytes, 0, bytes.Length);
                }
            }
        }
        /// <summary>
        /// Serializes one string as a JSON string literal with its quotes, so a null title becomes
        /// "" rather than null.
        /// </summary>
        private static string ToJsonString(string value)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(string)).WriteObject(memoryStream, value ?? string.Empty);
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }
        private static string ToScriptJson(string json)
        {
            return json.Replace("<", "\\u003c").Replace(">", "\\u003e").Replace("&", "\\u0026").Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029");
        }
        /// <summary>
        /// Returns the embedded template's bytes, copied in 1 MiB chunks, or null if the resource
        /// is missing or any exception occurs while reading it.
        /// </summary>
        private byte[] GetHtmlData()
        {
            byte[] result = null;
            try
            {
                Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("AppTrans.Module.Base.Tools.HtmlModel.Resource.CallHtmlData");
                if (manifestResourceStream != null)
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        byte[] buffer = new byte[1048576];
                        int count;
                        while ((count = manifestResourceStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            memoryStream.Write(buffer, 0, count);
                        }
                        result = memoryStream.ToArray();
                    }
                    manifestResourceStream.Dispose();
                    manifestResourceStream.Close();
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
    /// <summary>
    /// Only the three DataMember properties are serialized, under the names type, phoneNumber and
    /// time. The underscore fields only hold the values, and the empty setters discard anything
    /// assigned to them.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class HtmlCallModel
    {
        public AppTrans.Interactive.Enums.SocialApp.CallEnum _callType;
        public string _poneNumber;
        public string _dateTimeStr;
        [System.Runtime.Serialization.DataMember(Name = "type")]
        public string ChatTypeString
        {
            get
            {
                return this._callType.ToString();
            }
            set
            {
            }
        }
        [System.Runtime.Serialization.DataMember(Name = "phoneNumber")]
        public string PhoneNumber
        {
            get
            {
                return this._poneNumber;
            }
            set
            {
            }
        }
        [System.Runtime.Serialization.DataMember(Name = "time")]
        public string DateTimeStr
        {
            get
            {
                return this._dateTimeStr;
            }
            set
            {
            }
        }
    }
}
