/*
 * Runs the whole Android-to-iPhone import in the order it needs: chats first, so that the message
 * import can read the chat sessions and members created, then every chat's messages, then a final
 * update of the iOS database's primary key table after all inserts.
 */
using calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity;
using System.Collections.Generic;

namespace calriVio.Social.Android.WhatsApp
{
    public class WhatsAppAndroidToiPhone
    {
        public void MergeData(string androidWhatsAppDbPath,string iosWhatsAppPath, List<OldWhatsAppMediaData> mediaPath,List<WhatsAppContactData> whatsAppContactDatas, List<OldWhatsAppMediaData> webWhatsAppMediaDatas)
        {

            WhatsAppChatListImport whatsAppChatListImport = new WhatsAppChatListImport( androidWhatsAppDbPath,  iosWhatsAppPath);
            whatsAppChatListImport.importChats();

            WhatAppMessageImport whatAppMessageImport = new WhatAppMessageImport( androidWhatsAppDbPath,  iosWhatsAppPath,  mediaPath, whatsAppContactDatas, webWhatsAppMediaDatas);
            whatAppMessageImport.import(whatsAppChatListImport);

            ///Sets the primary key sequence number
            calriVio.Social.Android.WhatsApp.util.WhatsAppOperateDbUtil.SetPRIMARYKEYTABLE(iosWhatsAppPath);
            return;
        }

       

    }
}
