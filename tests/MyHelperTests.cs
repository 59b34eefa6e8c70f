using System;
using System.Windows;
using P502;
using Xunit;

namespace Tests
{
    public class MyHelperTests
    {
        [Fact]
        public void GetAngleMapsTheValueOntoThe310DegreeSweep()
        {
            Assert.Equal(62, MyHelper.GetAngle(200, 1000, 0), 6);
            Assert.Equal(155, MyHelper.GetAngle(550, 1000, 100), 6);
            Assert.True(MyHelper.GetAngle(1000, 1000, 0) < 310);
        }

        [Fact]
        public void GetAngleRTurnsFromBelowThePivotThroughTheLeft()
        {
            // The pivot of a dial of radius 46.5 is (46.5, 52.5).
            Assert.Equal(0, MyHelper.GetAngleR(new Point(46.5, 90), 46.5), 6);
            Assert.Equal(Math.PI / 2, MyHelper.GetAngleR(new Point(10, 52.5), 46.5), 6);
            Assert.Equal(3 * Math.PI / 2, MyHelper.GetAngleR(new Point(90, 52.5), 46.5), 6);
            Assert.Equal(0, MyHelper.GetAngleR(new Point(46.5, 52.5), 46.5), 6);
        }
    }
}
