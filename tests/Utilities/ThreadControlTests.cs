using System;
using System.Threading;
using System.Threading.Tasks;
using calriVio.Utilities.ThreadOperation;
using Xunit;

namespace Tests.Utilities
{
    public class ThreadControlTests
    {
        private class Worker : ThreadControl
        {
            public int Paused;
            public ThreadHandle Skipped;
            public Worker Child;

            public override void OnThreadPaused()
            {
                Paused++;
                Child?.PauseThread();
            }

            public override void OnCurretnThreadSkiped(ThreadHandle handle)
            {
                Skipped = handle;
                Child?.SkipThread(handle);
            }
        }

        [Fact]
        public void StopConfirmed_PausesWhileAsking_ThenSkipsParentAndChild()
        {
            Worker child = new Worker();
            Worker worker = new Worker { Child = child };
            Task checking = null;

            worker.SkipThread(new ThreadHandle(), () =>
            {
                // While the question is open the worker is held at CheckThread.
                checking = Task.Run(() => worker.CheckThread());
                Assert.False(checking.Wait(200));
                return true;
            });

            Assert.True(checking.Wait(2000));
            Assert.True(worker.IsSkip);
            Assert.True(child.IsSkip);
            Assert.Equal(1, child.Paused);
            Assert.True(child.Skipped.IsSkip);
        }

        [Fact]
        public void StopDeclined_ResumesWithoutSkipping()
        {
            Worker worker = new Worker();

            worker.SkipThread(new ThreadHandle(), () => false);

            Assert.False(worker.IsSkip);
            Assert.False(worker.Skipped.IsSkip);
            Assert.True(Task.Run(() => worker.CheckThread()).Wait(2000));
        }

        [Fact]
        public void SkipWithoutRequest_SkipsAtOnce()
        {
            Worker worker = new Worker();

            worker.SkipThreadWithoutRequest();

            Assert.True(worker.IsSkip);
            Assert.Equal(0, worker.Paused);
        }

        [Fact]
        public void SemaphoreTool_RunsAllWithBoundedConcurrency()
        {
            int running = 0, most = 0, done = 0;
            SemaphoreTool tool = new SemaphoreTool(8, 2);
            for (int i = 0; i < 8; i++)
            {
                tool.InvokeByTask(state =>
                {
                    int now = Interlocked.Increment(ref running);
                    InterlockedMax(ref most, now);
                    Thread.Sleep(30);
                    Interlocked.Decrement(ref running);
                    Interlocked.Increment(ref done);
                }, i);
            }

            tool.WaitAllFinish();

            Assert.Equal(8, done);
            Assert.True(most <= 2);
        }

        [Fact]
        public void SemaphoreTool_SkipEndsWaitAndDropsQueuedWork()
        {
            int done = 0;
            ManualResetEvent gate = new ManualResetEvent(false);
            SemaphoreTool tool = new SemaphoreTool(4, 1);
            for (int i = 0; i < 4; i++)
            {
                tool.InvokeByTask(state => { gate.WaitOne(); Interlocked.Increment(ref done); }, i);
            }

            tool.SkipThread();
            Assert.True(Task.Run(() => tool.WaitAllFinish()).Wait(2000));
            gate.Set();
            Thread.Sleep(300);

            Assert.True(done <= 1);
        }

        private static void InterlockedMax(ref int target, int value)
        {
            int current;
            while ((current = target) < value && Interlocked.CompareExchange(ref target, value, current) != current)
            {
            }
        }
    }
}
