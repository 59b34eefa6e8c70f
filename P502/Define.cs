/*
 * Integer constants shared by the program: USB vendor, product, usage and packet-size values,
 * lighting modes, regions, brightness steps, directions, profile, key-log and mouse-setting
 * selectors, and calibration choices. The nested KeyTable holds parallel lookup arrays that its
 * static constructor fills once. Within each group of arrays, one index describes one key or
 * button, linking a display label to its numeric codes.
 */
using System;

namespace P502
{
	public class Define
	{
		public const int VID = 0x0B05;
		public const int PID = 0x1845;
		/// <summary>
		/// PID and PID_IAP hold the same number, so comparing against either one matches the same
		/// product ID.
		/// </summary>
		public const int PID_IAP = 0x1845;

		public const int USAGE = 1;
		public const int USAGEPAGE = 0xFF01;
		public const int PACKET_LENGTH = 64;

		public const int STATIC = 0;
		public const int BREATHING = 1;
		public const int COLOR_CYCLE = 2;
		public const int WAVE = 3;
		public const int REACTIVE = 4;
		public const int COMET = 5;

        //REGION
        public const int LOGO_AREA = 0;
        public const int WHEEL_AREA = 1;
        public const int BASE_AREA = 2;
        /// <summary>
        /// ALL_REGIONS is a fourth selector value, 3, not a bit mask of the three single regions 0,
        /// 1 and 2.
        /// </summary>
        public const int ALL_REGIONS = 3;
		
		/// <summary>
		/// Brightness values are step indexes, not percentages: BRIGHTNESS_75P is 3 and
		/// BRIGHTNESS_100P is 4.
		/// </summary>
		public const int BRIGHTNESS_0P = 0;
		public const int BRIGHTNESS_25P = 1;
		public const int BRIGHTNESS_50P = 2;
		public const int BRIGHTNESS_75P = 3;
		public const int BRIGHTNESS_100P = 4;

		public const int DIRECTION_CLOCKWISE = 0;
		public const int DIRECTION_COUNTERCLOCKWISE = 1;

		public const int FULL_RECOVERY_PROFILE = 0;
		public const int RECOVERY_PROFILE = 1;
		public const int PROFILE_CHOOSE = 2;
		public const int SAVE_PROFILE_FLASH = 3;

		public const int KEY_LOG_STATE = 0;
		public const int KEY_LOG_COUNT = 1;
		public const int KEY_LOG_ALL = 2;

		public const int DPI1 = 0;
		public const int DPI2 = 1;
		public const int POLLING_RATE = 2;
		public const int BUTTON_RESPONSE = 3;
		public const int SNAP = 4;
		public const int ACCELERATION = 5;
		public const int DECELERATION = 6;


		public const int PRESET_SURFACE = 0;
		public const int MANUAL_CALIBRATION = 1;
		
		/// <summary>
		/// IGNORE (255) marks the Fn cell of KeyTable.KEY_CODE at [8,5]. This keeps that cell apart
		/// from the 0 used in cells with no code.
		/// </summary>
		public const int IGNORE = 0xFF;

		public class KeyTable
		{
			/// <summary>
			/// COL (16) is the length of the tables' first dimension and ROW (8) is the length of
			/// the second, so a key sits at [col, row]. Because these are const members, reading
			/// them does not run the static constructor.
			/// </summary>
			public const int COL = 16;
			public const int ROW = 8;
			/// <summary>
			/// DISABLE is 511, the code paired with the final "Disable" entry of the mouse tables.
			/// </summary>
			public const int DISABLE = 0x01FF;
			
			public static string[,] KEY_NAME;
            public static string[,] KEY_SYS_NAME;
            public static int[,] KEY_CODE;
			public static int[,] VIRTUAL_KEY_CODE;

			public static string[] MOUSE_NAME;
			public static string[] MOUSE_MACRO_NAME;
			public static int[] MOUSE_KEY_CODE;
			public static int[] VIRTUAL_MOUSE_KEY_CODE;

			public static string[] MULTIMEDIA;
			public static int[] MULTIMEDIA_KEY_CODE;
			public static string[] WINDOWS_SHORTCUTS;

			/// <summary>
			/// Runs once, before the first use of any static field of KeyTable, so every array is
			/// filled before it is read.
			/// </summary>
			static KeyTable()
			{
				// KEY_NAME, KEY_SYS_NAME, KEY_CODE and VIRTUAL_KEY_CODE share one layout: [0,0] is
				// Esc, Escape, 41 and 27. Empty cells carry 0 codes, and some named cells, such as
				// CODE131 at [2,5], also have 0 in both code tables. The backslash label appears
				// at both [3,6] and [7,6], with codes 100 and 49, so a name alone does not
				// identify one cell.
				KEY_NAME = new string[,]{    {"Esc", "`", "Tab", "CapsLock", "L-Shift", "L-Ctrl", "1", "2"},
											 {"F1", "3", "E", "D", "X", "C", "Q", "W"},
											 {"F2", "4", "R", "F", "V", "CODE131", "A", "S"},
											 {"F3", "5", "T", "G", "B", "Space", "\\", "Z"},
											 {"F4", "6", "Y", "H", "N", "CODE132", "L-Win", "L-Alt"},
											 {"F5", "7", "U", "J", "M", "CODE133", "F11", "F12"},
											 {"F6", "8", "I", "K", ",", "L-SP4", "CODE14", "Backspace"},
											 {"F7", "9", "O", "L", ".", "R-Alt", "\\", "Enter"},
											 {"F8", "0", "P", ";", "/", "Fn", "Insert", "Delete"},
											 {"F9", "-", "[", "'", "CODE56", "App", "Home", "End"},
											 {"F10", "=", "]", "#", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},
											 {"PrintScreen", "ScrollLock", "Break/Pause", "", "Right Arrow", "Down Arrow", "PageUp", "PageDown"},
											 {"Num 7", "Num 4", "Num 1", "Mute", "Num Lock", "", "L-CAP", ""},
											 {"Num 8", "Num 5", "Num 2", "Num 0", "Num /", "", "", ""},
											 {"Num 9", "Num 6", "Num 3", "Num .", "Num *", "", "", ""},
											 {"Num +", "", "Num Enter", "", "NUm -", "Vol -", "Vol +", ""}
										 };

                // Most entries are System.Windows.Input.Key member names (Escape, Oem3, D1, Next);
                // the rest keep labels such as L-SP4 or Vol -. System appears at both [4,7] and
                // [7,5], and Return at both [7,7] and [15,2].
                KEY_SYS_NAME = new string[,]{    {"Escape", "Oem3", "Tab", "Capital", "LeftShift", "LeftCtrl", "D1", "D2"},
											 {"F1", "D3", "E", "D", "X", "C", "Q", "W"},
											 {"F2", "D4", "R", "F", "V", "CODE131", "A", "S"},
											 {"F3", "D5", "T", "G", "B", "Space", "Oem5", "Z"},
											 {"F4", "D6", "Y", "H", "N", "CODE132", "LWin", "System"},
											 {"F5", "D7", "U", "J", "M", "CODE133", "F11", "F12"},
											 {"F6", "D8", "I", "K", "OemComma", "L-SP4", "CODE14", "Back"},
											 {"F7", "D9", "O", "L", "OemPeriod", "System", "Oem5", "Return"},
											 {"F8", "D0", "P", "Oem1", "OemQuestion", "Fn", "Insert", "Delete"},
											 {"F9", "OemMinus", "OemOpenBrackets", "OemQuotes", "CODE56", "Apps", "Home", "End"},
											 {"F10", "OemPlus", "Oem6", "#", "RightShift", "RightCtrl", "Left", "Up"},
											 {"PrintScreen", "Scroll", "Pause", "", "Right", "Down", "PageUp", "Next"},
											 {"NumPad7", "NumPad4", "NumPad1", "Mute", "NumLock", "", "L-CAP", ""},
											 {"NumPad8", "NumPad5", "NumPad2", "NumPad0", "Divide", "", "", ""},
											 {"NumPad9", "NumPad6", "NumPad3", "Decimal", "Multiply", "", "", ""},
											 {"Add", "", "Return", "", "Subtract", "Vol -", "Vol +", ""}
										 };

				KEY_CODE = new int[,]{
											 {41, 53, 43, 57, 225, 224, 30, 31},	
											 {58, 32, 8, 7, 27, 6, 20, 26},
											 {59, 33, 21, 9, 25, 0, 4, 22},
											 {60, 34, 23, 10, 5, 44, 100, 29},
											 {61, 35, 28, 11, 17, 0, 227, 226},
											 {62, 36, 24, 13, 16, 0, 68, 69},
											 {63, 37, 12, 14, 54, 0, 0, 42},
											 {64, 38, 18, 15, 55, 230, 49, 40},
											 {65, 39, 19, 51, 56, IGNORE, 73, 76},
											 {66, 45, 47, 52, 0, 101, 74, 77},
											 {67, 46, 48, 50, 229, 228, 80, 82},
											 {70, 71, 72, 0, 79, 81, 75, 78},
											 {95, 92, 89, 0, 83, 0, 0, 0},
											 {96, 93, 90, 98, 84, 0, 0, 0},
											 {97, 94, 91, 99, 85, 0, 0, 0},
											 {87, 0, 88, 0, 86, 0, 0, 0}
										 };
											
				VIRTUAL_KEY_CODE = new int[,]{  
											 {27, 192, 9, 20, 160, 162, 49, 50},
											 {112, 51, 69, 68, 88, 67, 81, 87},
											 {113, 52, 82, 70, 86, 0, 65, 83},
											 {114, 53, 84, 71, 66, 32, 0, 90},
											 {115, 54, 89, 72, 78, 0, 91, 164},
											 {116, 55, 85, 74, 77, 0, 122, 123},
											 {117, 56, 73, 75, 188, 0, 0, 8},
											 {118, 57, 79, 76, 190, 165, 220, 13},
											 {119, 48, 80, 186, 191, 0, 45, 46},
											 {120, 189, 219, 222, 0, 93, 36, 35},
											 {121, 187, 221, 0, 161, 163, 37, 38},
											 {44, 145, 19, 0, 39, 40, 33, 34},
											 {103, 100, 97, 0, 144, 0, 0, 0},
											 {104, 101, 98, 96, 111, 0, 0, 0},
											 {105, 102, 99, 110, 106, 0, 0, 0},
											 {107, 0, 13, 0, 109, 0, 0, 0}
										  };
											
				// The four mouse arrays each have 11 entries matched by index. Index 2 is Middle
				// button, Scroll Click, 498 and 3, and index 10 is Disable, Disable, DISABLE and
				// 17.
				MOUSE_NAME = new string[]	{	"Left button", "Right button", "Middle button", "Scroll up", 
												"Scroll down", "DPI 1", "Previous page", "Next page", "DPI 2", 
												"Double click", "Disable"
											};

				MOUSE_MACRO_NAME = new string[] { "Left Click", "Right Click", "Scroll Click", "Scroll Up",
												"Scroll Down", "DPI 1", "Backward", "Forward", "DPI 2",
												"Double click", "Disable"
											};

												
				MOUSE_KEY_CODE = new int[]{		496, 497, 498, 488, 489, 486, 484, 485, 487, 483, DISABLE
											};
											
				VIRTUAL_MOUSE_KEY_CODE = new int[]{		1, 2, 3, 4, 5, 6, 7, 8, 9, 16, 17
											};
											
				// Seven labels matched by index to MULTIMEDIA_KEY_CODE: Volume Up is 246 and Stop
				// is 241.
				MULTIMEDIA = new string[] { "Volume Up", "Volume Down", "Volume Mute", "Play/Pause", "Previous Track", "Next Track", "Stop" 
											  };
				
				MULTIMEDIA_KEY_CODE = new int[]{	246, 245, 244, 240, 242, 243, 241	
											   };
											   
				// Six labels with no parallel code array in KeyTable.
				WINDOWS_SHORTCUTS	= new string[] {	"Close Apps", "Show desktop", "Cut", "Copy", "Paste", "Undo" };
			}
		}
	}
}
