/*
 * Fills names and phone numbers into call models already read, using the address book table in the
 * database file given by path.
 */
using SqlSugar;

using System.Collections.Generic;
using System.Linq;
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.WhatsApp.Entity.Contact;
using calriVio.DB.WhatsApp.Model;

namespace calriVio.DB.WhatsApp
{
   public class iOSWhatsAppContactDb : DbContext
    {
        public iOSWhatsAppContactDb(string dbPath): base(dbPath, true)
        {
        }

        public void GetCallDetails(List<WACallModel> calls)
        {
            // Grouping by JidContact gives each key once, so one IN query covers all calls; for
            // example, "123@x" is matched as "123". Calls with no matching contact keep FullName
            // and PhoneNumber unset, and if two contacts share an id, the later one wins.
            var jidsArr = calls.GroupBy(p => p.JidContact).ToList().Select(p => p.Key).ToArray();
            var contactAry = Db.Queryable<ZWAADDRESSBOOKCONTACT>().In(it=> it.ZWHATSAPPID, jidsArr).ToList();
            contactAry.ForEach(p =>
            {
                var callArray = calls.FindAll(q => q.JidContact.Equals(p.ZWHATSAPPID));
                if (callArray != null && callArray.Any())
                {
                    callArray.ForEach(q =>
                    {
                        q.FullName = p.ZFULLNAME;
                        q.PhoneNumber = p.ZPHONENUMBER;
                    });
                }
            });

        }
    }
}
