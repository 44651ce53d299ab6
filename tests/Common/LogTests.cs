/*
 * Writes a log4net XML config to a temp folder, configures the logging wrapper with it, logs at
 * several levels and reads the file back. The layout '%level %logger %message' lets the asserts
 * check the level, the logger name (which is the calling test class) and the text.
 */
using System;
using System.IO;
using Common;
using Xunit;

namespace Tests.Common
{
    public class LogTests
    {
        [Fact]
        public void WritesThroughLog4netNamingTheCallerAndPrivacyOnlyInPrivacyMode()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            var log = Path.Combine(dir, "test.log");
            var config = Path.Combine(dir, "log.config");
            File.WriteAllText(config, @"<log4net>
  <appender name='file' type='log4net.Appender.FileAppender'>
    <file value='" + log + @"' />
    <lockingModel type='log4net.Appender.FileAppender+MinimalLock' />
    <layout type='log4net.Layout.PatternLayout'><conversionPattern value='%level %logger %message%newline' /></layout>
  </appender>
  <root><level value='INFO' /><appender-ref ref='file' /></root>
</log4net>");
            LogManager.Configure(config);
            ILogger logger = LogManager.GetLogger();

            // Debug is below the INFO root level, so it never reaches the file, and IsDebugEnabled
            // is false.
            logger.Debug("below level");
            logger.InfoFormat("hello {0}", "world");
            // The second argument is privacy text. It is dropped while privacy mode is off.
            logger.Warn("plain", "secret-1");
            // Privacy mode is static state, so the finally block turns it off again for other
            // tests.
            LogManager.IsPrivacyMode = true;
            try
            {
                logger.Error("shown", "secret-2", new InvalidOperationException("boom"));
            }
            finally
            {
                LogManager.IsPrivacyMode = false;
            }

            var text = File.ReadAllText(log);
            Assert.Contains("INFO Tests.Common.LogTests hello world", text);
            Assert.Contains("WARN Tests.Common.LogTests plain", text);
            Assert.DoesNotContain("secret-1", text);
            // With privacy mode on, the privacy text follows the message after a space, and the
            // exception's message is written as well.
            Assert.Contains("ERROR Tests.Common.LogTests shown secret-2", text);
            Assert.Contains("boom", text);
            Assert.DoesNotContain("below level", text);
            Assert.False(logger.IsDebugEnabled);
        }
    }
}
