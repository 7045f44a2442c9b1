/*
 * SqlSugar maps these classes to a voicemail database's tables, and their properties to columns,
 * by name, with one object per row.
 */
using SqlSugar;
using System;

namespace calriVio.DBv9.Entity.VoiceMailEntity
{
    public partial class voicemail
    {
           public long ROWID { get; set; }
           public Nullable<long> remote_uid { get; set; }
           /// <summary>
           /// Nullable columns read a NULL cell as null rather than as zero.
           /// </summary>
           public Nullable<long> date { get; set; }
           public string token { get; set; }
           public string sender { get; set; }
           public string callback_num { get; set; }
           public Nullable<long> duration { get; set; }
           public Nullable<long> expiration { get; set; }
           public Nullable<long> trashed_date { get; set; }
           public Nullable<long> flags { get; set; }
    }

    public partial class _SqliteDatabaseProperties
    {
           public string Key { get; set; }
           public string value { get; set; }
    }
}
