/*
 * Wraps a reminders payload: the "Reminders" key fills RemindersList and "Collections" fills
 * RemindersCollectionsList; either list stays null when its key is absent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace calriVio.Core.iCloudManage.Models
{
    [DataContract]
    public class ReminderResponse
    {
        [DataMember(Name = "Reminders")]
        public List<ReminderModel> RemindersList
        {
            get;
            set;
        }
        [DataMember(Name = "Collections")]
        public List<CollectionsModel> RemindersCollectionsList
        {
            get;
            set;
        }
    }
}
