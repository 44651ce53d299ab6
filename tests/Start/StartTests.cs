/*
 * Checks start-up pieces of the console without a window. It covers a UserSetting round trip
 * through SettingManager in a temporary folder, and the CanDiscardExecute flag that marks unsaved
 * edits. It also checks how LogonWindowModel turns an address typed without a scheme into an https
 * access point.
 */
using System;
using System.IO;
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.Setting;
using AdminConsole.UI.Models;
using Common;
using Xunit;

namespace Tests.Start
{
    public class StartTests
    {
        [Fact]
        public void UserSettingRoundTripKeepsConnectionAndGeometryButNotPassword()
        {
            var dir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
            var path = Path.Combine(dir, "user.config");
            try
            {
                var sm = SettingManager.getInstance();
                var us = sm.loadSettingFile<UserSetting>(path);
                us.LoginConnection.AccessPoint_IP = "127.0.0.1:8443";
                us.LoginConnection.AccessUser = "admin";
                us.LoginConnection.AccessPass = "s3cret-pass";
                us.WindowLeft = 10; us.WindowTop = 20; us.WindowWidth = 300; us.WindowHeight = 200;
                us.WindowStateValue = 2;
                sm.saveSettingFile(us);

                // The password must not be written to the file at all.
                Assert.DoesNotContain("s3cret-pass", File.ReadAllText(path));
                // Re-reads the file at the path loaded above, so the values come from disk.
                var back = sm.reloadSetting<UserSetting>();
                Assert.Equal("https://127.0.0.1:8443", back.LoginConnection.AccessPoint);
                Assert.Equal("admin", back.LoginConnection.AccessUser);
                // The password comes back as an empty string, not null.
                Assert.Equal("", back.LoginConnection.AccessPass);
                Assert.Equal(new[] { 10.0, 20, 300, 200 }, new[] { back.WindowLeft, back.WindowTop, back.WindowWidth, back.WindowHeight });
                Assert.Equal(2, back.WindowStateValue);
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DiscardChangesPropertiesAloneMarkUnsavedEdits()
        {
            var mail = new MailSettingModel();
            // Loading data leaves the flag down.
            mail.SetData(new Mail { From = "a@example.com", Port = 25, SmtpServer = "smtp", To = "b@example.com" });
            Assert.False(mail.CanDiscardExecute);
            mail.SmtpServer = "smtp2";
            Assert.True(mail.CanDiscardExecute);
            // Lowers the flag again after an edit has raised it.
            mail.ResetDiscardCommand();
            Assert.False(mail.CanDiscardExecute);

            // DomainName is not marked: changing it leaves the flag down.
            var sys = new SystemSettingModel();
            sys.DomainName = "example.local";
            Assert.False(sys.CanDiscardExecute);
        }

        [Fact]
        public void AccessPointIpAddsHttpsOnlyWhereMissing()
        {
            var m = new LogonWindowModel();
            m.AccessPoint_IP = "host:8443";
            Assert.Equal("https://host:8443", m.AccessPoint);
            // An address that already has https keeps it without doubling, and AccessPoint_IP
            // still shows it without the scheme.
            m.AccessPoint_IP = "https://host:9443";
            Assert.Equal("https://host:9443", m.AccessPoint);
            Assert.Equal("host:9443", m.AccessPoint_IP);
        }
    }
}
