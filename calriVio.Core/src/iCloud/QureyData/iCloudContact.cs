/*
 * Pages through a user's contacts. One initial request reports the full contact order. When that
 * order lists more than 500 entries, further requests in steps of 500 are appended to the first
 * response's Contacts list until it reaches the reported total.
 */
using calriVio.Core.iCloud.iCloudData;
using calriVio.Core.iCloudManage.Models;
using calriVio.Utilities.ThreadOperation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.Core.iCloud.QureyData
{
    public class iCloudContact : ThreadControl
    {
        public List<ContactModel> GetAllContactData(string appleID)
        {
            List<ContactModel> contactsVM = new List<ContactModel>();
            iCloudContacts contact = new iCloudContacts(appleID);

            #region list all
            int startIndex = 0;
            int totalcount = 0;
            ContactResponse contactResponse = contact.GetContactsPost("", "", startIndex, 0, true);
            if (contactResponse != null)
            {
                if (contactResponse.Contacts?.Count > 0)
                {
                    // The total is the size of contactsOrder, not of the returned contacts. With
                    // 500 or fewer, the first response alone is returned.
                    totalcount = contactResponse.contactsOrder != null ? contactResponse.contactsOrder.Count() : 0;
                    if (totalcount > 500)
                    {
                        string prev = contactResponse.PrefToken;
                        string sync = contactResponse.SyncToken;
                        int defaultOffset = 500;
                        do
                        {
                            if (IsSkip)
                                break;
                            if (startIndex >= totalcount)
                                break;
                            // Example: with a total of 1200, requests start at 500, then 1000,
                            // then 1200 after clamping. The next pass stops because startIndex has
                            // reached the total, unless the gathered contacts got there first.
                            startIndex += defaultOffset;
                            if (startIndex > totalcount)
                                startIndex = totalcount;
                            // The paging tokens come from the first response and are sent
                            // unchanged with every later request.
                            ContactResponse contactResponseSecondary = contact.GetContactsPost(prev, sync, startIndex, defaultOffset,false);
                            if (contactResponseSecondary != null && contactResponseSecondary.Contacts != null)
                            {
                                contactResponse.Contacts.AddRange(contactResponseSecondary.Contacts);

                            }

                        } while (contactResponse.Contacts == null || contactResponse.Contacts.Count < totalcount);
                    }

                }
                // Yields an empty list when the response or its Contacts is null.
                contactsVM = contactResponse.Contacts?.ToList() ?? contactsVM;
            }
            #endregion 

            return contactsVM;
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }
    }
}
