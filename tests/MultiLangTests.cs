using System.IO;
using StrixImpact;
using Xunit;

namespace Tests
{
    public class MultiLangTests
    {
        private static readonly string LANGUAGE_DIR = Path.Combine(Path.GetDirectoryName(typeof(MultiLang).Assembly.Location), "MultiLang_StrixImpact_P303");

        private static void WriteLanguageFile(string strName, string strText)
        {
            Directory.CreateDirectory(LANGUAGE_DIR);
            File.WriteAllText(Path.Combine(LANGUAGE_DIR, strName + ".ini"), strText);
        }

        [Fact]
        public void EachCodeReadsItsOwnFileAndSectionAndAnUnknownCodeReadsEnglish()
        {
            // A section of another name in the file is not the language's own.
            WriteLanguageFile("French", "[English]\nStatic=Wrong\n[French]\nStatic=Fixe\nBreathing=Respiration\n");
            WriteLanguageFile("Geman", "[Geman]\nStatic=Statisch\n");
            WriteLanguageFile("English", "[English]\nStatic=Static light\n");

            Assert.Equal("Fixe", MultiLang.getInstance().getLanguageString(1036, "Static"));
            Assert.Equal("Respiration", MultiLang.getInstance().getLanguageString(1036, "Breathing"));
            Assert.Equal("Statisch", MultiLang.getInstance().getLanguageString(1031, "Static"));
            Assert.Equal("Static light", MultiLang.getInstance().getLanguageString(0, "Static"));
        }

        [Fact]
        public void MissingKeyEmptyValueAndMissingFileGiveBackTheOriginalText()
        {
            WriteLanguageFile("French", "[French]\nReactive=\nColor cycle=Cycle de couleurs \u00e9\n");
            File.Delete(Path.Combine(LANGUAGE_DIR, "Japanese.ini"));

            Assert.Equal("Reactive", MultiLang.getInstance().getLanguageString(1036, "Reactive"));
            Assert.Equal("Disable", MultiLang.getInstance().getLanguageString(1036, "Disable"));
            Assert.Equal("Static", MultiLang.getInstance().getLanguageString(1041, "Static"));
            Assert.Equal("Cycle de couleurs \u00e9", MultiLang.getInstance().getLanguageString(1036, "Color cycle"));
        }
    }
}
