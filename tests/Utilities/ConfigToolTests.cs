using System.Collections.Generic;
using System.IO;
using calriVio.Utilities.Config;
using Xunit;

namespace Tests.Utilities
{
    public class ConfigToolTests
    {
        [Fact]
        public void Values_AreKeptInTheSettingsFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");
            var config = new ConfigTool(path);

            config.SetValueOfSecondNode(CRootKey.Language, CSecondNodeKey.CurLanguage, "ja-JP");
            config.SetValueOfSecondNode(CRootKey.Language, CSecondNodeKey.IsUpdate, true);
            config.SetValueOfRoot(CRootKey.WhatsApp_GoogleBackupAccount, new Dictionary<string, object>() { { "me@example.com", "" } });

            var reopened = new ConfigTool(path);
            Assert.Equal("ja-JP", reopened.GetValueOfSecondNode<string>(CRootKey.Language, CSecondNodeKey.CurLanguage));
            Assert.True(reopened.GetValueOfSecondNode<bool>(CRootKey.Language, CSecondNodeKey.IsUpdate));
            Assert.Equal(new[] { "me@example.com" }, reopened.GetValveOfRoot<Dictionary<string, object>>(CRootKey.WhatsApp_GoogleBackupAccount).Keys);
        }

        [Fact]
        public void MissingOrUnreadableValues_ReadAsDefault()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");
            File.WriteAllText(path, "{ broken");
            var config = new ConfigTool(path);

            Assert.Null(config.GetValueOfSecondNode<string>(CRootKey.Beta, CSecondNodeKey.SerialNumber));
            Assert.False(config.GetValueOfSecondNode<bool>(CRootKey.System, CSecondNodeKey.CheckForUpdates));
            Assert.Null(config.GetValveOfRoot<Dictionary<string, object>>(CRootKey.WhatsApp_GoogleBackupAccount));

            config.SetValueOfSecondNode(CRootKey.Beta, CSecondNodeKey.SerialNumber, "not a number");
            Assert.Equal(0, config.GetValueOfSecondNode<int>(CRootKey.Beta, CSecondNodeKey.SerialNumber));
        }
    }
}
