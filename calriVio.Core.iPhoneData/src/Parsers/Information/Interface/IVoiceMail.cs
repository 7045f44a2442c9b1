/*
 * Voicemail contract that does not extend IVoiceMailBase. It carries the device and a settable
 * backup path and reads entries with GetVoicemail by an integer ReadType. It also has a separate
 * bool-returning database step, GetVoicemailDataBase, which takes the same ReadType.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region IVoiceMail iOS7
    public interface IVoiceMail
    {
        IPod devicePod { get; set; }

        /// <summary>
        /// Voicemail备份路径
        /// </summary>
        string BackupDevicePath { get; set; }


        /// <summary>
        /// 获取Voicemail语音文件信息
        /// </summary>
        /// <param name="ReadType">1:iTunes备份，非1为导出</param>
        /// <returns></returns>
        List<VoiceMail> GetVoicemail(int ReadType);

        /// <summary>
        /// iOS7以下的Voicemail数据库操作
        /// </summary>
        /// <param name="ReadType"></param>
        /// <returns></returns>
        bool GetVoicemailDataBase(int ReadType);
    }
    #endregion
}
