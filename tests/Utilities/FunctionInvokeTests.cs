using System;
using System.Threading;
using calriVio.Utilities.ThreadInvoke;
using Xunit;

namespace Tests.Utilities
{
    public class FunctionInvokeTests
    {
        [Fact]
        public void InvokeByThread_FailedAction_ReportsErrorThenFalse()
        {
            string error = null;
            bool? result = null;
            ManualResetEvent finished = new ManualResetEvent(false);

            FunctionInvoke.InvokeByThread(() => throw new InvalidOperationException("boom"), "Test", true,
                e => error = e, r => { result = r; finished.Set(); });

            Assert.True(finished.WaitOne(2000));
            Assert.Equal("boom", error);
            Assert.False(result);
        }

        [Fact]
        public void InvokeByTaskFactory_FinishedAction_CallsBackTrue()
        {
            bool ran = false;
            bool? result = null;
            ManualResetEvent finished = new ManualResetEvent(false);

            FunctionInvoke.InvokeByTaskFactory(() => ran = true, 0, System.Threading.Tasks.TaskCreationOptions.None, null,
                r => { result = r; finished.Set(); });

            Assert.True(finished.WaitOne(2000));
            Assert.True(ran);
            Assert.True(result);
        }
    }
}
