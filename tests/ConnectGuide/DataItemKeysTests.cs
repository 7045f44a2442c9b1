using System;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Module.Base.BL;
using Xunit;

namespace Tests.ConnectGuide
{
    public class DataItemKeysTests
    {
        // The data-selection tiles (PhoneTrans.Module.Base SelectDataBaseViewModel.BuildDataItemModel) take their icon
        // and title from these keys; a category without keys is refused.
        [Fact]
        public void EachCategoryTileGetsItsIconAndTitleKeys()
        {
            Assert.Equal(("backup_data_app", "BackupData_App"), MemuItemResourceKeyProvider.GetItemResourceKey(MenuItemCategory.Apps));
            Assert.Equal(("backup_data_app", "BackupData_ApkFiles"), MemuItemResourceKeyProvider.GetItemResourceKey(MenuItemCategory.Apk));
            Assert.Equal(("backup_data_bookmarks", "BackupData_Bookmarks"), MemuItemResourceKeyProvider.GetItemResourceKey(MenuItemCategory.Bookmarks));
            Assert.Equal(("backup_data_message", "BackupData_Message"), MemuItemResourceKeyProvider.GetItemResourceKey(MenuItemCategory.Message));
            Assert.Throws<NotImplementedException>(() => MemuItemResourceKeyProvider.GetItemResourceKey(MenuItemCategory.WhatsApp));
        }
    }
}
