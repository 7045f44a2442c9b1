/*
 * Builds the information parsers at runtime by type name instead of with new. Each Create method
 * formats a full type name from the namespace template, a FactoryType member name (Backup or
 * Service) and a class name. CreateInstance then loads the assembly named by assemblyName and
 * instantiates that type. Any exception during creation is traced and turned into null. A null
 * result is returned as null, and otherwise the object is cast to the method's interface. Callers
 * must therefore check every result for null before use.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using calriVio.Core.iPhoneData.Parsers.Information.Interface;

namespace calriVio.Core.iPhoneData.Parsers.Information.Factory
{
    /// <summary>
    /// 用于工厂创建Information对象
    /// </summary>
    public class InformationFactory
    {
        /// <summary>
        /// This assembly name is passed to Assembly.Load on every call, so the parser types must
        /// live in the assembly with this name.
        /// </summary>
        private static string assemblyName = "calriVio.Core.iPhoneData";
        /// <summary>
        /// {0} takes the FactoryType member name and {1} the class name. For example, Backup and
        /// "Backup_Note" give calriVio.Core.iPhoneData.Parsers.Information.Backup.Backup_Note.
        /// </summary>
        private static string typeName = "calriVio.Core.iPhoneData.Parsers.Information.{0}.{1}";
        private static string folerName = "Backup";

        /// <summary>
        /// 创建指定Intformation对象
        /// </summary>
        /// <param name="type">类型名</param>
        /// <returns>对象实例</returns>
        private static object CreateInstance(string type)
        {
            // The assembly is loaded again on each call. If loading fails, Assembly.Load throws,
            // and the calling Create method's catch turns that into a null result.
            Assembly assembly = Assembly.Load(assemblyName);
            if (assembly == null)
            {
                // Assembly.CreateInstance returns null when the type name is not found, and it
                // needs a public parameterless constructor. Either way, null reaches the caller
                // rather than an exception.
                return null;
            }

            // 返回指定的实例
            return assembly.CreateInstance(type);
        }

        #region 创建ReBackupBookmark
        /// <summary>
        /// 创建从备份文件夹恢复Safari书签信息对象
        /// </summary>
        public static IBackupBookmark CreateBackupBookmark()
        {
            // Starting at null keeps the result null when creation throws.
            object obj = null;
            try
            {
                // The enum's ToString gives its member name, here "Backup", which becomes the
                // namespace segment before the class name.
                obj = CreateInstance(string.Format(typeName, FactoryType.Backup.ToString(), "Backup_Bookmark"));
            }
            catch (Exception)
            {
                // This failure is logged at error level, while the other Create methods log theirs
                // as information. A trace listener filtering by level therefore sees only this one
                // as an error.
                Trace.TraceError("Create Backup Bookmark Instance Is Error.");
                obj = null;
            }

            if (obj != null)
            {
                // The cast sits outside the try, so a found type that does not implement
                // IBackupBookmark throws InvalidCastException to the caller instead of returning
                // null.
                return (IBackupBookmark)obj;
            }

            return null;
        }
        #endregion

        #region 创建Service Bookmark
        /// <summary>
        /// 创建Service恢复Bookmark信息对象
        /// </summary>
        public static IServiceBookmark CreateServiceBookmark()
        {
            object obj = null;

            try
            {
                // Service parsers use the Service member name as the namespace segment, so they
                // resolve to a different namespace than the Backup ones.
                obj = CreateInstance(string.Format(typeName, FactoryType.Service.ToString(), "Service_Bookmark"));
            }
            catch (Exception)
            {
                Trace.TraceInformation("Create Service Bookmark Instance Is Error.");
                obj = null;
            }

            if (obj != null)
            {
                // As with the bookmark case, a wrong type throws InvalidCastException here instead
                // of yielding null.
                return (IServiceBookmark)obj;
            }

            return null;
        }
        #endregion

        #region 创建ReBackupNote
        /// <summary>
        /// 创建Backup恢复Note对象
        /// </summary>
        public static IBackupNote CreateBackupNote()
        {
            object obj = null;

            try
            {
                // The type name resolves to Parsers.Information.Backup.Backup_Note in the same
                // assembly.
                obj = CreateInstance(string.Format(typeName, FactoryType.Backup.ToString(), "Backup_Note"));
            }
            catch (Exception)
            {
                Trace.TraceInformation("Create Backup Note Instance Is Error.");
                obj = null;
            }

            if (obj != null)
            {
                return (IBackupNote)obj;
            }

            return null;
        }
        #endregion

        #region 创建ReServiceNote
        /// <summary>
        /// 创建Service恢复Note对象
        /// </summary>
        public static IServiceNote CreateServiceNote()
        {
            object obj = null;

            try
            {
                // The type name resolves to Parsers.Information.Service.Service_Note.
                obj = CreateInstance(string.Format(typeName, FactoryType.Service.ToString(), "Service_Note"));
            }
            catch (Exception)
            {
                Trace.TraceInformation("Create Service Note Instance Is Error.");
                obj = null;
            }

            if (obj != null)
            {
                return (IServiceNote)obj;
            }

            return null;
        }
        #endregion

        #region 创建ReBackupContact
        /// <summary>
        /// 创建Backup恢复联系人对象
        /// </summary>
        public static IBackupContact CreateBackupContact()
        {
            object obj = null;

            try
            {
                // The type name resolves to Parsers.Information.Backup.Backup_Contact. Failure
                // gives null, not an exception.
                obj = CreateInstance(string.Format(typeName, FactoryType.Backup.ToString(), "Backup_Contact"));
            }
            catch (Exception)
            {
                Trace.TraceInformation("Create Backup Contact Instance Is Error.");
                obj = null;
            }

            if (obj != null)
            {
                return (IBackupContact)obj;
            }

            return null;
        }
        #endregion

        #region 创建ReServiceContact
        /// <summary>
        /// 创建Service恢复联系人对象
        /// </summary>
        public static IServiceContact CreateServiceContact()
        {
            object obj = null;

            try
            {
                // The type name resolves to Parsers.Information.Service.Service_Contact.
                obj = CreateInstance(string.Format(typeName, FactoryType.Service.ToString(), "Service_Contact"));
            }
            catch (Exception)
            {
                Trace.TraceInformation("Create Service Contact Instance Is Error.");
                obj = null;
            }

            if (obj != null)
            {
                return (IServiceContact)obj;
            }

            return null;
        }
        #endregion

        #region 创建ReBackupCalendar
        /// <summary>
        /// 创建Backup恢复日历对象
        /// </summary>
        public static IBackupCalendar CreateBackupCalendar()
        {
            object obj = null;
            try
            {
                // The type name resolves to Parsers.Information.Backup.Backup_Calendar.
                obj = CreateInstance(string.Format(typeName, FactoryType.Backup.ToString(), "Backup_Calendar"));
            }
            catch (Exception)
            {
                Trace.TraceInformation("Create Backup Calendar Instance Is Error.");
                obj = null;
            }

            if (obj != null)
            {
                return (IBackupCalendar)obj;
            }

            return null;
        }
        #endregion

        #region 创建ReServiceCalendar
        /// <summary>
        /// 创建Service恢复日历对象
        /// </summary>
        public static IServiceCalendar CreateServiceCalendar()
        {
            object obj = null;
            try
            {
                // The type name resolves to Parsers.Information.Service.Service_Calendar.
                obj = CreateInstance(string.Format(typeName, FactoryType.Service.ToString(), "Service_Calendar"));
            }
            catch (Exception)
            {
                Trace.TraceInformation("Create Service Calendar Instance Is Error.");
                obj = null;
            }

            if (obj != null)
            {
                return (IServiceCalendar)obj;
            }

            return null;
        }
        #endregion

        #region 创建ReBackupCallHistory
        /// <summary>
        /// 从备份文件夹中恢复通话记录
        /// </summary>
        public static IBackupCallHistory CreateBackupCallHistory()
        {
            object obj = null;
            try
            {
                // Only a Backup variant of the call history parser is created by this factory. No
                // Service counterpart is offered.
                obj = CreateInstance(string.Format(typeName, FactoryType.Backup.ToString(), "Backup_CallHistory"));
            }
            catch (Exception)
            {
                Trace.TraceInformation("Create Backup CallHistory Instance Is Error.");
                obj = null;
            }

            if (obj != null)
            {
                return (IBackupCallHistory)obj;
            }

            return null;
        }
        #endregion

        #region 创建ReBackupSafariHistory
        /// <summary>
        /// 从备份文件夹中恢复Safari历史记录
        /// </summary>
        public static IBackupSafariHistory CreateBackupSafariHistory()
        {
            object obj = null;
            try
            {
                // Browser history likewise has only a Backup variant here.
                obj = CreateInstance(string.Format(typeName, FactoryType.Backup.ToString(), "Backup_SafariHistory"));
            }
            catch (Exception)
            {
                Trace.TraceInformation("Create Backup SafariHistory Instance Is Error.");
                obj = null;
            }

            if (obj != null)
            {
                return (IBackupSafariHistory)obj;
            }

            return null;
        }
        #endregion

        #region 创建ReVoiceMail
        ///<summary>
        ///恢复语音信箱
        ///</summary>
        public static IVoiceMail CreateVoiceMail()
        {
            object obj = null;
            try
            {
                // This is the one full type name not built from the template. It is still looked
                // up only inside the assembly named by assemblyName, so the type must exist there
                // or the result is null.
                obj = CreateInstance("CalrivioPodLib.Parsers.Information.VoiceMailManager");
            }
            catch (Exception)
            {
                Trace.TraceInformation("Create VoiceMail Instance Is Error.");
                obj = null;
            }

            if (obj != null)
            {
                // The same rule holds: a found type that is not an IVoiceMail throws
                // InvalidCastException rather than returning null.
                return (IVoiceMail)obj;
            }

            return null;
        }
        #endregion

    }
}
