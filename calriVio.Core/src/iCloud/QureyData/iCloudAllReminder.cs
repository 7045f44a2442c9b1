/*
 * Collects a user's reminders in two independent passes. The first pass walks the record hierarchy
 * of the Reminders zone: it reads the Account record named after the user record, pulls list IDs
 * out of each account, reads those List records, pulls reminder IDs out of them, and then reads
 * the Reminder records, which it keeps in reminderModel.reminders. One request object is reused
 * throughout, and its records are replaced at each stage. The second pass fetches startup
 * reminders and, only when they hold a reminder list, completed reminders. Both responses land
 * in the public reminderModel field too, which callers read once the call returns.
 */
using calriVio.Core.iCloud.iCloudData;
using calriVio.Core.iCloud.Utility;
using calriVio.Core.iCloudManage.Enums;
using calriVio.Core.iCloudManage.Models;
using calriVio.Utilities.ThreadOperation;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace calriVio.Core.iCloud.QureyData
{
    public class iCloudAllReminder : ThreadControl
    {
        public ReminderModels reminderModel = new ReminderModels();
        public void GetAlliCloudReminder(string AppleID)
        {
            iCloudReminders iCloudReminder = new iCloudReminders(AppleID);

            int iResult = 0;
            List<ReminderRecordModel> temp_reminders = new List<ReminderRecordModel>();
            // The skip flag is checked only once, before any request, so a skip raised later does
            // not stop the walk.
            if (IsSkip)
                return;
            string dataString = iCloudReminder.GetiCloudReminderAccountData();
            if (!string.IsNullOrEmpty(dataString))
            {
                userRecordNameModel userRecordName = JsonStreamHelper.Deserialize<userRecordNameModel>(dataString);
                ReminderRequestModel reminderRequestModel = new ReminderRequestModel()
                {
                    records = new List<ReminderRequestModel.UploadRecords>()
                    {
                        new ReminderRequestModel.UploadRecords()
                        {
                           // Example: a userRecordName of U1 gives the record name Account/U1, and
                           // the zone owner is that same user record name.
                           recordName=$"Account/{userRecordName.userRecordName}"
                        }
                    },
                    zoneID = new ZoneID() { OwnerRecordName = userRecordName.userRecordName, ZoneName = "Reminders", ZoneType = "REGULAR_CUSTOM_ZONE" }
                };
                dataString = iCloudReminder.GetiCloudReminderData(JsonStreamHelper.Serialize(reminderRequestModel));
                if (!string.IsNullOrEmpty(dataString))
                {
                    // Matches GUID-shaped text (8-4-4-4-12 hex digits, with an optional brace at
                    // either end), which is how list and reminder IDs are pulled out of the fields
                    // below.
                    Regex pattern = new Regex(@"{{0,1}([0-9a-fA-F]){8}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){12}\}{0,1}", RegexOptions.IgnorePatternWhitespace);
                    AccountListModel listAccountModel = JsonStreamHelper.Deserialize<AccountListModel>(dataString);
                    foreach (ReminderAccountModel accountModel in listAccountModel.records)
                    {
                        List<string> RemindersRecord = new List<string>();//Get List Record
                        if (accountModel.fields != null && accountModel.fields.ListIDsMergeableOrdering != null)
                        {
                            // ListIDsMergeableOrdering arrives Base64-encoded. Its bytes are
                            // turned into text with the default code page only so the GUID pattern
                            // can run over them, and bytes around the matches are ignored.
                            byte[] output = System.Convert.FromBase64String(accountModel.fields.ListIDsMergeableOrdering.Value);
                            string result = System.Text.Encoding.Default.GetString(output);
                            foreach (Match item in pattern.Matches(result))
                            {
                                var recordOrder = item.Value.Trim();
                                // The Contains check keeps only the first occurrence of each ID,
                                // so a duplicated list ID yields one List entry and the original
                                // order is kept.
                                if (!string.IsNullOrEmpty(recordOrder) && !RemindersRecord.Contains(recordOrder))
                                {
                                    RemindersRecord.Add(recordOrder);
                                }
                            }
                        }
                        if (RemindersRecord.Any())
                        {
                            reminderRequestModel.records = new List<ReminderRequestModel.UploadRecords>();
                            foreach (string recordname in RemindersRecord)
                            {
                                reminderRequestModel.records.Add
                                    (new ReminderRequestModel.UploadRecords()
                                    {
                                        recordName = $"List/{recordname}"
                                    });
                            }
                            // Cleared so the same variable can gather reminder IDs across every
                            // list of this account; the list IDs are already in the request.
                            RemindersRecord = new List<string>();
                            reminderRequestModel.zoneID = new ZoneID() { OwnerRecordName = userRecordName.userRecordName, ZoneName = "Reminders", ZoneType = "REGULAR_CUSTOM_ZONE" };
                            dataString = iCloudReminder.GetiCloudReminderData(JsonStreamHelper.Serialize(reminderRequestModel));
                            if (!string.IsNullOrEmpty(dataString))
                            {
                                ListListModel listModel = JsonStreamHelper.Deserialize<ListListModel>(dataString);
                                foreach (ReminderListModel listModelItem in listModel.records)
                                {
                                    if (listModelItem.fields != null && listModelItem.fields.ReminderIDs != null)
                                    {
                                        // Unlike the account ordering, ReminderIDs is matched as
                                        // plain text with no Base64 step.
                                        string result = listModelItem.fields.ReminderIDs.Value;
                                        foreach (Match item in pattern.Matches(result))
                                        {
                                            var recordOrder = item.Value.Trim();
                                            if (!string.IsNullOrEmpty(recordOrder) && !RemindersRecord.Contains(recordOrder))
                                            {
                                                RemindersRecord.Add(recordOrder);
                                            }
                                        }
                                    }
                                }
                                // When no list holds a reminder ID, no Reminder request is sent
                                // for this account.
                                if (RemindersRecord.Any())
                                {
                                    reminderRequestModel.records = new List<ReminderRequestModel.UploadRecords>();
                                    foreach (string recordname in RemindersRecord)
                                    {
                                        reminderRequestModel.records.Add
                                            (new ReminderRequestModel.UploadRecords()
                                            {
                                                recordName = $"Reminder/{recordname}"
                                            });
                                    }
                                    reminderRequestModel.zoneID = new ZoneID() { OwnerRecordName = userRecordName.userRecordName, ZoneName = "Reminders", ZoneType = "REGULAR_CUSTOM_ZONE" };
                                    dataString = iCloudReminder.GetiCloudReminderData(JsonStreamHelper.Serialize(reminderRequestModel));
                                    if (!string.IsNullOrEmpty(dataString))
                                    {
                                        RemindersModel remindersModels = JsonStreamHelper.Deserialize<RemindersModel>(dataString);
                                        // Reminders from all lists of this account, and of later
                                        // accounts in the outer loop, are appended in response
                                        // order.
                                        temp_reminders.AddRange(remindersModels.records);
                                    }
                                }
                            }
                        }

                    }
                }
            }
            reminderModel.reminders = temp_reminders;
            // This request does not depend on the walk above and runs even when the account data
            // was empty. iResult is the status, and zero means success.
            dataString = iCloudReminder.GetiCloudDataJson(RequestCloudEnum.StartupReminder, ref iResult);
            if (iResult == 0)
            {
                 // A successful but empty response ends the method, so completed reminders are not
                 // fetched either.
                 if (string.IsNullOrEmpty(dataString))
                    return;

                ReminderResponse tmp_reminder = JsonStreamHelper.Deserialize<ReminderResponse>(dataString);
                if (tmp_reminder != null && tmp_reminder.RemindersList != null)
                {
                    reminderModel.startReminder = tmp_reminder;
                    if (iResult == 0)
                    {
                        ReminderResponse start = JsonStreamHelper.Deserialize<ReminderResponse>(dataString);
                    }
                    // iResult is overwritten here. completedReminder is assigned only when this
                    // call reports zero; otherwise it keeps its earlier value.
                    dataString = iCloudReminder.GetiCloudDataJson(RequestCloudEnum.CompletedReminder, ref iResult);
                    if (iResult == 0)
                    {
                        ReminderResponse completed = JsonStreamHelper.Deserialize<ReminderResponse>(dataString);
                        reminderModel.completedReminder = completed;
                    }
                }
            }
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }
    }
    /// <summary>
    /// Either response may stay null when its request fails or returns nothing; reminders holds the
    /// Reminder records of the first pass.
    /// </summary>
    public class ReminderModels
    {
        public ReminderResponse startReminder;
        public ReminderResponse completedReminder;
        public List<ReminderRecordModel> reminders;
    }
}
