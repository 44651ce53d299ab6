/*
 * Checks that the timer waits for its start time, runs repeatedly at its interval even when every
 * run throws, and stops running after Stop.
 */
using System;
using System.Threading;
using Common;
using Xunit;

namespace Tests.Common
{
    public class TimerTests
    {
        class CountingTimer : TimerBase
        {
            public int Runs;
            protected override void exec(object state)
            {
                Interlocked.Increment(ref Runs);
                throw new InvalidOperationException("a failing run keeps the timer going");
            }
        }

        [Fact]
        public void RunsOnScheduleUntilStopped()
        {
            var timer = new CountingTimer();
            // The first run is due 400 ms from now, then one every 50 ms, so the check at 100 ms
            // expects none yet.
            timer.Start(DateTime.Now.AddMilliseconds(400), TimeSpan.FromMilliseconds(50));
            Thread.Sleep(100);
            Assert.Equal(0, timer.Runs);
            var deadline = DateTime.Now.AddSeconds(10);
            while (timer.Runs < 3 && DateTime.Now < deadline) Thread.Sleep(20);
            Assert.True(timer.Runs >= 3);

            timer.Stop();
            Thread.Sleep(100);
            // The count is read after a pause, because a run already in progress when Stop was
            // called may still finish.
            var runs = timer.Runs;
            Thread.Sleep(200);
            Assert.Equal(runs, timer.Runs);
        }
    }
}
