/*
 * Shows and saves mouse performance settings. When the control becomes visible it fills six
 * sliders from the "Performance" ini section, where the value "9999" marks an unset key and falls
 * back to a default (acceleration 0, deceleration 0, polling rate 2, button response 12, DPI1
 * 1600, DPI2 400). Saving writes the slider values back to the ini and then sends scaled values to
 * the device through Interface.setPerformance. SetConfigData2Device does the same scaling from
 * stored ini values without using the sliders. Slider edits enable the Save button and refresh
 * labels or preview images, and loading or saving disables it again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace StrixImpact
{
    public partial class Performance : UserControl
    {
        /// <summary>
        /// Holds the last constructed instance, because the constructor overwrites it. getInstance
        /// therefore returns whichever control was built most recently and creates one only when
        /// none exists yet.
        /// </summary>
        static private Performance m_instance;

        public static Performance getInstance() 
        {
            if (m_instance == null)
                m_instance = new Performance();
            return m_instance;
        }

        public Performance()
        {
            InitializeComponent();
            m_instance = this;
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
        }

        /// <summary>
        /// Reloads the sliders from the ini each time the control is shown, so unsaved edits are
        /// discarded. Any exception from loading, such as a non-numeric ini value, is caught here
        /// and shown in a message box.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue == true)
                {
                    LoadConfigData();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("[P303][Performance_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sends the stored settings to the device without reading the sliders. It applies the same
        /// defaults and scaling as SavePerformance, so the device gets the same bytes either way.
        /// </summary>
        public void SetConfigData2Device()
        {
            PerformanceModeData stPerformanceMode = new PerformanceModeData();

            String strAcceleration = IniHelper.getInstance().getConfig("Performance", "Acceleration");
            // An ini value of "9999" means the key was never set, so the default is used instead
            // of parsing it.
            if (strAcceleration != "9999")
            {
                stPerformanceMode.byteAcceleration = Convert.ToByte(strAcceleration);
            }
            else
            {
                stPerformanceMode.byteAcceleration = 0;
            }

            String strDeceleration = IniHelper.getInstance().getConfig("Performance", "Deceleration");
            if (strDeceleration != "9999")
            {
                stPerformanceMode.byteDeceleration = Convert.ToByte(strDeceleration);
            }
            else
            {
                stPerformanceMode.byteDeceleration = 0;
            }

            String strPollingRate = IniHelper.getInstance().getConfig("Performance", "PollingRate");
            if (strPollingRate != "9999")
            {
                stPerformanceMode.bytePollingRate = Convert.ToByte(strPollingRate);
            }
            else
            {
                stPerformanceMode.bytePollingRate = 2;
            }

            String strButtonResponse = IniHelper.getInstance().getConfig("Performance", "ButtonResponse");
            int nButtonResponse;
            if (strButtonResponse != "9999")
            {
                nButtonResponse = int.Parse(strButtonResponse);
            }
            else
            {
                nButtonResponse = 12;
            }
            // Converts button response to device steps of 4 using integer division. For example,
            // 12 gives (12-4)/4 = 2, 15 also gives 2, and 16 gives 3. Convert.ToByte throws if the
            // result falls outside 0–255, for example when the stored value is 0.
            nButtonResponse = (nButtonResponse - 4) / 4;
            stPerformanceMode.byteButtonResponse = Convert.ToByte(nButtonResponse);

            String strDPI1 = IniHelper.getInstance().getConfig("Performance", "DPI1");
            int nDPI1;
            if (strDPI1 != "9999")
            {
                nDPI1 = int.Parse(strDPI1);
            }
            else
            {
                nDPI1 = 1600;
            }
            // Converts DPI to steps of 50 with the remainder dropped. For example, 1600 gives
            // (1600-50)/50 = 31, 400 gives 7, and 425 also gives 7.
            nDPI1 = (nDPI1 - 50) / 50;
            stPerformanceMode.byteDpi1 = Convert.ToByte(nDPI1);


            String strDPI2 = IniHelper.getInstance().getConfig("Performance", "DPI2");
            int nDPI2;
            if (strDPI2 != "9999")
            {
                nDPI2 = int.Parse(strDPI2);
            }
            else
            {
                nDPI2 = 400;
            }
            nDPI2 = (nDPI2 - 50) / 50;
            stPerformanceMode.byteDpi2 = Convert.ToByte(nDPI2);

            Interface.getInstance().setPerformance(stPerformanceMode);
        }

        private void LoadConfigData()
        {
            String strAcceleration = IniHelper.getInstance().getConfig("Performance", "Acceleration");

            // int.Parse runs before the "9999" check, so a non-numeric value throws here before
            // the default branch is reached. The exception is caught by _IsVisibleChanged.
            int nValue = int.Parse(strAcceleration);
            if (strAcceleration != "9999")
            {
                SdAcceleration.Value = nValue;
            }
            else
            {
                SdAcceleration.Value = 0;
            }

            String strDeceleration = IniHelper.getInstance().getConfig("Performance", "Deceleration");
            nValue = int.Parse(strDeceleration);
            if (strDeceleration != "9999")
            {
                SdDeceleration.Value = nValue;
            }
            else
            {
                SdDeceleration.Value = 0;
            }

            String strPollingRate = IniHelper.getInstance().getConfig("Performance", "PollingRate");
            nValue = int.Parse(strPollingRate);
            if (strPollingRate != "9999")
            {
                SdPollingRate.Value = nValue;
            }
            else
            {
                SdPollingRate.Value = 2;
            }

            String strButtonResponse = IniHelper.getInstance().getConfig("Performance", "ButtonResponse");
            nValue = int.Parse(strButtonResponse);
            if (strButtonResponse != "9999")
            {
                SdButtonResponse.Value = nValue;
            }
            else
            {
                SdButtonResponse.Value = 12;
            }

            String strDPI1 = IniHelper.getInstance().getConfig("Performance", "DPI1");
            nValue = int.Parse(strDPI1);
            if (strDPI1 != "9999")
            {
                SdDPI1.Value = nValue;
            }
            else
            {
                SdDPI1.Value = 1600;
            }

            String strDPI2 = IniHelper.getInstance().getConfig("Performance", "DPI2");
            nValue = int.Parse(strDPI2);
            if (strDPI2 != "9999")
            {
                SdDPI2.Value = nValue;
            }
            else
            {
                SdDPI2.Value = 400;
            }

            // Save starts disabled because the sliders now match what the ini holds. It is
            // switched off after the slider assignments above.
            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// Resets only the sliders, to the same defaults used for unset ini keys. Nothing reaches
        /// the ini or the device until Save is pressed.
        /// </summary>
        public void DefaultPerformance()
        {
            SdAcceleration.Value = 0;
            SdDeceleration.Value = 0;
            SdPollingRate.Value = 2;
            SdButtonResponse.Value = 12;
            SdDPI1.Value = 1600;
            SdDPI2.Value = 400;
        }

        /// <summary>
        /// Writes the ini first and only then builds and sends the device data. A failed conversion
        /// below therefore leaves the ini already updated but the device unchanged.
        /// </summary>
        public void SavePerformance()
        {
            IniHelper.getInstance().setConfig("Performance", "DPI1", SdDPI1.Value.ToString());
            IniHelper.getInstance().setConfig("Performance", "DPI2", SdDPI2.Value.ToString());
            IniHelper.getInstance().setConfig("Performance", "Acceleration", SdAcceleration.Value.ToString());
            IniHelper.getInstance().setConfig("Performance", "Deceleration", SdDeceleration.Value.ToString());
            IniHelper.getInstance().setConfig("Performance", "PollingRate", SdPollingRate.Value.ToString());
            IniHelper.getInstance().setConfig("Performance", "ButtonResponse", SdButtonResponse.Value.ToString());

            PerformanceModeData stPerformanceMode = new PerformanceModeData();
            // Converting through the string form requires each slider value to print as a whole
            // number from 0 to 255. A fractional or out-of-range value makes Convert.ToByte throw.
            stPerformanceMode.byteAcceleration = Convert.ToByte(SdAcceleration.Value.ToString());
            stPerformanceMode.byteDeceleration = Convert.ToByte(SdDeceleration.Value.ToString());
            stPerformanceMode.bytePollingRate = Convert.ToByte(SdPollingRate.Value.ToString());

            // Convert.ToInt16 on a double rounds to the nearest integer before the step scaling.
            // For example, 11.6 becomes 12, which then gives 2.
            int nButtonResponse = Convert.ToInt16(SdButtonResponse.Value);
            nButtonResponse = (nButtonResponse - 4) / 4;
            stPerformanceMode.byteButtonResponse = Convert.ToByte(nButtonResponse);

            int nInput = Convert.ToInt16(SdDPI1.Value);
            nInput = (nInput - 50) / 50;
            stPerformanceMode.byteDpi1 = Convert.ToByte(nInput);

            nInput = Convert.ToInt16(SdDPI2.Value);
            nInput = (nInput - 50) / 50;
            stPerformanceMode.byteDpi2 = Convert.ToByte(nInput);

            Interface.getInstance().setPerformance(stPerformanceMode);
        }
        void Button_Click(object sender, EventArgs e)
        {
            if (sender == BtnDefault)
            {
                // Save is enabled because the defaults so far exist only on the sliders and are
                // not yet stored.
                DefaultPerformance();
                // Enable Savebutton
                BtnSave.IsEnabled = true;
            }
            else if (sender == BtnSave)
            {
                SavePerformance();
                BtnSave.IsEnabled = false;
            }
        }

        public void ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Guards against BtnSave being null when this handler runs before the XAML has
            // assigned the button field.
            if (BtnSave != null) BtnSave.IsEnabled = true;
            // DPI 1
            if (sender == SdDPI1)
            {
                DPI1_Value.Content = SdDPI1.Value;
            }
            // DPI 2
            else if (sender == SdDPI2)
            {
                DPI2_Value.Content = SdDPI2.Value;
            }
            // Acceleration
            else if (sender == SdAcceleration)
            {
                int nAcceleration = (int)SdAcceleration.Value;

                // Chooses the preview image by the slider value truncated to an integer, so 2.0
                // loads acceleration_2.png. The siteoforigin pack URI resolves the file relative
                // to the application's launch location, not from embedded resources.
                BitmapImage src = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/Image/acceleration_" + nAcceleration + ".png"));
                ImgAcceleration.Source = src;
            }
            // Deceleration
            else if (sender == SdDeceleration)
            {
                int nDeceleration = (int)SdDeceleration.Value;
                BitmapImage src = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/Image/deceleration_" + nDeceleration + ".png"));
                ImgDeceleration.Source = src;
            }
            // Polling Rate
            else if (sender == SdPollingRate)
            {
                int nPollingRate = (int)SdPollingRate.Value;
                BitmapImage src = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/Image/polling_rate_" + nPollingRate + ".png"));
                ImgPollingRate.Source = src;
            }
        }
    }
}
