/*
 * Checks the INI reader and writer against temporary files named by a fresh GUID, so test runs
 * share no state.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace ORCode.Tests
{
    public class CommonClassTests
    {
        [Fact]
        public void WriteAddsTheFileSectionAndKeyAndReplacesAKey()
        {
            string ini = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
            CommonClass.WritePrivateProfileString("Settings", "Path", "/a", ini);
            CommonClass.WritePrivateProfileString("Upgrade", "Versionname", "V1", ini);
            // The different case still finds the existing Settings section, so NUM goes after
            // Path=/a and before [Upgrade].
            CommonClass.WritePrivateProfileString("settings", "NUM", "1", ini);
            CommonClass.WritePrivateProfileString("Settings", "path", "/b", ini);
            // path took the place of Path=/a on the same line, with the new spelling.
            Assert.Equal(new[] { "[Settings]", "path=/b", "NUM=1", "[Upgrade]", "Versionname=V1" }, File.ReadAllLines(ini));
            File.Delete(ini);
        }

        [Fact]
        public void ReadMatchesAnyCaseAndGivesTheDefaultForAMissingKey()
        {
            string ini = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(ini, "[Settings]\nFileSize = 2\n[Other]\nUrl=x\n");
            // The preset text shows that the old buffer contents are cleared.
            StringBuilder sb = new StringBuilder("held before");
            CommonClass.GetPrivateProfileString("SETTINGS", "filesize", "", sb, 256, ini);
            Assert.Equal("2", sb.ToString());
            // Url exists only under [Other], so the lookup in Settings falls back to the default.
            CommonClass.GetPrivateProfileString("Settings", "Url", "none", sb, 256, ini);
            Assert.Equal("none", sb.ToString());
            File.Delete(ini);
        }
    }
}
