using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ModelConfigLib;

namespace StrixImpact
{
    /// <summary>
    /// Interaction logic for NumericUpDown.xaml
    /// </summary>
    public partial class NumericUpDown : UserControl
    {
        private const int MAX = 255;
        private const int MIN = 0;

        public bool bDoNotTriggerTextChange = false;

        public NumericUpDown()
        {
            InitializeComponent();
            TbColor.MouseWheel += OnMouseWheel;
        }
        public void setColorName(string strColorName)
        {
            TbColorName.Text = strColorName;
        }

        /// <summary>
        /// Clamps the value to the range 0 to 255 before it is displayed, for example -5 shows as 0
        /// and 300 shows as 255.
        /// </summary>
        public void setValue(int iValue)
        {
            if (iValue <= MIN)
            {
                TbColor.Text = MIN.ToString();
                return;
            }
            if (iValue >= MAX)
            {
                TbColor.Text = MAX.ToString();
                return;
            }

            TbColor.Text = iValue.ToString();
        }

        /// <summary>
        /// Normalises the text box as a side effect: unparsable text is reset to 0, and
        /// out-of-range numbers are clamped and written back before the value is returned.
        /// </summary>
        public int getValue()
        {
            int iValue = 0;
            bool bParsed = int.TryParse(TbColor.Text, out iValue);

            if (bParsed == true)
            {
                TbColor.ScrollToEnd();
                setValue(iValue);
                if (Convert.ToInt32(TbColor.Text) <= MIN)/*Prevent over max and min value*/
                {
                    TbColor.ScrollToEnd();
                    setValue(MIN);
                    return MIN;
                }
                if (Convert.ToInt32(TbColor.Text) >= MAX)/*Prevent over max and min value*/
                {
                    TbColor.ScrollToEnd();
                    setValue(MAX);
                    return MAX;
                }
                return Convert.ToInt32(TbColor.Text);
            }
            else
            {
                TbColor.ScrollToEnd();
                setValue(MIN);
                return MIN;
            }
        }

        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ResetUnparsableText();
            if (e.Delta > 0)
            {
                // The wheel handler changes the value by one per event, whatever the size of the
                // delta.
                if (Convert.ToInt32(TbColor.Text) >= MAX) return;
                TbColor.Text = (Convert.ToInt32(TbColor.Text) + 1).ToString();
            }
            else
            {
                if (Convert.ToInt32(TbColor.Text) <= MIN) return;
                TbColor.Text = (Convert.ToInt32(TbColor.Text) - 1).ToString();
            }
        }
        /// <summary>
        /// The value is stepped first and clamped afterwards, so pressing + at 255 gives 256, which
        /// is then written back as 255.
        /// </summary>
        public void OnClick(object sender, EventArgs e)
        {
            ResetUnparsableText();
            if (sender == BtnUp)
            {
                TbColor.Text = (Convert.ToInt32(TbColor.Text) + 1).ToString();
            }
            else if (sender == BtnDown)
            {
                TbColor.Text = (Convert.ToInt32(TbColor.Text) - 1).ToString();
            }

            if (Convert.ToInt32(TbColor.Text) <= MIN)/*Prevent over max and min value*/
            {
                TbColor.Text = MIN.ToString();
            }
            if (Convert.ToInt32(TbColor.Text) >= MAX)/*Prevent over max and min value*/
            {
                TbColor.Text = MAX.ToString();
            }
        }

        /// <summary>
        /// Text that is no int, such as an empty box, counts as 0 before it is stepped, as getValue
        /// reads it.
        /// </summary>
        private void ResetUnparsableText()
        {
            int iValue;
            if (!int.TryParse(TbColor.Text, out iValue))
            {
                setValue(MIN);
            }
        }
    }
}
