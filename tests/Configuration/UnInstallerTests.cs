/*
 * Checks that UnInstaller.deleteAppdata finds user folders under the drive named by the
 * SystemDrive environment variable. It must remove a user's console settings folder with
 * everything inside it, and leave a sibling folder under the same company folder alone. A
 * temporary folder is used as that drive.
 */
using System;
using System.IO;
using AdminConsole.Setting;
using Configuration;
using Xunit;

namespace Tests.Configuration
{
    public class UnInstallerTests
    {
        [Fact]
        public void DeleteAppdataRemovesEachUsersSettingsFolder()
        {
            // A random name under the temp folder keeps each run apart from earlier runs and from
            // the real Users tree.
            string drive = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The per-user folder the console keeps its settings in (ClientEnvironment.USER_FOLDER_PATH).
            string settings = Path.Combine("AppData", "Roaming", ClientEnvironment.COMPANY_NAME, ClientEnvironment.PRODUCT_NAME);
            string alice = Path.Combine(drive, "Users", "alice", settings);
            // Same company folder but a different product folder, so the test can tell that only
            // the settings folder is removed.
            string other = Path.Combine(drive, "Users", "alice", "AppData", "Roaming", ClientEnvironment.COMPANY_NAME, "other");
            Directory.CreateDirectory(Path.Combine(alice, "sub"));
            File.WriteAllText(Path.Combine(alice, "sub", "a.config"), "x");
            Directory.CreateDirectory(other);
            // bob has no AppData at all, so the method must pass over a user without a settings
            // folder without failing.
            Directory.CreateDirectory(Path.Combine(drive, "Users", "bob"));
            // SystemDrive is process-wide, so the old value is kept and restored in the finally
            // block even if deleteAppdata throws.
            string saved = Environment.GetEnvironmentVariable("SystemDrive");
            Environment.SetEnvironmentVariable("SystemDrive", drive);
            try
            {
                new UnInstaller().deleteAppdata();
            }
            finally
            {
                Environment.SetEnvironmentVariable("SystemDrive", saved);
            }
            Assert.False(Directory.Exists(alice));
            Assert.True(Directory.Exists(other));
            Directory.Delete(drive, true);
        }
    }
}
