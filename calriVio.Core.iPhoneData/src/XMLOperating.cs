/*
 * Keeps a journal of queued file transfers in one XML file that every method shares through a
 * static document and path. Load must run first: it opens the file or rebuilds it with an empty
 * Transaction root marked NotStart. SaveXML adds one ImporterFileAction entry per ImporterId and
 * refuses duplicates. ReadXml returns the entries that are still unfinished so work can resume,
 * and UpdateXml rewrites one field of an entry. UpdateXmlAttributes marks the whole job Completed,
 * and every change is saved to disk at once.
 */
using PhoneTrans.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace calriVio.Core.iPhoneData
{
    public static class XMLOperating
    {
        /// <summary>
        /// The names match the text stored in Status elements and in the root Status attribute, and
        /// ReadXml treats NotStart and Start as unfinished.
        /// </summary>
        public enum Status
        {
            NotStart,  /*没开始*/
            Start,     /*已经开始*/
            Completed, /*已经完成*/
        };

        /// <summary>
        /// UpdateXml compares these names as strings against UpdateType, and each name equals the
        /// child element it rewrites; All has no branch there.
        /// </summary>
        public enum Operat
        {
            All,             /*全部*/
            DestinationName,
            Status,
            CompletedTime,
            DestinationPath,
        };

        /// <summary>
        /// Stays null until Load succeeds, and VisitPath holds the file that every change is saved
        /// back to.
        /// </summary>
        static XDocument xDoc = null;
        static string VisitPath = "";
        /// <summary>
        /// UpdateXml sets this to the Id of the last entry it was asked to update.
        /// </summary>
        public static int OperatNum = 0;

        /// <summary>
        /// 创建使用的数据库的名称
        /// </summary>
        /// <param name="UserDBName"></param>
        /// <returns></returns>
        public static bool CreateUseDB(string UserDBName)
        {
            // Requires Load to have run, because xDoc is not checked here; the ImportDBAction
            // element goes first under the root with the name in its type attribute.
            xDoc.Element("Transaction").AddFirst(
                                        new XElement("ImportDBAction",
                                        new XAttribute("type",UserDBName)
                                        )
                                       );
            xDoc.Save(VisitPath);
            return true;
        }
        
        /// <summary>
        /// 进仓的时候创建初始的XML
        /// </summary>
        /// <param name="FileModel"></param>
        /// <returns></returns>
        public static bool SaveXML(ImportFileModel FileModel)
        {
            if (xDoc != null)
            {
                int importerId = FileModel.ImporterId;
                // IsExist returns true when the Id is absent, so a second entry with the same
                // ImporterId is refused and false is returned.
                if (IsExist(importerId.ToString()))
                {
                    try
                    {
                        // AddFirst puts the newest entry at the top, and every field is stored as
                        // text: an Id of 7 becomes "7", which IsExist and UpdateXml later match as
                        // a string.
                        xDoc.Element("Transaction").AddFirst(
                                                          new XElement("ImporterFileAction",
                                                          new XElement("Id", FileModel.ImporterId),
                                                          new XElement("Name", FileModel.ImporterFileName),
                                                          new XElement("DestinationName", FileModel.DestinationName),
                                                          new XElement("Status", FileModel.ImporterFileStatus),
                                                          new XElement("CompletedTime", FileModel.ImporterFileTime),
                                                          new XElement("SerialNumber", FileModel.DeviceSerialNumber),
                                                          new XElement("Path", FileModel.ImporterFilePath),
                                                          new XElement("DestinationPath", FileModel.DestinationPath)
                                                          )
                                                         );
                        // Saving after each addition keeps the file on disk current if the
                        // transfer stops partway.
                        xDoc.Save(VisitPath);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                else
                    return false;
            }
            else
                return false;
        }

        public static void Load(string XMLPath)
        {
            try
            {
                // The read-only flag is cleared so that later Save calls can overwrite the file.
                System.IO.FileInfo  iFile = new System.IO.FileInfo(XMLPath);
                if (iFile.Exists)
                    iFile.IsReadOnly = false;
                xDoc = XDocument.Load(XMLPath);
                VisitPath = XMLPath;
            }
            catch (Exception ex) when (ex is XmlException || ex is FileNotFoundException)
            {
                // A file that is missing or does not parse, such as an empty one, is replaced with a bare
                // Transaction root marked NotStart and then loaded again; the second attempt
                // parses because the file is now valid.
                XDocument xtemp = new XDocument(new XElement("Transaction",new XAttribute("Status","NotStart")));
                xtemp.Save(XMLPath);
                Load(XMLPath);
            }
            
        }

        /// <summary>
        /// 检验XML中是否存在
        /// </summary>
        /// <param name="MarkId">队列顺序</param>
        /// <returns></returns>
        public static bool IsExist(string MarkId)
        {
            // Returns false when some entry's Id text equals MarkId and true when none does; the
            // projection only serves to count the matches.
            if (xDoc.Descendants("ImporterFileAction").Where(Opsystem => Opsystem.Element("Id").Value == MarkId)
            .Select(Opsystem => new
            {
                Name = Opsystem.Element("Name").Value,

            }).Count() > 0)
            {
                return false;
            }
            else
                return true;
        }

        public static List<ImportFileModel> ReadXml()
        {
            // Stays null when Load has not run, so callers then get null rather than an empty
            // list.
            List<ImportFileModel> ListsXml = null;
            if (xDoc != null)
            {
                ListsXml = new List<ImportFileModel>();
                // Keeps only unfinished entries, in document order, which is newest first because
                // SaveXML adds at the top.
                IEnumerable<XElement> ImportFileActionList = xDoc.Descendants("ImporterFileAction").Where(Opsystem => Opsystem.Element("Status").Value == "NotStart" || Opsystem.Element("Status").Value == "Start");
                if (ImportFileActionList != null)
                {
                    foreach (XElement element in ImportFileActionList)
                    {
                        ImportFileModel ifmModel = new ImportFileModel();
                        string ImportFileId = element.Element("Id").Value;
                        // An empty Id maps to 0, and any other text is parsed by Convert.ToInt32.
                        ifmModel.ImporterId = ImportFileId != "" ? Convert.ToInt32(ImportFileId) : 0;
                        ifmModel.ImporterFileName = element.Element("Name").Value;  //文件名
                        ifmModel.DestinationName = element.Element("DestinationName").Value;
                        ifmModel.ImporterFileStatus = element.Element("Status").Value;
                        ifmModel.ImporterFileTime = element.Element("CompletedTime").Value;
                        ifmModel.DeviceSerialNumber = element.Element("SerialNumber").Value;
                        ifmModel.ImporterFilePath = element.Element("Path").Value; //Path信息
                        ifmModel.DestinationPath = element.Element("DestinationPath").Value; //DestinationPath信息
                        ListsXml.Add(ifmModel);
                    }
                }
            }
            return ListsXml;
        }

        /// <summary>
        /// 根据ID和Type更新XML
        /// </summary>
        /// <param name="FileModel">文件信息</param>
        /// <param name="UpdateType">更新类型</param>
        /// <returns></returns>
        public static bool UpdateXml(ImportFileModel FileModel, string UpdateType)
        {
            try
            {
                if (xDoc == null)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(VisitPath))
                {
                    return false;
                }

                OperatNum = FileModel.ImporterId;
                IEnumerable<XElement> UpdateBy = xDoc.Descendants("ImporterFileAction")
                                            .Where(Opsystem => Opsystem.Element("Id").Value == FileModel.ImporterId.ToString());
                // Every entry with this Id is changed, though SaveXML keeps Ids unique.
                foreach (XElement element in UpdateBy)
                {
                    // Only one field changes per call: an UpdateType of "Status" copies
                    // ImporterFileStatus, for example. All or any unknown string changes nothing,
                    // yet the file is still saved and true is returned.
                    if (UpdateType == Operat.DestinationName.ToString())
                    {
                        element.Element("DestinationName").Value = FileModel.DestinationName;
                    }
                    else if (UpdateType == Operat.DestinationPath.ToString())
                    {
                        element.Element("DestinationPath").Value = FileModel.DestinationPath;
                    }
                    else if (UpdateType == Operat.CompletedTime.ToString())
                    {
                        element.Element("CompletedTime").Value = FileModel.ImporterFileTime;
                    }
                    else if (UpdateType == Operat.Status.ToString())
                    {
                        element.Element("Status").Value = FileModel.ImporterFileStatus;
                    }
                }

                // Any exception, such as a missing child element or a failed write, is caught and
                // returns false.
                xDoc.Save(VisitPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// 更新总的状态
        /// </summary>
        /// <returns></returns>
        public static bool UpdateXmlAttributes()
        {
            try
            {
                // Marks the whole job done. A root without a Status attribute throws and makes the
                // method return false, while a root created by Load always has one.
                xDoc.Root.Attribute("Status").Value = "Completed";
                xDoc.Save(VisitPath);
                return true;
            }
            catch (Exception)
            { 

            }
            return false;
        }
        
    }
}
