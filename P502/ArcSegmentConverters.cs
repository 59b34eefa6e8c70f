/*
 * Two WPF multi-value converters place a bound (value, maximum, minimum) triple on a circle of
 * radius 46.5 centred at (46.5, 46.5). Both get a 0–310° sweep from MyHelper.GetAngle. One returns
 * the point where that sweep ends, and the other returns whether the sweep passes 180°.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace P502
{

    public class FanArcSegmentinside : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Each value must be a boxed double, or the cast throws. Example: value 200 in 0–1000
            // gives 62°, so angle is 298; sin ≈ -0.88 and cos ≈ 0.47 give about (5.4, 68.3). A
            // sweep of 0 lands at the bottom, (46.5, 93).
            double angle = 360 - MyHelper.GetAngle((double)values[0], (double)values[1], (double)values[2]);

            double x = 46.5 + 46.5 * Math.Sin(angle * 3.14 / 180.0);
            double y = 46.5 + 46.5 * Math.Cos(angle * 3.14 / 180.0);
            return new System.Windows.Point(x, y);
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class FanArcSegmentinsideIsLargeArc : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double angle = 360 - MyHelper.GetAngle((double)values[0], (double)values[1], (double)values[2]);

            double x = 46.5 + 46.5 * Math.Sin(angle * 3.14 / 180.0);
            double y = 46.5 + 46.5 * Math.Cos(angle * 3.14 / 180.0);

            // x lies right of centre only when sin(360 - sweep) > 0, that is, when the sweep is
            // over 180°. For example, value 700 in 0–1000 gives 217° and true.
            bool isLargeArc = x > 46.5f;

            return isLargeArc;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
