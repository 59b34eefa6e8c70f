/*
 * Collects the constants the program shares: device identifier pairs, HID usage values, packet
 * length, LED and profile command values, firmware-upgrade status codes and the key-layout tables.
 * None of it runs; IniHelper's default-profile writer walks KeyTable.COL by KeyTable.ROW to name
 * one section per key cell. Many groups reuse 0x00 and 0x01, so a value means something only
 * alongside the constant group it comes from.
 */
using System;

namespace StrixImpact
{
    public class Define
    {
        /// <summary>
        /// VID/PID and VID_IAP/PID_IAP are two separate identifier pairs with no value in common.
        /// </summary>
        public const int VID = 0x0B05;
        public const int PID = 0x1847;

        public const int VID_IAP = 0x0C45;
        public const int PID_IAP = 0x7900;

        //////////////////////////
        // Usage/UsagePage Info //
        //////////////////////////
        public const int USAGE = 0x0001;
        /// <summary>
        /// USAGEPAGE lies in the 0xFF00–0xFFFF range that the HID standard leaves vendor-defined;
        /// it is read together with USAGE.
        /// </summary>
        public const int USAGEPAGE = 0xFF01;

        ////////////////////
        // PACKET LENGTH //
        ///////////////////
        public const int PACKET_LENGTH = 64;
        
        /////////////////////////////////
        // LED Control Usage Page Data //
        /////////////////////////////////
        /* LXProfileControl Traits */
        public const int STATIC = 0x00;
        /// <summary>
        /// EffectType below repeats 0x00, 0x01, 0x02 and 0x04 under the same names but has no 0x03
        /// or 0x05, so WAVE and COMET exist only in this group.
        /// </summary>
        public const int BREATHING = 0x01;
        public const int COLOR_CYCLE = 0x02;
        public const int WAVE = 0x03;
        public const int REACTIVE = 0x04;
        public const int COMET = 0x05;

        /* LXMultipleColorControl LEDArea number */
        public const int LOGO_AREA = 0x00;
        /// <summary>
        /// LOGO_AREA is 0x00, so these are area indices rather than bit flags, and ALL_REGIONS is
        /// simply the next index.
        /// </summary>
        public const int WHEEL_AREA = 0x01;
        public const int BASE_AREA = 0x02;
        public const int ALL_REGIONS = 0x03;

        /* LXGlobalBrightness */
        public const int BRIGHTNESS_0P = 0x00;
        /// <summary>
        /// A level from 0 to 4 in quarter steps, not a percentage: 0x02 means 50%.
        /// </summary>
        public const int BRIGHTNESS_25P = 0x01;
        public const int BRIGHTNESS_50P = 0x02;
        public const int BRIGHTNESS_75P = 0x03;
        public const int BRIGHTNESS_100P = 0x04;

        /* LXGlobalControl */
        public const int DIRECTION_CLOCKWISE = 0x00;
        /// <summary>
        /// Directions and profile commands overlap in value (DIRECTION_CLOCKWISE and
        /// FULL_RECOVERY_PROFILE are both 0x00), so only the constant name tells them apart.
        /// </summary>
        public const int DIRECTION_COUNTERCLOCKWISE = 0x01;
        public const int FULL_RECOVERY_PROFILE = 0x00;
        public const int RECOVERY_PROFILE = 0x01;
        public const int PROFILE_CHOOSE = 0x02;
        public const int SAVE_PROFILE_FLASH = 0x03;

        /* LXCommonIO */ 
        public const int KEY_LOG_STATE = 0x00;
        public const int KEY_LOG_COUNT = 0x01;
        public const int KEY_LOG_ALL = 0x02;
        /// <summary>
        /// Shares 0x00 with KEY_LOG_STATE.
        /// </summary>
        public const int RESET_TO_IAP = 0x00;

        /* IAP Command */
        public const int CODE_BLOCK = 0x00;
        public const int VERSION_BLOCK = 0x01;

        //Time Out
        public const int TIME_OUT = 2000;
            
        /// <summary>
        /// Effect codes are sparse: 0x03, 0x05 and 0x0A–0x0F are unused, and DPI jumps to 0x70, so
        /// they cannot index an array of effects directly.
        /// </summary>
        public class EffectType
        {
            public const int STATIC = 0x00;
            public const int BREATHING = 0x01;
            public const int COLOR_CYCLE = 0x02;
            public const int REACTIVE = 0x04;
            public const int STARRY_NIGHT = 0x06;
            public const int QUICKSAND = 0x07;
            public const int MUSIC = 0x08;
            public const int CPU_TEMPERATURE = 0x09;
            public const int CUSTOM_EFFECT = 0x10;
            public const int DPI = 0x70;
        }

        /// <summary>
        /// Codes start at 0x0400; after 0x0409 the numbering resumes at 0x0410, leaving
        /// 0x040A–0x040F unassigned, so the set is not one contiguous range.
        /// </summary>
        public class UpgradeStatus
        {
            public const int FAILURE = 0x0400;
            public const int SUCCESSFUL = 0x0401;
            public const int ERROR_BAD_ARGUMENTS = 0x0402;
            public const int ERROR_SET_TARGET = 0x0403;
            public const int ERROR_GET_TARGET = 0x0404;
            public const int ERROR_UNKNOWN_INDEX = 0x0405;
            public const int ERROR_GET_INFO = 0x0406;
            public const int ERROR_GET_INFO_VERSION_PAGE_0 = 0x0407;
            public const int ERROR_GET_INFO_REMAP = 0x0408;
            public const int ERROR_GET_VERSION_PAGE_AP_FW_INFO = 0x0409;
            public const int THE_LATEST_VERSION = 0x0410;
            public const int ERROR_RESET_TO_IAP = 0x0411;
            public const int ERROR_UNABLE_TO_GET_DEVICE = 0x0412;
            public const int ERROR_ERASE = 0x0413;
            public const int ERROR_SET_FLASH_WRITE_POINT = 0x0414;
            public const int ERROR_GET_FLASH_WRITE_POINT = 0x0415;
            public const int ERROR_WRITE_TO_FLASH = 0x0416;
            public const int ERROR_GET_CHECKSUM = 0x0417;
            public const int ERROR_RESET_TO_AP = 0x0418;
            public const int ERROR_DIR_DOES_NOT_EXIST = 0x0419;
            public const int ERROR_FILE_DOES_NOT_EXIST = 0x0420;
            public const int INSTALLING = 0x0421;
        }       

        /// <summary>
        /// Cell [col, row] means the same key in KEY_NAME, KEY_SYS_NAME, KEY_CODE and
        /// VIRTUAL_KEY_CODE; for example [3, 5] is "Space" in both name tables, 0x2C in KEY_CODE
        /// and 0x20 in VIRTUAL_KEY_CODE.
        /// </summary>
        public class KeyTable
        {
            /// <summary>
            /// COL and ROW must match the table sizes.
            /// </summary>
            public const int COL = 16;
            public const int ROW = 8;
            /// <summary>
            /// Equals the last MOUSE_KEY_CODE entry, the one paired with "Disable" in MOUSE_NAME.
            /// </summary>
            public const int DISABLE = 0x1FF;  //511

            /// <summary>
            /// Empty strings mark cells with no key and hold 0x00 in both code tables; some named
            /// cells, such as "CODE131" at [2, 5], hold 0x00 as well.
            /// </summary>
            public static string[,] KEY_NAME =
            {
                {"Esc","`", "Tab", "CapsLock", "L-Shift", "L-Ctrl", "1", "2"},
                {"F1","3", "E", "D", "X", "C", "Q", "W"},
                {"F2","4", "R", "F", "V", "CODE131", "A", "S"},
                {"F3","5", "T", "G", "B", "Space", "\\", "Z"},
                {"F4","6", "Y", "H", "N", "CODE132", "L-Win", "L-Alt"},
                {"F5","7", "U", "J", "M", "CODE133", "F11", "F12"},
                {"F6","8", "I", "K", ",", "L-SP4", "CODE14", "Backspace"},
                {"F7","9", "O", "L", ".", "R-Alt", "\\", "Enter"},
                {"F8","0", "P", ";", "/", "Fn", "Insert", "Delete"},
                {"F9","-", "[", "'", "CODE56", "App", "Home", "End"},
                {"F10","=", "]", "#", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},
                {"PrintScreen","ScrollLock", "Break/Pause", "", "Right Arrow", "Down Arrow", "PageUp", "PageDown"},
                {"Num 7","Num 4", "Num 1", "Mute", "Num Lock", "", "L-CAP", ""},
                {"Num 8","Num 5", "Num 2", "Num 0", "Num /", "", "", ""},
                {"Num 9","Num 6", "Num 3", "Num .", "Num *", "", "", ""},
                {"Num +","", "Num Enter", "", "NUm -", "Vol -", "Vol +", ""}
            };

            /// <summary>
            /// Alternative names for the same cells, keeping the display text where there is no
            /// other name ("#" at [10, 3]); names repeat, e.g. "System" for both Alt keys and
            /// "Return" for both Enter keys, so a name-to-cell lookup is ambiguous.
            /// </summary>
            public static string[,] KEY_SYS_NAME =
            {
                {"Escape","Oem3", "Tab", "Capital", "LeftShift", "LeftCtrl", "D1", "D2"},
                {"F1","D3", "E", "D", "X", "C", "Q", "W"},
                {"F2","D4", "R", "F", "V", "CODE131", "A", "S"},
                {"F3","D5", "T", "G", "B", "Space", "Oem5", "Z"},
                {"F4","D6", "Y", "H", "N", "CODE132", "LWin", "System"},
                {"F5","D7", "U", "J", "M", "CODE133", "F11", "F12"},
                {"F6","D8", "I", "K", "OemComma", "L-SP4", "CODE14", "Back"},
                {"F7","D9", "O", "L", "OemPeriod", "System", "Oem5", "Return"},
                {"F8","D0", "P", "Oem1", "OemQuestion", "Fn", "Insert", "Delete"},
                {"F9","OemMinus", "OemOpenBrackets", "OemQuotes", "CODE56", "Apps", "Home", "End"},
                {"F10","OemPlus", "Oem6", "#", "RightShift", "RightCtrl", "Left", "Up"},
                {"PrintScreen","Scroll", "Pause", "", "Right", "Down", "PageUp", "Next"},
                {"NumPad7","NumPad4", "NumPad1", "Mute", "NumLock", "", "L-CAP", ""},
                {"NumPad8","NumPad5", "NumPad2", "NumPad0", "Divide", "", "", ""},
                {"NumPad9","NumPad6", "NumPad3", "Decimal", "Multiply", "", "", ""},
                {"Add","", "Return", "", "Subtract", "Vol -", "Vol +", ""}
            };

            /// <summary>
            /// 0x00 means no code. The two cells named "\\" ([3, 6] and [7, 6]) hold different
            /// codes, 0x64 and 0x31.
            /// </summary>
            public static int[,] KEY_CODE =
            {
                {0x29, 0x35, 0x2B, 0x39, 0xE1, 0xE0, 0X1E, 0X1F},
                {0X3A, 0X20, 0X08, 0X07, 0X1B, 0X06, 0X14, 0X1A},
                {0X3B, 0X21, 0X15, 0X09, 0X19, 0x00, 0X04, 0X16},
                {0X3C, 0X22, 0X17, 0X0A, 0X05, 0X2C, 0X64, 0X1D},
                {0x3D, 0x23, 0X1C, 0X0B, 0X11, 0x00, 0xE3, 0xE2},
                {0X3E, 0X24, 0X18, 0X0D, 0X10, 0X00, 0X44, 0X45},
                {0X3F, 0X25, 0X0C, 0X0E, 0X36, 0x00, 0X00, 0X2A},
                {0X40, 0X26, 0X12, 0X0F, 0X37, 0XE6, 0X31, 0X28},
                {0X41, 0X27, 0X13, 0X33, 0X38, 0xFF, 0x49, 0x4C},
                {0X42, 0X2D, 0X2F, 0X34, 0X00, 0X65, 0x4A, 0x4D},
                {0X43, 0X2E, 0X30, 0X32, 0xE5, 0xE4, 0x50, 0x52},
                {0x46, 0x47, 0x48, 0x00, 0x4F, 0x51, 0x4B, 0x4E},
                {0x5F, 0x5C, 0x59, 0x00, 0x53, 0x00, 0x00, 0x00},
                {0x60, 0x5D, 0x5A, 0x62, 0x54, 0x00, 0x00, 0x00},
                {0x61, 0x5E, 0x5B, 0x63, 0x55, 0x00, 0x00, 0x00},
                {0x57, 0x00, 0x58, 0x00, 0x56, 0x00, 0x00, 0x00}
            };

            /// <summary>
            /// Values differ from KEY_CODE for the same key (Esc at [0, 0] is 0x29 there, 0x1B
            /// here), and a cell can have a code in one table only: [3, 6] is 0x0 here.
            /// </summary>
            public static int[,] VIRTUAL_KEY_CODE =
            {
                {0x1B, 0xC0, 0x09, 0x14, 0xA0, 0xA2,0x31,0x32},
                {0x70, 0x33, 0x45, 0x44, 0x58, 0x43, 0x51, 0x57},
                {0x71, 0x34, 0x52, 0x46, 0x56, 0x00, 0x41, 0x53},
                {0x72, 0x35, 0x54, 0x47, 0x42, 0x20, 0x0, 0x5A},
                {0x73, 0x36, 0x59, 0x48, 0x4E, 0x00, 0x5B, 0xA4},
                {0x74, 0x37, 0x55, 0x4A, 0x4D, 0x00, 0x7A, 0x7B},
                {0x75, 0x38, 0x49, 0x4B, 0xBC, 0x00, 0x0, 0x08},
                {0x76, 0x39, 0x4F, 0x4C, 0xBE, 0xA5, 0xDC, 0x0D},
                {0x77, 0x30, 0x50, 0xBA, 0xBF, 0x00, 0x2D, 0x2E},
                {0x78, 0xBD, 0xDB, 0XDE, 0x00, 0x5D, 0x24, 0x23},
                {0x79, 0xBB, 0xDD, 0x00, 0xA1, 0xA3, 0x25, 0x26},
                {0x2C, 0x91, 0x13, 0x00, 0x27, 0x28, 0x21, 0x22},
                {0x67, 0x64, 0x61, 0x00, 0x90, 0x00, 0x00, 0x00},
                {0x68, 0x65, 0x62, 0x60, 0x6f, 0x00, 0x00, 0x00},
                {0x69, 0x66, 0x63, 0x6E, 0x6A, 0x00, 0x00, 0x00},
                {0x6b, 0x00, 0x0D, 0x00, 0x6D, 0x00, 0x00, 0x00}
            };

            /// <summary>
            /// Paired by index with MOUSE_KEY_CODE, eight entries each; those codes start at 0x1E3,
            /// above the 0xFF ceiling of the keyboard code tables.
            /// </summary>
            public static string[] MOUSE_NAME =
            {
                "Left button", "Right button", "Middle button", "Scroll up", "Scroll down", "DPI", "Double Click", "Disable"
            };

            /// <summary>
            /// Nine entries paired with VIRTUAL_MOUSE_KEY_CODE, whose values are index + 1 ("DPI"
            /// at index 5 is 6). The first six entries line up with MOUSE_NAME; from index 6 on the
            /// two lists differ.
            /// </summary>
            public static string[] MOUSE_MACRO_NAME =
            {
                "Left Click", "Right Click", "Scroll Click", "Scroll Up", "Scroll Down", "DPI", "Forward", "Backward", "DPI 2"
            };

            public static int[] MOUSE_KEY_CODE =
            {
                0x1F0, 0x1F1, 0x1F2, 0x1E8, 0x1E9, 0x1E6, 0x1E3, 0x1FF
            };

            public static int[] VIRTUAL_MOUSE_KEY_CODE =
            {
                1, 2, 3, 4, 5, 6, 7, 8, 9 
            };

            /// <summary>
            /// Paired by index with MULTIMEDIA_KEY_CODE; the codes are not in list order
            /// (Play/Pause is 0xf0, Stop is 0xf1).
            /// </summary>
            public static string[] MULTIMEDIA =
            {
                "Volume Up", "Volume Down", "Volume Mute", "Play/Pause", "Previous Track", "Next Track", "Stop"
            };

            public static int[] MULTIMEDIA_KEY_CODE =
            {
                0xf6, 0xf5, 0xf4, 0xf0, 0xf2, 0xf3, 0xf1
            };

            /// <summary>
            /// No code array in KeyTable pairs with these six names.
            /// </summary>
            public static string[] WINDOWS_SHORTCUTS =
            {
                "Close Apps", "Show desktop", "Cut", "Copy", "Paste", "Undo"
            };
        }
    };
}
