/*
 * Reads the store purchases on the device: the record files in its Purchases folder become tracks
 * of a PurchasesInfo.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneConnector;

namespace calriVio.Core.iPhoneData.Parsers.Purchases
{
    public class PurchaseOperation
    {
        public const string PurchasesFolder = "/Purchases";

        private readonly IPod _iPod;

        public PurchaseOperation(IPod iPod)
        {
            _iPod = iPod;
        }

        /// <summary>The files of the device's Purchases folder, filled by GetPurchases.</summary>
        public List<IPhoneFileInfo> FileList { get; private set; } = new List<IPhoneFileInfo>();

        public PurchasesInfo GetPurchases()
        {
            IPhone phone = _iPod.iPhoneObject;
            FileList = phone != null && phone.ItemExists(PurchasesFolder)
                ? phone.GetItemsInDirectory(PurchasesFolder, DirectoryItems.Files) ?? new List<IPhoneFileInfo>()
                : new List<IPhoneFileInfo>();
            return new Purchases(_iPod, new PurchasesInfo(), this).GetPurchases();
        }
    }
}
