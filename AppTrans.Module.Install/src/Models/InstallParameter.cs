/*
 * Carries an install run's inputs and results between screens; being a Prism NavigationParameters
 * itself, it travels whole under the "InstallParameter" key. Output setters are internal, so only
 * this assembly writes paths, failures and outcome.
 */
using System;
using System.Collections.Generic;
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.Enums.DeviceData;
using AppTrans.Interactive.Enums.ErrorCode;
using AppTrans.Interactive.Enums.Transfer;
using Prism.Regions;
using AppTrans.Interactive.Enums.Backup;

namespace AppTrans.Module.Install.Models
{
    public class InstallParameter:NavigationParameters
    {
        #region #Input
        public string DeviceName
        {
            get;
            set;
        }

        public Version DeviceVersion
        {
            get;
            set;
        }

        public DeviceTypeEnum DeviceType
        {
            get;
            set;
        }

        public Dictionary<string, string> GoogleTraceDic
        {
            get;
            set;
        }
        #endregion
        #region #Output

        /// <summary>
        /// Packages to install, in order; on Android ".apptrans" entries are replaced by their
        /// extracted paths.
        /// </summary>
        public List<string> PacksPath
        {
            get;
            internal set;
        }

        /// <summary>
        /// Failed packages, each recorded once by error events; replaced with a new list at each
        /// run start.
        /// </summary>
        public List<string> ErrorFileList
        {
            get;
            internal set;
        }

        public string devPtr
        {
            get;
            internal set;
        }

        /// <summary>
        /// Set true when each run starts; false once every package fails or a stop is confirmed.
        /// </summary>
        public bool isTransferSuccess
        {
            get;
            internal set;
        }
        public string SourceNumber
        {
            get;
            internal set;
        }

        public TransferDataType SourceType
        {
            get;
            internal set;
        }
        public bool IsSourceEncrypted
        {
            get;
            internal set;
        }
        public bool IsTransferSkiped
        {
            get;
            internal set;
        }

        public string Reason
        {
            get;
            internal set;
        }

        public OperationErrorCode ErrorCode
        {
            get;
            internal set;
        }

        public AppDataType Datatype { get; internal set; }

        #endregion #Output
    }
}
