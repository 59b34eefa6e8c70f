// Stand-in for the device library (ModelConfigLib) and the mouse behind it, which cannot be had
// here. It keeps what the pages send and writes one line per call to the console, so a run shows
// what the device got.
using System;
using P502;

namespace ModelConfigLib
{
    public class Protocol
    {
        static private Protocol m_instance;
        private KeyCode m_keyCode = new KeyCode();
        private PerformanceInfo m_performanceInfo;
        private EffectInfo m_effectInfo;

        public static Protocol getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Protocol();
            }
            return m_instance;
        }

        public Protocol()
        {
            m_instance = this;
            // A button never changed sends its own code.
            m_keyCode.iLeftButton = 496;
            m_keyCode.iRightButton = 497;
            m_keyCode.iMiddleButton = 498;
            m_keyCode.iScrollUp = 488;
            m_keyCode.iScrollDown = 489;
            m_keyCode.iDPI1 = 486;
            m_keyCode.iDPI2 = 487;
            m_keyCode.iButton4 = 484;
            m_keyCode.iButton5 = 485;
        }

        public void LoadStrixImpactLibraryAP()
        {
            Console.WriteLine("[ModelConfigLib] LoadStrixImpactLibraryAP()");
        }

        /// <summary>
        /// nButton is the button's own code, nCode the code it sends from now on.
        /// </summary>
        public void ChangeKey(int nButton, int nCode)
        {
            Console.WriteLine("[ModelConfigLib] ChangeKey({0}, {1})", nButton, nCode);
            switch (nButton)
            {
                case 496: m_keyCode.iLeftButton = nCode; break;
                case 497: m_keyCode.iRightButton = nCode; break;
                case 498: m_keyCode.iMiddleButton = nCode; break;
                case 488: m_keyCode.iScrollUp = nCode; break;
                case 489: m_keyCode.iScrollDown = nCode; break;
                case 486: m_keyCode.iDPI1 = nCode; break;
                case 487: m_keyCode.iDPI2 = nCode; break;
                case 484: m_keyCode.iButton4 = nCode; break;
                case 485: m_keyCode.iButton5 = nCode; break;
            }
        }

        /// <summary>
        /// A copy of the mapping the mouse holds, so the caller's changes stay on its side.
        /// </summary>
        public KeyCode GetKeyInfo()
        {
            KeyCode keyCode = new KeyCode();
            keyCode.iLeftButton = m_keyCode.iLeftButton;
            keyCode.iRightButton = m_keyCode.iRightButton;
            keyCode.iMiddleButton = m_keyCode.iMiddleButton;
            keyCode.iScrollUp = m_keyCode.iScrollUp;
            keyCode.iScrollDown = m_keyCode.iScrollDown;
            keyCode.iDPI1 = m_keyCode.iDPI1;
            keyCode.iDPI2 = m_keyCode.iDPI2;
            keyCode.iButton4 = m_keyCode.iButton4;
            keyCode.iButton5 = m_keyCode.iButton5;
            return keyCode;
        }

        public void SetPerformanceInfo(PerformanceInfo performanceInfo)
        {
            m_performanceInfo = performanceInfo;
            Console.WriteLine("[ModelConfigLib] SetPerformanceInfo(DPI1 {0}, DPI2 {1}, PollingRate {2}, ButtonResponse {3}, Acceleration {4}, Deceleration {5})",
                performanceInfo.iDPI1, performanceInfo.iDPI2, performanceInfo.iPollingRate,
                performanceInfo.iButtonResponse, performanceInfo.iAcceleration, performanceInfo.iDeceleration);
        }

        public void SetEffectInfo(EffectInfo effectInfo)
        {
            m_effectInfo = effectInfo;
            Console.WriteLine("[ModelConfigLib] SetEffectInfo(Effect {0}, R {1}, G {2}, B {3})",
                effectInfo.iLogoEffectIndex, effectInfo.iLogoColorR, effectInfo.iLogoColorG, effectInfo.iLogoColorB);
        }
    }
}
