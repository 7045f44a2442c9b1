using System;
using System.Collections.Generic;
using System.Threading;
using calriVio.Core.GoogleManage.Enum;
using PhoneTrans.Query.Google.Data;
using Shared.BasicData;
using Xunit;

namespace Tests.GoogleData
{
    public class QueryGoogleCloudTests
    {
        /// <summary>
        /// The query's answer: at once when loading has already ended, else through the event it
        /// raises when loading ends.
        /// </summary>
        private static object Answer(GoogleCloudEnum category)
        {
            var query = QueryGoogleCloud.Instance;
            var late = new ManualResetEventSlim();
            object lateData = null;
            Action<object> onData = data => { lateData = data; late.Set(); };
            Action<GoogleCloudEnum, object> onPhoto = (kind, data) => { if (kind == category) onData(data); };
            query.ContactDatachange += onData;
            query.CalendarDatachange += onData;
            query.PhotoDatachange += onPhoto;
            try
            {
                object now = query.QueryDataAsync("ann@example.com", category);
                if (!string.Empty.Equals(now))
                    return now;
                Assert.True(late.Wait(TimeSpan.FromSeconds(10)), "no answer for " + category);
                return lateData;
            }
            finally
            {
                query.ContactDatachange -= onData;
                query.CalendarDatachange -= onData;
                query.PhotoDatachange -= onPhoto;
            }
        }

        [Fact]
        public void WithTheSignInRefused_TheQueryAnswersAsForNoAccount()
        {
            // No contact feed is loaded: the converted list is empty.
            Assert.Empty(Assert.IsType<List<UniversalContact>>(Answer(GoogleCloudEnum.CONTACT)));
            // No calendar list is loaded: the converter gets none and answers null.
            Assert.Null(Answer(GoogleCloudEnum.CALENDAR));
            // The photo library lists nothing: the album of videos is empty.
            var albums = Assert.IsType<Dictionary<GoogleCloudEnum, UniversalPhotoAlbum>>(Answer(GoogleCloudEnum.VIDEO));
            Assert.Empty(albums[GoogleCloudEnum.VIDEO].Photos);
        }
    }
}
