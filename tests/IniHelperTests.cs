using System.IO;
using StrixImpact;
using Xunit;

namespace Tests
{
    public class IniHelperTests
    {
        public static readonly string CONFIG_DIR = Path.Combine(Path.GetDirectoryName(typeof(IniHelper).Assembly.Location), "Config_StrixImpact");

        [Fact]
        public void ConfigValueIsReadBackAndMissingKeyReads9999()
        {
            Directory.CreateDirectory(CONFIG_DIR);
            IniHelper.getInstance().setConfig("Button 6", "Function index", "3");

            // Buttons writes "Function index" and reads "Function Index".
            Assert.Equal("3", IniHelper.getInstance().getConfig("Button 6", "Function Index"));
            Assert.Equal("9999", IniHelper.getInstance().getConfig("Button 6", "No such key"));
            Assert.Equal("9999", IniHelper.getInstance().getConfig("No such section", "code"));
        }

        [Fact]
        public void ProfileWritesAreDroppedUntilAProfileIsChosen()
        {
            File.Delete(Path.Combine(CONFIG_DIR, "profile2.ini"));
            IniHelper iniHelper = new IniHelper();

            iniHelper.setProfile("Lighting", "ColorG", "128");
            Assert.Equal("", iniHelper.getProfile("Lighting", "ColorG"));

            iniHelper.setProfileIndex(2);
            Assert.Equal("0", iniHelper.getProfile("Lighting", "ColorG"));
            iniHelper.setProfile("Lighting", "ColorG", "128");
            Assert.Equal("128", iniHelper.getProfile("Lighting", "ColorG"));
        }

        [Fact]
        public void ChoosingProfile1OnANewInstallWritesTheLightingDefaults()
        {
            if (Directory.Exists(CONFIG_DIR))
                Directory.Delete(CONFIG_DIR, true);
            IniHelper iniHelper = new IniHelper();

            iniHelper.setProfileIndex(1);

            Assert.Equal("0", iniHelper.getProfile("Lighting", "Effect"));
            Assert.Equal("255", iniHelper.getProfile("Lighting", "ColorR"));
            Assert.Equal("0", iniHelper.getProfile("Lighting", "ColorG"));
            Assert.Equal("0", iniHelper.getProfile("Lighting", "ColorB"));
        }
    }
}
