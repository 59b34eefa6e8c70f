using System;
using ModelConfigLib;
using P502;

namespace StrixImpact
{
    /// <summary>
    /// The six performance values in the device's steps, as Performance fills them in.
    /// </summary>
    public struct PerformanceModeData
    {
        public byte byteDpi1;
        public byte byteDpi2;
        public byte bytePollingRate;
        public byte byteButtonResponse;
        public byte byteAcceleration;
        public byte byteDeceleration;
    }

    /// <summary>
    /// Hands the pages' settings to the device library.
    /// </summary>
    public class Interface
    {
        static private Interface m_instance;

        public static Interface getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Interface();
            }
            return m_instance;
        }

        public Interface()
        {
            m_instance = this;
        }

        public void setPerformance(PerformanceModeData stPerformanceMode)
        {
            PerformanceInfo performanceInfo = new PerformanceInfo();
            performanceInfo.iDPI1 = stPerformanceMode.byteDpi1;
            performanceInfo.iDPI2 = stPerformanceMode.byteDpi2;
            performanceInfo.iPollingRate = stPerformanceMode.bytePollingRate;
            performanceInfo.iButtonResponse = stPerformanceMode.byteButtonResponse;
            performanceInfo.iAcceleration = stPerformanceMode.byteAcceleration;
            performanceInfo.iDeceleration = stPerformanceMode.byteDeceleration;
            Protocol.getInstance().SetPerformanceInfo(performanceInfo);
        }

        /// <summary>
        /// The mouse has one lighting zone, the logo; iEffect is a Define.EffectType value.
        /// </summary>
        public void setLighting(int iEffect, int iColorR, int iColorG, int iColorB)
        {
            EffectInfo effectInfo = new EffectInfo();
            effectInfo.iLogoEffectIndex = iEffect;
            effectInfo.iLogoColorR = iColorR;
            effectInfo.iLogoColorG = iColorG;
            effectInfo.iLogoColorB = iColorB;
            Protocol.getInstance().SetEffectInfo(effectInfo);
        }
    }
}
