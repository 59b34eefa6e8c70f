/*
 * Plain data holders grouping public int fields, plus one string, by concern; none has methods,
 * and every field keeps the default value of its type except strVersion.
 */
namespace P502
{
	public class DeviceState
	{
		public int nProfileSize;

		public int nEffectModeSize;

		/// <summary>
		/// Starts as an empty string so it is never null before a value is assigned.
		/// </summary>
		public string strVersion = string.Empty;

		public int iCurrentProfileIndex;
	}

	public class KeyState
	{
		public int iLeftButton;

		public int iRightButton;

		public int iMiddleButton;

		public int iButton4;

		public int iButton5;

		public int iDPI1;

		public int iDPI2;

		public int iMouseWheel;
	}

	public class KeyCount
	{
		public int nLeftButton;

		public int nRightButton;

		public int nSlidingDistance;
	}
	/// <summary>
	/// Three matching sets of effect index, brightness and R/G/B values, plus one direction; no
	/// range is checked here.
	/// </summary>
	public class EffectInfo
	{
		public int iLogoEffectIndex;

		public int iLogoBrightness;

		public int iLogoColorR;

		public int iLogoColorG;

		public int iLogoColorB;

		public int iMouseWheelEffectIndex;

		public int iMouseWheelBrightness;

		public int iMouseWheelColorR;

		public int iMouseWheelColorG;

		public int iMouseWheelColorB;

		public int iBaseEffectIndex;

		public int iBaseBrightness;

		public int iBaseColorR;

		public int iBaseColorG;

		public int iBaseColorB;

		public int iDirection;
	}

	public class PerformanceInfo
	{
		public int iDPI1;

		public int iDPI2;

		public int iPollingRate;

		public int iButtonResponse;

		public int iSnap;

		public int iAcceleration;

		public int iDeceleration;
	}
	/// <summary>
	/// Lists the same buttons as KeyState, but separate scroll-up and scroll-down fields stand in
	/// for its single wheel field.
	/// </summary>
	public class KeyCode
	{
		public int iLeftButton;

		public int iRightButton;

		public int iMiddleButton;

		public int iButton4;

		public int iButton5;

		public int iDPI1;

		public int iDPI2;

		public int iScrollUp;

		public int iScrollDown;
	}
}
