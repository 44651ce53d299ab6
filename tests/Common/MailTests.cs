/*
 * Covers the mail settings store and SMTP sending. The first test points the settings IO at a temp
 * folder and writes settings. It checks that the password never appears in clear text, that the
 * password reads back only while the username is unchanged, and that a file password encrypts the
 * whole file. The second test runs a minimal SMTP server on a loopback TcpListener and records
 * every line the client sends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Common.Mail;
using Xunit;

namespace Tests.Common
{
    public class MailTests
    {
        /// <summary>
        /// Returns null when the getter throws, so an assert accepts either an exception or a wrong
        /// value.
        /// </summary>
        static string tryGet(Func<string> get)
        {
            try { return get(); } catch (Exception) { return null; }
        }

        [Fact]
        public void SettingsFileKeepsThePasswordEncrypted()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            MailSettingIO.setDir(dir);
            // Before any settings file exists, reRead gives an empty server string.
            Assert.Equal("", MailSettingIO.reRead().server);

            var setting = new MailSetting { server = "smtp.local", username = "user", from = "a@b.c", to = "d@e.f", port = 587, useSSL = true };
            setting.password = "secret-pw";
            MailSettingIO.write(setting);
            var text = File.ReadAllText(Path.Combine(dir, MailSettingIO.filename));
            Assert.DoesNotContain("secret-pw", text);

            var read = MailSettingIO.reRead();
            Assert.Equal("smtp.local", read.server);
            Assert.Equal(587, read.port);
            Assert.True(read.useSSL);
            Assert.Equal("secret-pw", read.password);
            read.username = "other";
            // After the username changes, the stored password no longer reads back as the
            // original, so its decryption depends on the username.
            Assert.NotEqual("secret-pw", tryGet(() => read.password));

            var locked = Path.Combine(dir, "locked.conf");
            MailSettingIO.write(setting, locked, "file-pw");
            // With a file password, even the server name is not visible in the bytes.
            Assert.DoesNotContain("smtp.local", Encoding.UTF8.GetString(File.ReadAllBytes(locked)));
            Assert.Equal("secret-pw", MailSettingIO.read(locked, "file-pw").password);
            // A wrong file password must not yield the original password.
            Assert.NotEqual("secret-pw", tryGet(() => MailSettingIO.read(locked, "wrong-pw").password));

            // An empty file at another path reads as blank and leaves the registered file's cached setting alone.
            var empty = Path.Combine(dir, "empty.conf");
            File.WriteAllText(empty, "");
            Assert.Equal("", MailSettingIO.read(empty, null).server);
            Assert.Equal("smtp.local", MailSettingIO.read().server);
        }

        [Fact]
        public async Task SendsThroughSmtp()
        {
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint when
            // building the setting.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = new List<string>();
            var server = Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                    writer.WriteLine("220 localhost");
                    bool data = false;
                    string line;
                    // The server answers DATA with 354 and reads until the lone '.' line. It
                    // answers QUIT with 221 and stops, and answers every other command with 250.
                    // Each line is recorded.
                    while ((line = reader.ReadLine()) != null)
                    {
                        received.Add(line);
                        if (data)
                        {
                            if (line == ".") { data = false; writer.WriteLine("250 queued"); }
                        }
                        else if (line.StartsWith("DATA")) { data = true; writer.WriteLine("354 go"); }
                        else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("250 OK");
                    }
                }
            });

            // The to field holds two addresses separated by '; ', and each must become its own
            // RCPT TO command.
            var setting = new MailSetting { server = "127.0.0.1", port = ((IPEndPoint)listener.LocalEndpoint).Port, from = "from@test.local", to = "one@test.local; two@test.local" };
            SendMailUtil.send(setting, "Test subject", "Test body");
            // Awaiting the server task ensures every received line is recorded before the asserts
            // run.
            await server;
            listener.Stop();

            var all = string.Join("\n", received);
            Assert.Contains("MAIL FROM:<from@test.local>", all);
            Assert.Contains("RCPT TO:<one@test.local>", all);
            Assert.Contains("RCPT TO:<two@test.local>", all);
            Assert.Contains("Subject: Test subject", all);
            Assert.Contains("Test body", all);
        }
    }
}
