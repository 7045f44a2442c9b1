using System;

namespace AppTrans.Theme.Default.Enum
{
    /// <summary>
    /// 免打扰类型
    /// </summary>
    public enum HarassFreeType
    {
        /// <summary>
        /// 默认状态
        /// </summary>
        Pro,
        /// <summary>
        /// 免打扰：Wechat转移
        /// </summary>
        FreeTransfer,
        /// <summary>
        /// 免打扰：Wechat数据还原
        /// </summary>
        FreeRestore,
        /// <summary>
        /// These follow FreeRestore. Reordering members shifts their integer values.
        /// </summary>
        FreeTransferWA,
        FreeWAEP,
        FreeWAGoogle,
        /// <summary>
        /// The limits that the tool modules check: app transfer, WhatsApp transfer, export, chat
        /// export, restore to Android, app download.
        /// </summary>
        AppTransfer,
        WhatSAPP,
        Export,
        ImExport,
        Android,
        AppdownLoad
    }

}
