/*
 * Exercises the console's view models without any window. Each test loads a service data object
 * through SetData or setParams, reads the bound properties, edits them, and reads back what the
 * model would send. ServerProxySettingWindowModel is reached only through reflection on the
 * AdminConsole assembly, so its member names are checked only at run time. The last test follows
 * the setting steps of start-up against a temporary folder through the SettingManager singleton.
 */
using System;
using System.IO;
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.Setting;
using AdminConsole.UI.Models;
using Common;
using Xunit;

namespace Tests.Console
{
    public class ModelTests
    {
        [Fact]
        public void MailSaveSendsLoadedValuesWithTheTypedPort()
        {
            var m = new MailSettingModel();
            m.SetData(new Mail { From = "a@example.com", Port = 25, SendMail = false, SmtpServer = "smtp", SmtpUserName = "u", SmtpPassword = "p", To = "b@example.com", UseSSL = true });
            // The integer port is shown as text for the input box.
            Assert.Equal("25", m.PortStr);

            m.PortStr = "587";
            // Convert parses the edited text, so the port sent is 587, not the loaded 25. Every
            // other field goes out as loaded.
            var sent = m.Convert();
            Assert.Equal(new object[] { "a@example.com", 587, false, "smtp", "u", "p", "b@example.com", true },
                new object[] { sent.From, sent.Port, sent.SendMail, sent.SmtpServer, sent.SmtpUserName, sent.SmtpPassword, sent.To, sent.UseSSL });

            // Cleared text stays cleared, so the panel's check sees the missing port.
            m.PortStr = "";
            Assert.Equal("", m.PortStr);
            // Port keeps the last parsed 587 while the text is empty. Empty text is not turned
            // into zero.
            Assert.Equal(587, m.Port);
        }

        [Fact]
        public void SystemSettingTakesTheConfigAndJudgesLabelAndCalExcess()
        {
            var m = new SystemSettingModel();
            m.SetData(new TMSConfig { DomainName = "corp.local", ComputerName = "srv1", CALGroupBelongsToDomainGroup = true, DomainUserName = "du", DomainUserPassword = "dp", ExplorerListenPort = 8080, CALGroupName = "g", NumberOfCALGroupMembers = 11, NumberOfClientsWithCAL = 10 }, false);

            // The numeric listen port is shown as the string "8080". CanDiscardExecute stays
            // false, so loading data does not count as an unsaved edit.
            Assert.Equal(new object[] { "8080", "du", "dp", "g", false, false },
                new object[] { m.ExplorerListenPort, m.DomainUserName, m.DomainUserPassword, m.CALGroupName, m.PrivacyMode, m.CanDiscardExecute });
            // With IsDomain cleared, the label switches from the domain name to the computer name.
            Assert.Equal("corp.local", m.DomainOrServerLabel);
            m.IsDomain = false;
            Assert.Equal("srv1", m.DomainOrServerLabel);

            // 11 group members against 10 clients with CAL is over. Equal counts (10 and 10) are
            // not, so the comparison is strict.
            Assert.True(m.IsOverCALClients);
            m.NumberOfCALGroupMembers = 10;
            Assert.False(m.IsOverCALClients);
        }

        [Fact]
        public void ServerSettingShowsAddressWithoutSchemeAndTakesThePlaceholder()
        {
            var m = new ServerSettingModel();
            m.HiddenPassUpdate += (s, e) => { };
            m.setParams(new VVAULTServer { Id = "s1", Address = "https://127.0.0.1:8443", Password = "pw", TimeMachineRef = 2 });
            Assert.Equal(new object[] { "s1", "127.0.0.1:8443", "pw", 2, false },
                new object[] { m.Id, m.Address_IP, m.Password_view, m.TimeMachineRef, m.CanDiscardExecute });

            // The last server removed: the panel loads an empty server.
            m.setParams(new VVAULTServer());
            // An empty server has a null Address, and the shown address becomes "" rather than
            // null.
            Assert.Equal("", m.Address_IP);
        }

        [Fact]
        public void ProxyDialogShowsPortZeroAsEmptyAndSendsWhatItShows()
        {
            // GetType gives null for an unknown name, and CreateInstance then throws, so a rename
            // fails here.
            var type = typeof(ModelBase).Assembly.GetType("AdminConsole.UI.Models.ServerProxySettingWindowModel");
            var m = Activator.CreateInstance(type);
            type.GetEvent("HiddenPassUpdate").AddEventHandler(m, new EventHandler((s, e) => { }));
            Action<Proxy> setData = p => type.GetMethod("SetData").Invoke(m, new object[] { p });

            setData(new Proxy { UseProxy = true, Address = "127.0.0.1", Port = 3128, UseAuthentication = true, UserName = "u", Password = "p" });
            var sent = (Proxy)type.GetMethod("GetData").Invoke(m, null);
            // All six proxy fields come back unchanged, so GetData sends what SetData showed.
            Assert.Equal(new object[] { true, "127.0.0.1", 3128, true, "u", "p" },
                new object[] { sent.UseProxy, sent.Address, sent.Port, sent.UseAuthentication, sent.UserName, sent.Password });

            setData(new Proxy());
            // A new Proxy has the default port 0, which the dialog shows as empty text.
            Assert.Equal("", type.GetProperty("serverPort").GetValue(m));
        }

        [Fact]
        public void UserWithoutAccessPointGetsTheCommonOneInMemoryOnly()
        {
            // "N" formats the GUID as 32 hex digits without hyphens, giving a fresh folder name
            // per run.
            var dir = Path.Combine(Path.GetTempPath(), "console-" + Guid.NewGuid().ToString("N"));
            try
            {
                // The steps of App.loadSetting, which is a WPF Application member.
                var sm = SettingManager.getInstance();
                // saveSettingFile and reloadSetting take no path, so these steps rely on the
                // manager remembering the file each setting type was loaded from.
                var common = sm.loadSettingFile<CommonSetting>(Path.Combine(dir, "common.config"));
                common.AccessPoint = "https://127.0.0.1:8443";
                sm.saveSettingFile(common);
                var us = sm.loadSettingFile<UserSetting>(Path.Combine(dir, "user.config"));
                // A blank access point counts as not found, just like an empty one.
                us.LoginConnection.AccessPoint = " ";
                Assert.True(us.LoginConnection.IsCommonSettingNotFound());
                // The common setting is read back from disk, so the access point saved above is
                // the one copied in.
                us.LoginConnection.setCommonSetting(sm.reloadSetting<CommonSetting>());
                // Only the cached UserSetting is replaced. The check on user.config below shows
                // nothing is written.
                sm.updateOnlyCache(us);

                // The copied access point is shown without its scheme.
                Assert.Equal("127.0.0.1:8443", sm.getSetting<UserSetting>().LoginConnection.AccessPoint_IP);
                Assert.False(File.Exists(Path.Combine(dir, "user.config")));
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }
    }
}
