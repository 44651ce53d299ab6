/*
 * Runs /bin/sh through the launcher. Standard output and standard error lines must reach the event
 * with the right error flag, and a non-zero exit code must surface as a Win32Exception.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Common;
using Xunit;

namespace Tests.Common
{
    public class LauncherTests
    {
        [Fact]
        public void HandsOnOutputLinesAndThrowsOnNonZeroExit()
        {
            var lines = new List<string>();
            var launcher = new ApplicationLauncher("/bin/sh", "-c \"echo out1; echo err1 >&2; echo out2\"") { IsConsoleRead = true };
            launcher.ConsoleMessageReceived += (proc, message, isError) => lines.Add((isError ? "E:" : "O:") + message);

            launcher.exec();
            Assert.Equal(3, lines.Count);
            // Order is asserted only within stdout, because the two streams are delivered
            // independently.
            Assert.True(lines.IndexOf("O:out1") < lines.IndexOf("O:out2"));
            Assert.Contains("E:err1", lines);

            lines.Clear();
            // Arguments passed to exec replace the constructor's arguments. Output is still
            // delivered before the exception carrying exit code 3.
            var e = Assert.Throws<Win32Exception>(() => launcher.exec("-c \"echo last; exit 3\""));
            Assert.Equal(3, e.NativeErrorCode);
            Assert.Equal(new[] { "O:last" }, lines);
        }
    }
}
