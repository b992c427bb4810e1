using UnityEngine;
using Xunit;

public class DrivingTests
{
    [Fact]
    public void GearsShiftUpOverMaxEngineRpmAndDownUnderMinEngineRpm()
    {
        Game.Level(1);
        var bus = Game.Get<dumperscript>("SchoolBus01");

        // 400 rpm in gear 0 (ratio 3) is 1200 engine rpm: the first ratio under 1000 is gear 1.
        Game.Run("spin FrontLeftWheel 400", "spin FrontRightWheel 400", "frames 1");
        Assert.Equal(1, bus.CurrentGear);

        // 40 rpm in gear 1 is 80: the highest ratio that lifts it over 100 is gear 0 (3 x 40).
        Game.Run("spin FrontLeftWheel 40", "spin FrontRightWheel 40", "frames 1");
        Assert.Equal(0, bus.CurrentGear);
    }
}
