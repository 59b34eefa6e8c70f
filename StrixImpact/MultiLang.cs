/*
 * Looks up a translated UI string in a per-language INI file stored beside the running assembly,
 * through the Win32 profile-string API. getInstance hands out one shared object. getLanguageString
 * picks the INI section and file from a numeric language code and uses the given text as the key,
 * returning that text itself when no translation is found.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
namespace StrixImpact
{
    public class MultiLang
    {
        private int m_iLanguage;
        private static MultiLang m_instance;
        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// Creates the shared object on first use; the constructor also stores itself, so the last
        /// object made with new is the one later calls get.
        /// </summary>
        public static MultiLang getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new MultiLang();
            }

            return m_instance;
        }

        public MultiLang()
        {
            m_instance = this;
        }

        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            // Holds up to 512 characters; GetPrivateProfileString truncates longer values to fit
            // the same size passed in each call below.
            StringBuilder sb = new StringBuilder(512);
            // The INI files sit in a MultiLang_StrixImpact_P303 folder beside the assembly; the
            // trailing backslash lets the file names be appended directly.
            string strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_StrixImpact_P303\";
            // Each case pairs a code with a section name and a file of that same name, for example
            // 1036 reads the key strOriginalString from section French in French.ini.
            switch (iLanguage)
            {
                case 1033:
                    // The key text is also passed as the default, so a missing key, section or
                    // file copies the original string into sb.
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, sb, 512, strPath + "English.ini");
                    break;
                case 1028:
                    GetPrivateProfileString("Traditional Chinese", strOriginalString, strOriginalString, sb, 512, strPath + "Traditional Chinese.ini");
                    break;
                case 1036:
                    GetPrivateProfileString("French", strOriginalString, strOriginalString, sb, 512, strPath + "French.ini");
                    break;
                case 1041:
                    GetPrivateProfileString("Japanese", strOriginalString, strOriginalString, sb, 512, strPath + "Japanese.ini");
                    break;
                case 1031:
                    GetPrivateProfileString("Geman", strOriginalString, strOriginalString, sb, 512, strPath + "Geman.ini");
                    break;
                case 1040:
                    GetPrivateProfileString("Italian", strOriginalString, strOriginalString, sb, 512, strPath + "Italian.ini");
                    break;
                case 1042:
                    GetPrivateProfileString("Korean", strOriginalString, strOriginalString, sb, 512, strPath + "Korean.ini");
                    break;
                case 1046:
                    GetPrivateProfileString("Portuguese", strOriginalString, strOriginalString, sb, 512, strPath + "Portuguese.ini");
                    break;
                case 2052:
                    GetPrivateProfileString("Simplified Chinese", strOriginalString, strOriginalString, sb, 512, strPath + "Simplified Chinese.ini");
                    break;
                case 1049:
                    GetPrivateProfileString("Russian", strOriginalString, strOriginalString, sb, 512, strPath + "Russian.ini");
                    break;
                case 3082:
                    GetPrivateProfileString("Spanish", strOriginalString, strOriginalString, sb, 512, strPath + "Spanish.ini");
                    break;
                case 1055:
                    GetPrivateProfileString("Turkish", strOriginalString, strOriginalString, sb, 512, strPath + "Turkish.ini");
                    break;
                // Any other code, including MainPage's starting value of 0, falls back to the
                // English file.
                default:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, sb, 512, strPath + "English.ini");
                    break;
            }

            // Covers a key that is present with an empty value, which gives an empty result rather
            // than the default; the original string is returned in that case too.
            if (sb.ToString().Equals(""))
            {
                return strOriginalString;
            }

            return sb.ToString();
        }
    }
}
