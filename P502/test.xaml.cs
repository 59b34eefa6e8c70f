/*
 * Drives a circular slider by dragging. A left-button press sets a flag, and each mouse move while
 * the flag is set turns the pointer position into an angle with MyHelper.GetAngleR, then into a
 * value over a 310° sweep. Button release or leaving the thumb clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;

namespace P502
{
	public static class MyHelper
	{
		// 正方向 0°  -  310° 負方向
		public static double GetAngle(double value, double maximum, double minimum)
		{
			double result;
			// Maps value linearly onto 0–310 and caps it at 309.999. If maximum equals minimum,
			// the division by zero gives NaN, or gives infinity, which the cap turns into 309.999.
			result = (value - minimum) / (maximum - minimum) * 310;
			if (result >= 310)
			{
				result = 309.999;
			}
			return result;
		}
		/// <summary>
		/// 取出[0-2π]的角度
		/// </summary>
		public static double GetAngleR(System.Windows.Point pos, double radius)
		{
			// The angle is measured from straight down around a centre 6 units below (radius,
			// radius). acos gives 0 to π on the left half, and the right half is mirrored to π to
			// 2π. A point exactly at the centre gives NaN, which is returned as 0.
			System.Windows.Point center = new System.Windows.Point(radius, radius + 6);
			double subX = center.X - pos.X;
			double subY = center.Y - pos.Y;
			double r = Math.Sqrt(subX * subX + subY * subY);
			double angle = Math.Acos((pos.Y - center.Y) / r);
			Console.WriteLine("r:{0},y:{1},angle:{2}.", r, pos.Y, angle);
			if (pos.X > radius)
				angle = 2 * Math.PI - angle;
			if (double.IsNaN(angle))
				return 0;
			return angle;
		}
	}

	/// <summary>
	/// Test.xaml 的互動邏輯
	/// </summary>
	public partial class Test : UserControl
	{
		public class ThresholdData_Fan
		{
			public Slider slider;
			public double User_DefinedThreshold;
		}

		/// <summary>
		/// Set by the button-down handler and cleared by button-up and thumb mouse-leave;
		/// FanSlider_MouseMove acts only while it is set.
		/// </summary>
		bool _isPressed;

		public List<ThresholdData_Fan> FanList = new List<ThresholdData_Fan>();
		public Test()
		{
			InitializeComponent();


			ThresholdData_Fan wt = new ThresholdData_Fan();
			Slider slider = new Slider();
			slider.Style = (System.Windows.Style)FindResource("FanSliderStyle"); // 設定樣式
			slider.MouseMove += FanSlider_MouseMove;
			slider.Minimum = 0;
			slider.Maximum = 1000;
			slider.Value = 200;
			wt.User_DefinedThreshold = 500;
			slider.ApplyTemplate();

			wt.slider = slider;
			FanList.Add(wt);
		}

		private void Fan_Thumb_MouseLeave_1(object sender, MouseEventArgs e)
		{
			try
			{
				_isPressed = false;
			}
			catch (Exception)
			{
			}

		}



		private void ThresholdValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
		{
		}

		private void FanSlider_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				_isPressed = true;
			}
			catch (Exception)
			{
			}
		}
		private void FanSlider_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				if (_isPressed)
				{
					Slider slider = (Slider)sender;
					System.Windows.Point point = e.GetPosition(slider);

					double angle = MyHelper.GetAngleR(point, 46.5);

					// Example: angle π (straight up) on 0–1000 gives 1000 × 180/310 ≈ 580.6,
					// rounded to 581. Angles past 310° give values above Maximum, which Slider
					// coerces back into its range.
					double value = (slider.Maximum - slider.Minimum) * angle / (310 * Math.PI / 180) + slider.Minimum;
					
					slider.Value = Math.Round(value, 0);
				}
			}
			catch (Exception)
			{
			}
		}

		private void knob_MouseEnter_1(object sender, MouseEventArgs e)
		{
		}

		private void FanSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			try
			{
				_isPressed = false;
			}
			catch (Exception)
			{
			}
		}
	}
}
