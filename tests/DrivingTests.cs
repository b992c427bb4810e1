/*
 * Drives the bus in level 1 through typed commands, such as spinning wheels, touching the pedal,
 * brake and steering wheel, and holding keys. It then checks what the scripts set on the front
 * WheelColliders and on the bus's gear. Each test begins through Game.Level, which starts a new
 * game on a new prefs file.
 */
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

    [Fact]
    public void ThePedalDrivesForwardInDriveBackwardInReverseAndNotOnceLifted()
    {
        Game.Level(1);
        var wheel = Game.Get<WheelCollider>("FrontLeftWheel");

        Game.Run("touch 1 750 400", "frames 1");
        // The expected torque 50/3 × 0.9 works out to 15, and the reverse check below expects -15.
        Assert.Equal(50f / 3 * 0.9f, wheel.motorTorque, 3);
        Assert.True(Game.Drawn("pedal_pressed"));
        Game.Run("lift 1", "frames 2");
        Assert.Equal(0, wheel.motorTorque);

        // A tap on this spot that lifts at once selects reverse, which shows in the gear art and
        // the backward light.
        Game.Run("touch 2 710 280", "lift 2", "frames 1");
        Assert.False(dumperscript.isParkingGear);
        Assert.True(Game.Find("backwardLight").active);
        Assert.False(Game.Find("forwardLight").active);
        Assert.True(Game.Drawn("gear_reverse"));

        Game.Run("touch 1 750 400", "frames 1");
        Assert.Equal(-50f / 3 * 0.9f, wheel.motorTorque, 3);
    }

    [Fact]
    public void TheBrakeButtonAndTheSpaceKeyBrakeTheFrontWheels()
    {
        Game.Level(1);
        var wheel = Game.Get<WheelCollider>("FrontRightWheel");

        // The brake touch and the space key each set 35 on the front wheel. Letting go of either
        // one brings it back to 0.
        Game.Run("touch 1 650 400", "frames 1");
        Assert.Equal(35, wheel.brakeTorque);
        Game.Run("lift 1", "frames 2");
        Assert.Equal(0, wheel.brakeTorque);

        Game.Run("hold space", "frames 1");
        Assert.Equal(35, wheel.brakeTorque);
        Game.Run("release space", "frames 1");
        Assert.Equal(0, wheel.brakeTorque);
    }

    [Fact]
    public void TheSteeringWheelTurnsTheFrontWheelsUpToTenDegreesAndRollsBack()
    {
        Game.Level(1);
        var wheel = Game.Get<WheelCollider>("FrontLeftWheel");

        // From the top of the wheel a quarter turn to the right, then on past the clamp.
        Game.Run("touch 3 80 290", "drag 3 150 354", "frames 1");
        Assert.InRange(wheel.steerAngle, 8.5f, 9.5f);
        Game.Run("drag 3 130 430", "frames 1");
        Assert.Equal(10, wheel.steerAngle, 3);

        // After the touch lifts, the angle falls from 10 to about 6 in 0.2 s, some 20 degrees a
        // second, so the further 0.5 s reaches 0.
        Game.Run("lift 3", "wait 0.2");
        Assert.InRange(wheel.steerAngle, 5.5f, 6.5f);
        Game.Run("wait 0.5");
        Assert.Equal(0, wheel.steerAngle);
    }
}
