/*
 * Tests Updater.update through subclasses whose public methods carry UpdaterInf versions. Only
 * steps newer than CurrentVersion run, in ascending version order whatever their declaration
 * order. The result is true only if a step that ran has IsReboot. A throwing step surfaces as an
 * Exception naming its version and the code INS0003, with the original as inner exception. Two
 * steps sharing a version are refused.
 */
using System;
using System.Collections.Generic;
using Configuration;
using Xunit;

namespace Tests.Configuration
{
    public class UpdaterTests
    {
        private class Steps : Updater
        {
            public List<string> Ran = new List<string>();
            /// <summary>
            /// Declared out of version order, so the recorded order shows update sorts by version
            /// rather than following declaration order.
            /// </summary>
            [UpdaterInf(1, 2, 0, IsReboot = true)] public void v120() { Ran.Add("1.2.0"); }
            [UpdaterInf(1, 0, 0, IsReboot = true)] public void v100() { Ran.Add("1.0.0"); }
            [UpdaterInf(1, 1, 5)] public void v115() { Ran.Add("1.1.5"); }
            [UpdaterInf(1, 1, 0)] public void v110() { Ran.Add("1.1.0"); }
        }

        private class Failing : Updater
        {
            [UpdaterInf(1, 0, 1)] public void ok() { }
            [UpdaterInf(2, 0, 1)] public void broken() { throw new InvalidOperationException("boom"); }
        }

        private class Duplicate : Updater
        {
            [UpdaterInf(1, 0, 1)] public void first() { }
            [UpdaterInf(1, 0, 1)] public void second() { }
        }

        [Fact]
        public void RunsNewerStepsInVersionOrderAndReportsReboot()
        {
            // The spaces around the version must be ignored. 1.1.0 itself is not newer, so only
            // 1.1.5 and 1.2.0 run, and 1.2.0 has IsReboot, so update returns true.
            Steps u = new Steps { CurrentVersion = " 1.1.0 " };
            Assert.True(u.update());
            Assert.Equal(new[] { "1.1.5", "1.2.0" }, u.Ran);

            // Steps that do not run do not ask for a reboot.
            Steps latest = new Steps { CurrentVersion = "1.2.0" };
            Assert.False(latest.update());
            Assert.Empty(latest.Ran);
        }

        [Fact]
        public void FailingStepNamesItsVersion()
        {
            // From 1.0.0 both 1.0.1 and 2.0.1 are newer. ok runs first, then broken throws.
            Exception e = Assert.Throws<Exception>(() => new Failing { CurrentVersion = "1.0.0" }.update());
            Assert.Contains("boom", e.Message);
            Assert.Contains("2.0.1", e.Message);
            Assert.Contains("[INS0003]", e.Message);
            Assert.IsType<InvalidOperationException>(e.InnerException);
        }

        [Fact]
        public void DuplicateVersionsAreRefused()
        {
            Exception e = Assert.Throws<Exception>(() => new Duplicate { CurrentVersion = "1.0.0" }.update());
            // Either method name may be reported, since which of the two is met first is not
            // fixed.
            Assert.Matches("first|second", e.Message);
        }
    }
}
