/*
 * Reads and writes Windows INI files through the kernel32 profile-string functions: one fixed
 * config.ini and one per-profile file, both in a Config_StrixImpact folder beside the running
 * assembly. getInstance hands out one shared object, and the profile file in use is chosen by
 * setProfileIndex; until that is called, getProfile returns "" and setProfile writes nothing.
 * Choosing a profile also writes a full default profile1.ini if none exists, with lighting values
 * and one KeyAssignment section per KeyTable cell.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Reflection;

namespace StrixImpact
{
    public class IniHelper
    {
        /// <summary>
        /// Created lazily on the first getInstance call; the constructor is public, so an object
        /// made with new has its own profile index and path, separate from this one.
        /// </summary>
        private static IniHelper m_instance = null;

        private string INI_PATH = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_StrixImpact\\config.ini"; 
        private string PROFILE_INI_DIR = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_StrixImpact\\";
        private string PROFILE_INI_PATH = string.Empty;
        /// <summary>
        /// Stays -1 until setProfileIndex is first called.
        /// </summary>
        private int m_iProfileIndex = -1;

        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public static IniHelper getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new IniHelper();
            }
            return m_instance;
        }

        public IniHelper()
        {
        }

        public string getConfig(string strSection, string strKey)
        {
            // A missing key yields the default "9999", so a stored "9999" looks the same as an
            // absent key; values longer than 511 characters come back cut short by the
            // 512-character buffer.
            StringBuilder temp = new StringBuilder(512);
            System.IO.Directory.CreateDirectory(PROFILE_INI_DIR);  
            GetPrivateProfileString(strSection, strKey, "9999", temp, 512, INI_PATH);
            return temp.ToString();
        }

        public void setConfig(string strSection, string strKey, string strValue)
        {
            // Unlike getConfig, this does not create the folder before writing.
            WritePrivateProfileString(strSection, strKey, strValue, INI_PATH);
        }

        public int getProfileIndex()
        {
            return m_iProfileIndex;
        }

        public void setProfileIndex(int index)
        {
            m_iProfileIndex = index;
            // For example, index 3 gives ...\Config_StrixImpact\profile3.ini. Only profile1.ini is
            // checked and seeded with defaults, whatever the index; any other profile file is
            // created by WritePrivateProfileString on its first setProfile write.
            PROFILE_INI_PATH = PROFILE_INI_DIR + "profile" + index +".ini";
            // A new install has no profile1.ini yet; its folder has to exist before it is written.
            System.IO.Directory.CreateDirectory(PROFILE_INI_DIR);
            if (!File.Exists(PROFILE_INI_DIR + "profile1.ini"))
                CreateDefaultIni();
        }

        public string getProfile(string strSection, string strKey)
        {
            if (PROFILE_INI_PATH == null || PROFILE_INI_PATH.Equals(""))
                return "";

            StringBuilder temp = new StringBuilder(512);
            // Missing keys read as "0" here, not "9999" as in getConfig.
            GetPrivateProfileString(strSection, strKey, "0", temp, 512, PROFILE_INI_PATH);
            return temp.ToString();
        }

        public void setProfile(string strSection, string strKey, string strValue)
        {
            if (PROFILE_INI_PATH == null || PROFILE_INI_PATH.Equals(""))
                return;

            WritePrivateProfileString(strSection, strKey, strValue, PROFILE_INI_PATH);
        }

        public void CreateDefaultIni()
        {
            string strDefaultPath = PROFILE_INI_DIR + "profile1.ini";

            // WritePrivateProfileString creates profile1.ini on the first call and replaces any
            // value already stored under the same key.
            WritePrivateProfileString("Lighting", "Effect", "0", strDefaultPath);
            WritePrivateProfileString("Lighting", "ColorR", "255", strDefaultPath);
            WritePrivateProfileString("Lighting", "ColorG", "0", strDefaultPath);
            WritePrivateProfileString("Lighting", "ColorB", "0", strDefaultPath);
            WritePrivateProfileString("Lighting", "Random", "0", strDefaultPath);

            // One section per key, named "KeyAssignment-col,row", e.g. "KeyAssignment-15,7".
            for (int col = 0; col < Define.KeyTable.COL; col++)
            {
                // COL × ROW gives 128 sections with 14 keys each, 1,792 writes in all; numeric
                // fields start at "-1" (or "0" for Disable and Selected Mode) and text fields
                // start empty.
                for (int row = 0; row < Define.KeyTable.ROW; row++)
                {
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Keyboard Func", "", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Keyboard Func-Key Code", "-1", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Mouse Func", "-1", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Mouse Func-Key Code", "-1", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Assigned Macro", "-1", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Assigned Macro Name", "", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Launch", "-1", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Launch-Program", "", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Launch-Website", "", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Multimedia", "-1", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Multimedia-Key Code", "-1", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Windows Shortcuts", "-1", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Disable", "0", strDefaultPath);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Selected Mode", "0", strDefaultPath);
                }
            }
        }
    };
}
