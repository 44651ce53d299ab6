/*
 * Tests the cancellable background task. The body runs on another thread with the parameter given
 * to Start, then OnComplete or OnError runs, and OnEnd runs last. The body sees cancellation
 * through IsCancellationRequested, and cancellation suppresses OnComplete. A finished task can be
 * started again with the flag cleared. An optional open function supplies the body's parameter,
 * and a close action receives it after OnEnd.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common;
using Xunit;

namespace Tests.CommonUI
{
    public class CancellableTaskTests
    {
        /// <summary>
        /// Blocks for up to five seconds on the underlying Task so the assertions see every
        /// callback.
        /// </summary>
        private static void WaitEnd<T>(CancellableTask<T> task) where T : class
        {
            Assert.True(task.CurrentTask.Wait(5000), "task did not end");
        }

        [Fact]
        public void RunsBodyThenOnCompleteWithContainerThenOnEndOnAnotherThread()
        {
            var gate = new ManualResetEventSlim();
            var log = new List<string>();
            // The gate holds the body so state can be checked while it runs. The Container value
            // set by the body is read back in OnComplete.
            var task = new CancellableTask<string>((t, p) => { gate.Wait(5000); log.Add("body " + p); t.Container = 42; });
            task.OnComplete += (CancellableTask<string> s, string p) => log.Add("complete " + s.Container);
            task.OnError += (s, p, e) => log.Add("error");
            task.OnEnd += (s, p) => log.Add("end");

            task.Start("x", true);
            // Start has returned while the body is still held by the gate, so nothing is logged
            // yet and IsCompleted is false.
            Assert.Empty(log);   // Start has returned while the body still waits
            Assert.False(task.IsCompleted);
            gate.Set();
            WaitEnd(task);

            Assert.Equal(new[] { "body x", "complete 42", "end" }, log);
            Assert.True(task.IsCompleted);
        }

        [Fact]
        public void BodyOrOnCompleteThrowingReachesOnErrorThenOnEnd()
        {
            var thrown = new InvalidOperationException("body");
            var failing = new CancellableTask<string>((t, p) => { throw thrown; });
            var completeThrows = new CancellableTask<string>((t, p) => { });
            completeThrows.OnComplete += (s, p) => { throw new InvalidOperationException("complete"); };

            foreach (var task in new[] { failing, completeThrows })
            {
                var log = new List<string>();
                task.OnError += (s, p, errors) => log.Add("error " + errors[0].Message);
                task.OnEnd += (s, p) => log.Add("end");
                task.Start(true);
                WaitEnd(task);
                // Whichever of the body or OnComplete throws, its exception is first in the list
                // given to OnError, and OnEnd follows.
                Assert.Equal(new[] { "error " + (task == failing ? "body" : "complete"), "end" }, log);
            }
        }

        [Fact]
        public void CancellIsSeenByBodyAndOnEndStillRaisedButNotOnComplete()
        {
            bool seen = false, ended = false, completed = false;
            var started = new ManualResetEventSlim();
            var task = new CancellableTask<string>((t, p) =>
            {
                started.Set();
                // Spins until Cancell is seen, for up to five seconds.
                SpinWait.SpinUntil(() => t.IsCancellationRequested, 5000);
                seen = t.IsCancellationRequested;
            });
            task.OnEnd += (s, p) => ended = true;
            task.OnComplete += (s, p) => completed = true;

            task.Start(true);
            Assert.True(started.Wait(5000));
            task.Cancell();
            WaitEnd(task);

            Assert.True(seen);
            Assert.True(ended);
            Assert.False(completed);
        }

        [Fact]
        public void EndedTaskCanBeStartedAgain()
        {
            int runs = 0;
            var task = new CancellableTask<string>((t, p) => Interlocked.Increment(ref runs));
            Assert.Null(task.CurrentTask);

            task.Start(true);
            WaitEnd(task);
            // Cancell is called after the task has ended. The final assert shows that the next
            // Start clears the flag.
            task.Cancell();
            task.Start(true);
            WaitEnd(task);

            Assert.Equal(2, runs);
            Assert.False(task.IsCancellationRequested);
        }

        [Fact]
        public void OpenedParamGoesToBodyAndIsClosedAfterOnEndAndOpenFailureReachesOnError()
        {
            var log = new List<string>();
            // The second argument opens a value that the body receives as its parameter. The third
            // argument closes that value after OnEnd.
            var task = new CancellableTask<string>((t, p) => log.Add("body " + p), () => "client", p => log.Add("close " + p));
            task.OnEnd += (s, p) => log.Add("end " + p);
            task.Start(true);
            WaitEnd(task);
            Assert.Equal(new[] { "body client", "end client", "close client" }, log);

            IList<Exception> errors = null;
            // A failure in the open function reaches OnError, the same way a body failure does.
            var failing = new CancellableTask<string>((t, p) => { }, () => { throw new TimeoutException("open"); }, p => { });
            failing.OnError += (s, p, e) => errors = e;
            failing.Start(true);
            WaitEnd(failing);
            Assert.IsType<TimeoutException>(errors[0]);
        }
    }
}
