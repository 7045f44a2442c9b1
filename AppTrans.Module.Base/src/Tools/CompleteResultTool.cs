/*
 * Turns the counts and error code of a finished transfer, backup, restore or install into a
 * localized reason string. GetResult is the entry point: it returns early on cancel, traces its
 * inputs, then dispatches on the selected category to AppResult, AppDataResult or
 * AppAppDataResult. Each of these picks a resource key template by how many items succeeded or
 * failed, and falls back to AllFailed when nothing succeeded. GetKey fills the {0} in a template
 * with the first letter of the ModelEnum name, so one template serves every operation. AllFailed
 * maps error codes to reason keys and reports unrecognised codes through its out flag.
 */
namespace AppTrans.Module.Base.Tools
{
    using AppTrans.Interactive.Enums.Backup;
    using calriVio.Utilities.Extensions;
    using calriVio.Utilities.WPF;
    using ResourcesContorler = calriVio.Utilities.WPF.ResourcesContorler;
    using System;
    using System.Linq;

    /// <summary>
    /// 功能描述：传输完成结果分析器
    /// </summary>
    public sealed class CompleteResultTool
    {
        /// <summary>
        /// 获取传输结果
        /// </summary>
        /// <param name="modelEnum">操作类型</param>
        /// <param name="SelectType">选中传输的类别</param>
        /// <param name="failedCount">失败的个数</param>
        /// <param name="successCount">传输成功的个数</param>
        /// <param name="appDataFailed">当传输App和AppData，标记AppData的传输结果</param>
        /// <param name="errorCode">错误码</param>
        /// <param name="unkonwError">未知的错误</param>
        /// <param name="isCancel">是否是取消</param>
        /// <returns>返回的只是原因，客户端需自动拼接操作类型</returns>
        public static string GetResult(ModelEnum modelEnum, AppDataType SelectType, int failedCount, int successCount, int errorCode, bool appDataFailed, out bool unkonwError, bool isCancel = false)
        {
            string result = "";
            // unkonwError is assigned before the cancel check because an out parameter must be set
            // on every return path; a cancellation always reports it as false.
            unkonwError = false;
            if (isCancel)
            {
                // Cancellation wins over any counts or error code, and the cancelled message
                // receives the localized operation name from GetOprateName.
                return GetResource("Reason_Cancelled").Format(GetOprateName(modelEnum));
            }
            // The trace record is written only for results that were not cancelled.
            System.Diagnostics.Trace.TraceInformation(string.Format("Process:{0},Type :{1},Success Count:{2},Failed Count:{3}",
                modelEnum.ToString(), SelectType.ToString(), successCount, failedCount));
            // Each branch sets unkonwError through its helper, and it becomes true only when
            // AllFailed meets an error code it has no case for.
            switch (SelectType)
            {
                //传输App
                case AppDataType.App: result = AppResult(modelEnum, successCount, failedCount, errorCode, out unkonwError);
                    break;
                //传输AppData
                case AppDataType.AppData: result = AppDataResult(modelEnum, successCount, errorCode, out unkonwError);
                    break;
                //传输App和AppData
                case AppDataType.All: result = AppAppDataResult(modelEnum, successCount, failedCount, errorCode, appDataFailed, out unkonwError);
                    break;
                // Any AppDataType value other than App, AppData and All ends here with an
                // exception instead of a message.
                default: throw new Exception("Invaid parameters.");
            }
            return result;
        }

        /// <summary>
        /// App成功和Appdata成功的结果
        /// </summary>
        /// <param name="modelEnum"></param>
        /// <param name="successCount"></param>
        /// <param name="failedCount"></param>
        /// <param name="errorCode"></param>
        /// <param name="appDataFailed"></param>
        /// <param name="unkonwError"></param>
        /// <returns></returns>
        private static string AppAppDataResult(ModelEnum modelEnum, int successCount, int failedCount, int errorCode, bool appDataFailed, out bool unkonwError)
        {
            // For App and AppData transferred together, appDataFailed chooses between the
            // data-failed and the all-succeeded key families, and successCount alone picks
            // singular or plural; failedCount is not consulted.
            unkonwError = false;
            if (appDataFailed)
            {
                //当APP和AppData传输全部失败时，结果与传输APP失败的结果保持一致
                if (successCount == 0)
                {
                    return AllFailed(modelEnum, errorCode, out unkonwError);
                }
                else if (successCount == 1)
                {
                    // successCount is passed as both format arguments; for Backup this looks up
                    // B_Success_DataFailed.
                    return GetKey(modelEnum, App_Success_AppData_Failed).Format(successCount, successCount);
                }
                // Two or more successes use the plural key; for example, Restore with successCount
                // 3 looks up R_Success_S_DataFailed_S.
                return GetKey(modelEnum, Apps_Success_AppDatas_Failed).Format(successCount, successCount);
            }
            else
            {
                if (successCount == 0)
                {
                    // Without a data failure, zero successes still goes to AllFailed with the same
                    // error code handling.
                    return AllFailed(modelEnum, errorCode, out unkonwError);
                }
                else if (successCount == 1)
                {
                    return GetKey(modelEnum, App_AppData_Success).Format(successCount);
                }
                return GetKey(modelEnum, Apps_AppDatas_Success).Format(successCount);
            }
        }
        /// <summary>
        /// 传输AppData的结果
        /// </summary>
        /// <param name="modelEnum"></param>
        /// <param name="successCount"></param>
        /// <param name="errorCode"></param>
        /// <param name="unkonwError"></param>
        /// <returns></returns>
        private static string AppDataResult(ModelEnum modelEnum, int successCount, int errorCode, out bool unkonwError)
        {
            // AppData results depend only on successCount, so there is no partial-failure message
            // for data.
            unkonwError = false;
            if (successCount == 0)
            {
                return AllFailed(modelEnum, errorCode, out unkonwError);
            }
            else if (successCount <= 1)
            {
                return GetKey(modelEnum, All_AppData_Success).Format(successCount);
            }
            else
            {
                return GetKey(modelEnum, All_AppDatas_Success).Format(successCount);
            }
        }

        /// <summary>
        /// App的结果
        /// </summary>
        /// <param name="modelEnum"></param>
        /// <param name="successCount"></param>
        /// <param name="failedCount"></param>
        /// <param name="errorCode"></param>
        /// <param name="unkonwError"></param>
        /// <returns></returns>
        private static string AppResult(ModelEnum modelEnum, int successCount, int failedCount, int errorCode, out bool unkonwError)
        {
            unkonwError = false;
            // Branch order matters: a clean run with at least one success is handled first, then
            // zero successes, then the four singular and plural combinations. Example: AppTrans
            // with successCount 2 and failedCount 1 fails the first three tests and returns the
            // A_Success_S_Failed text.
            if (failedCount == 0 && successCount > 0)
            {
                if (successCount <= 1)
                {
                    return GetKey(modelEnum, All_App_Success).Format(successCount);
                }
                return GetKey(modelEnum, All_Apps_Success).Format(successCount);
            }
            // Zero successes goes to AllFailed whether or not anything failed, so failedCount
            // plays no part in that message.
            if (successCount == 0)
            {
                return AllFailed(modelEnum, errorCode, out unkonwError);
            }
            // A single success takes the singular success key, and failedCount then picks the
            // failure form; for example, 1 and 3 give the _Success_Failed_S key.
            if (successCount == 1)
            {
                if (failedCount <= 1)
                {
                    return GetKey(modelEnum, App_Success__Failed).Format(successCount, failedCount);
                }
                return GetKey(modelEnum, App_Success__Faileds).Format(successCount, failedCount);
            }
            // Two or more successes from here on.
            if (failedCount <= 1)
            {
                return GetKey(modelEnum, App_Successes__Failed).Format(successCount, failedCount);
            }
            return GetKey(modelEnum, App_Successes__Faileds).Format(successCount, failedCount);

        }

        /// <summary>
        /// 获取传输结果类别
        /// </summary>
        /// <param name="failedCount"></param>
        /// <param name="successCount"></param>
        /// <returns></returns>
        public static ResultCategory GetResultCategory(int failedCount, int successCount)
        {
            // Successes decide first. Any successCount of 0 or below is AllFailed even when
            // failedCount is also 0, so successCount 3 with failedCount 0 is AllSuccess, and 3
            // with 2 is PartSuccess.
            if (successCount <= 0)
            {
                return ResultCategory.AllFailed;
            }
            if (failedCount <= 0)
            {
                return ResultCategory.AllSuccess;
            }
            return ResultCategory.PartSuccess;
        }

        /// <summary>
        /// 传输全部失败的错误的提示
        /// </summary>
        /// <param name="errorCode">-2：从机连接异常
        /// -10:没有找到设备
        /// -11：用户取消操作
        /// -42：不支持该设备
        /// 601：解压缩失败</param>
        /// <returns></returns>
        public static string AllFailed(ModelEnum modelEnum, int errorCode, out bool unkonwError)
        {
            // Several codes share a reason: -37 with 211, 212 with -38, and -36 with -42. Codes
            // without a case yield the unknown-error message and set unkonwError.
            unkonwError = false;
            string result;
            switch (errorCode)
            {
                // Uses the same key text as the Reason_Unsuppot field, written as a literal.
                case -101: result = GetResource("Reason_Unsuppot"); break;
                //设备端没有关闭Find my iPhone。
                case -37:
                case 211: result = GetResource(Reason_CloseFindMyiphone); break;
                //主机模式连接异常
                case -2: result = GetResource(Reson_1); break;
                //访客模式连接异常
                case 212: result = GetResource(Reson_2); break;
                case -38: result = GetResource(Reson_2); break;
                //设备不支持
                case -36:
                case -42: result = GetResource(Reson_3); break;
                //没有找到设备
                case -10: result = GetResource(Reson_4); break;
                //取消操作
                case -11: result = GetResource(Reson_5); break;
                //设备空间不足
                case 106: result = GetResource(Reason_DeviceSpace); break;
                //解压失败
                case 601: result = GetResource(Reason_UnzipError1); break;
                //其他错误
                default:
                    // The unknown-error message gets the operation name here, which is why the
                    // second formatting pass below is skipped for it.
                    result = GetResource(Reason_UnknowError).Format(GetOprateName(modelEnum));
                    unkonwError = true;
                    break;
            }
            // Known reasons are formatted again, with the localized operation name as the first
            // argument and the reason text itself as the second; an unlisted ModelEnum leaves the
            // name empty.
            if (!unkonwError)
            {
                string operate = "";
                //本地化结果有些项需要插入操作类型字段，eg：备份失败
                switch (modelEnum)
                {
                    case ModelEnum.AppTrans: operate = GetResource("Reason_Transfer"); break;
                    case ModelEnum.Restore: operate = GetResource("Reason_Restore"); break;
                    case ModelEnum.Backup: operate = GetResource("Reason_Backup"); break;
                    case ModelEnum.Install: operate = GetResource("Reason_Install"); break;
                    default: break;
                }
                result = result.Format(operate, result);
            }
            return result;
        }
        /// <summary>
        /// Every message and operation name is looked up by key in the shared resource manager.
        /// </summary>
        private static string GetResource(string key)
        {
            return ResourcesContorler.ResourceManager.GetResourceValue(key);
        }


        /// <summary>
        /// Key templates for App-only results, where S marks the plural side; for example,
        /// _Success_S_Failed means several successes with one failure. GetKey fills {0}.
        /// </summary>
        private static readonly string All_App_Success = "{0}_AllApp_Success";
        private static readonly string All_Apps_Success = "{0}_AllApp_Success_S";
        private static readonly string App_Success__Failed = "{0}_Success_Failed";
        private static readonly string App_Success__Faileds = "{0}_Success_Failed_S";
        private static readonly string App_Successes__Failed = "{0}_Success_S_Failed";
        private static readonly string App_Successes__Faileds = "{0}_Success_S_Failed_S";

        /// <summary>
        /// Key templates for AppData-only results, and for App with AppData when both succeed.
        /// </summary>
        private static readonly string All_AppData_Success = "{0}_AllAppData_Success";
        private static readonly string All_AppDatas_Success = "{0}_AllAppData_Success_S";
        private static readonly string App_AppData_Success = "{0}_App_AppData_Success";
        private static readonly string Apps_AppDatas_Success = "{0}_App_AppData_Success_S";

        /// <summary>
        /// Key templates for App with AppData when the data part failed.
        /// </summary>
        private static readonly string App_Success_AppData_Failed = "{0}_Success_DataFailed";
        private static readonly string App_Success_AppDatas_Failed = "{0}_Success_DataFailed_S";
        private static readonly string Apps_Success_AppData_Failed = "{0}_Success_S_DataFailed";
        private static readonly string Apps_Success_AppDatas_Failed = "{0}_Success_S_DataFailed_S";


        /// <summary>
        /// Resource keys for AllFailed reasons, used as they are without a template.
        /// </summary>
        private static readonly string Reson_1 = "Reson_1";
        private static readonly string Reson_2 = "Reson_2";
        private static readonly string Reson_3 = "Reson_3";
        private static readonly string Reson_4 = "Reson_4";
        private static readonly string Reson_5 = "Reson_5";
        private static readonly string Reason_DeviceSpace = "Reason_DeviceSpace";
        private static readonly string Reason_CloseFindMyiphone = "Reason_CloseFindMyiphone";
        private static readonly string Reason_UnknowError = "Reason_UnknowError";
        private static readonly string Reason_Unsuppot = "Reason_Unsuppot";
        private static readonly string Reason_UnzipError1 = "Reason_UnzipError1";
        /// <summary>
        /// 获取操作类型的名称
        /// </summary>
        /// <param name="modelEnum"></param>
        /// <returns></returns>
        private static string GetOprateName(ModelEnum modelEnum)
        {
            // Maps the operation to its localized name; any other ModelEnum value gives an empty
            // string.
            string operate = "";
            switch (modelEnum)
            {
                case ModelEnum.AppTrans: operate = GetResource("Reason_Transfer"); break;
                case ModelEnum.Restore: operate = GetResource("Reason_Restore"); break;
                case ModelEnum.Backup: operate = GetResource("Reason_Backup"); break;
                case ModelEnum.Install: operate = GetResource("Reason_Install"); break;
                default: break;
            }
            return operate;
        }
        private static string GetKey(ModelEnum modelEnum, string Key)
        {
            // The {0} placeholder receives the first character of the enum name, so Install with
            // All_App_Success looks up I_AllApp_Success. Two ModelEnum values starting with the
            // same letter would share every key.
            return GetResource(Key.Format(modelEnum.ToString().First()));
        }
    }
}
