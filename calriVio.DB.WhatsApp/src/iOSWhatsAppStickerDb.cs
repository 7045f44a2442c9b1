/*
 * Reads stickers with their pack ids from the database file given by path, one StickerModel per
 * sticker.
 */
using calriVio.DB.DataAccessBase.Database;

using System.Collections.Generic;
using calriVio.DB.WhatsApp.Entity.Sticker;
using SqlSugar;
using System.Linq;
using calriVio.DB.WhatsApp.Model;

namespace calriVio.DB.WhatsApp
{
    public class iOSWhatsAppStickerDb : DbContext
    {
         public iOSWhatsAppStickerDb(string dbPath): base(dbPath, true)
        {
        }

        public List<StickerModel> GetStickers()
        {
            // The left join keeps stickers whose pack key matches no pack; those get a null
            // StickerGroup, while path and hash come from the sticker row.
            var data = Db.Queryable<ZWACDSTICKER, ZWACDABSTRACTSTICKERPACK>((ws, wp) => new JoinQueryInfos(
                 SqlSugar.JoinType.Left, ws.ZSTICKERPACK == wp.Z_PK
                )).Select((ws, wp) => new StickerModel()
                { 
                    DevicePath = ws.ZRELATIVEIMAGEPATH,
                    FileHash = ws.ZFILEHASH, 
                    StickerGroup = wp.ZSTICKERPACKID
                }).ToList();

            return data;
        }
    }
}
