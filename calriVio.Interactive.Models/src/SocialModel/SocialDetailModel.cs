/*
 * Holds the chat list and the call list shown in one social detail view; CreateCallGroup rebuilds
 * the call list as one group per contact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calriVio.Utilities.WPF.Photo;

namespace calriVio.Interactive.Models.SocialModel
{
    // 所有聊天
    public class SocialDetailModel
    {
        // 聊天记录
        public List<SocialChatModel> ChatCollection { get; set; } = new List<SocialChatModel>();
        // 电话
        public List<SocialCallGroupModel> CallCollection { get; set; } = new List<SocialCallGroupModel>();

        // 生成群组
        public void CreateCallGroup(List<SocialCallModel> callModels)
        {
            // Replaces the earlier groups instead of adding to them.
            CallCollection = new List<SocialCallGroupModel>();

            // GroupBy keeps the order in which each ContactID first appears; calls whose ContactID
            // is null form one group of their own.
            var groupList = callModels.GroupBy(p => p.ContactID);
            foreach (var item in groupList)
            {
                // Title and icon come from the first call of the group; assigning CallList
                // subscribes the group to each call's SelectedEvent.
                var g = new SocialCallGroupModel()
                {
                    CallCount = item.Count(),
                    CallList = item.ToList(),
                    CallTitle = item.First().FullName,
                    IconBytes = ImageHelper.GetBitmapSourceBytes(item.First().HeadPath)
                };


                CallCollection.Add(g);
            }
        }
    }
}
