/*
 * Tests the settings manager singleton with a setting class copied by MemberwiseClone. Loading a
 * missing file gives defaults without creating the file. Repeated saves leave a backup file.
 * getSetting hands out copies, and a type that was never loaded has no path to save to.
 */
using System;
using System.IO;
using Common;
using Xunit;

namespace Tests.Common
{
    public class TestSetting : IManagedSetting
    {
        public string Name { get; set; } = "default";
        public int Count { get; set; }
        public object copyObj() { return MemberwiseClone(); }
    }

    public class SettingTests
    {
        [Fact]
        public void MissingFileGivesDefaultsAndSavedValuesComeBackAsCopies()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var path = Path.Combine(dir, "setting.xml");
            var mgr = SettingManager.getInstance();

            var s = mgr.loadSettingFile<TestSetting>(path);
            Assert.Equal("default", s.Name);
            // Loading alone does not create the file; the default instance is returned.
            Assert.False(File.Exists(path));

            s.Name = "saved";
            s.Count = 3;
            mgr.saveSettingFile(s);
            // After a second save, a setting.bk file exists in the same folder as setting.xml.
            mgr.saveSettingFile(s);
            Assert.True(File.Exists(Path.Combine(dir, "setting.bk")));

            var reloaded = mgr.reloadSetting<TestSetting>();
            Assert.Equal("saved", reloaded.Name);
            Assert.Equal(3, reloaded.Count);

            var a = mgr.getSetting<TestSetting>();
            a.Name = "edited";
            // Editing the returned object leaves the stored one unchanged, so each getSetting call
            // returns a separate copy.
            Assert.Equal("saved", mgr.getSetting<TestSetting>().Name);
            Assert.Equal(path, mgr.getSettingFilePath<TestSetting>());
        }

        [Fact]
        public void ABareFileNameIsSavedInTheCurrentFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            var cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                // Saved under the name 'bare' with a file name only. It lands in the current
                // folder, which the load from the full path below confirms.
                SettingManager.getInstance().saveSettingFile("bare", "bare.xml", new TestSetting { Name = "bare" });
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
            Assert.Equal("bare", SettingManager.getInstance().loadSettingFile<TestSetting>("bare", Path.Combine(dir, "bare.xml")).Name);
        }

        [Fact]
        public void SavingANameNeverLoadedNeedsAPath()
        {
            // A type never loaded has no registered path, so both save and get throw
            // InvalidProgramException.
            Assert.Throws<InvalidProgramException>(() => SettingManager.getInstance().saveSettingFile(new NeverLoaded()));
            Assert.Throws<InvalidProgramException>(() => SettingManager.getInstance().getSetting<NeverLoaded>());
        }

        public class NeverLoaded : TestSetting { }
    }
}
