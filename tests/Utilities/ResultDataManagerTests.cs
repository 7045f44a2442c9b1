using System.Collections.Generic;
using System.Linq;
using calriVio.Utilities.PTApplication;
using Xunit;

namespace Tests.Utilities
{
    public class ResultDataManagerTests
    {
        [Fact]
        public void RunResults_AreCountedUntilCleared_AndNotWhileRecordingIsOff()
        {
            ResultDataManager.ClearRecord();
            var manager = ResultDataManager.Instance;
            try
            {
                manager.AddTotalCount(5);
                manager.AddSuccessCount(3);
                manager.Record(TransmissionType.App_Unzip, EnumTransferResult.Fail, "app.ipa");
                manager.Record(TransmissionType.Safari, EnumTransferResult.Skip, "bookmark", "error");

                ResultDataManager.IsCanRecord = false;
                manager.AddTotalCount(7);
                manager.Record(TransmissionType.SMS, EnumTransferResult.Fail, "message");
                ResultDataManager.IsCanRecord = true;

                Assert.Equal(5, ResultDataManager.TotalCount);
                Assert.Equal(3, ResultDataManager.SuccessCount);
                Assert.Equal(2, ResultDataManager.FailedCount);
                Assert.Equal(new List<TransmissionType>() { TransmissionType.App_Unzip, TransmissionType.Safari }, manager.ResultList.Select(r => r.FailedLocation).ToList());
                Assert.Equal("app.ipa", manager.ResultList[0].TransferItem);

                ResultDataManager.ClearRecord();
                Assert.Equal(0, ResultDataManager.TotalCount);
                Assert.Empty(manager.ResultList);
            }
            finally
            {
                ResultDataManager.IsCanRecord = true;
                ResultDataManager.ClearRecord();
            }
        }
    }
}
