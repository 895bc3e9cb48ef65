/*
 * Checks that Mixdir is stored in, and read back from, the XML file named by SettingsKey. Both
 * tests share the one Settings.Default instance, so each sets SettingsKey itself before saving.
 */
using System;
using System.IO;
using Xunit;

namespace Co.MivoVik.CreatorApp.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void MixdirIsKeptInTheFileNamedBySettingsKey()
        {
            var settings = Properties.Settings.Default;
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var file = Path.Combine(folder, "gui_settings.xml");
            settings.SettingsKey = file;
            settings.Mixdir = "/games/ra2";
            settings.Save();
            Assert.True(File.Exists(file));

            // Reloading from a file that does not exist must give the empty default, not the value
            // still held in memory.
            settings.SettingsKey = Path.Combine(folder, "missing.xml");
            settings.Reload();
            Assert.Equal("", settings.Mixdir);

            settings.SettingsKey = file;
            settings.Reload();
            // Switching back to the saved file and reloading restores the stored value.
            Assert.Equal("/games/ra2", settings.Mixdir);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SaveWritesARelativeSettingsKeyInTheCurrentFolder()
        {
            var settings = Properties.Settings.Default;
            // The provider turns a bare file name into a full path, so the file lands in the
            // test's current folder.
            settings.SettingsKey = "gui_settings.xml";
            settings.Mixdir = "/games/ra2";
            settings.Save();
            Assert.True(File.Exists("gui_settings.xml"));
            File.Delete("gui_settings.xml");
        }
    }
}
