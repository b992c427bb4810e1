/*
 * Checks what the player sees in level 1: the follow, orbit and inner cameras, the speedometer
 * needle, the minimap icons, the traffic's waypoint loop with its gizmo icons, and the wheel
 * meshes with their skid marks. Positions are read from transforms, and everything else from
 * Engine.DrawList.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ViewTests
{
    static Vector3 At(string name) => Game.Find(name).transform.position;
    /// <summary>
    /// Takes the first draw item with that art, and throws if none was drawn.
    /// </summary>
    static DrawItem Drawn(string art) => Engine.DrawList.First(d => d.Art == art);

    [Fact]
    public void TheFollowCameraIsBehindTheBusInDriveAndInFrontInReverseAndOrbitCamStaysOnIt()
    {
        Game.Level(1);
        Game.Run("wait 3");
        Assert.True(At("bus_Camera").z < -9);
        // The reverse tap moves the camera ahead of the bus. Holding up, which sets the Vertical
        // axis to 1, brings it back behind.
        Game.Run("touch 2 710 280", "lift 2", "wait 3");
        Assert.True(At("bus_Camera").z > 9);
        Game.Run("hold up", "wait 3", "release up");
        Assert.True(At("bus_Camera").z < -9);

        Game.Run("move SchoolBus01 40 0 30", "frames 1");
        Assert.True(At("OrbitCam") == new Vector3(40, 0, 30));
    }

    [Fact]
    public void TheCameraButtonSwitchesToTheBusesInnerCameraAndBack()
    {
        Game.Level(1);
        Assert.True(Game.Drawn("cam_btn"));
        Game.Run("click 760 40");
        Assert.False(Game.Find("bus_Camera").active);
        Assert.True(Game.Find("Camera").active);
        Game.Run("click 760 40");
        Assert.True(Game.Find("bus_Camera").active);
        Assert.False(Game.Find("Camera").active);
    }

    [Fact]
    public void TheNeedleFollowsForwardSpeedShowsReverseAsPositiveAndStopsAtTopSpeed()
    {
        Game.Level(1);
        Game.Run("speed SchoolBus01 0 0 20", "frames 1");
        // The angles fit 6 degrees per unit of speed: 20 gives 120, and -10 gives 60 as if it were
        // forward. 80 would give 480 but stops at 240.
        Assert.Equal(120, Drawn("speedo_needle").Angle, 3);
        Game.Run("speed SchoolBus01 0 0 -10", "frames 1");
        Assert.Equal(60, Drawn("speedo_needle").Angle, 3);
        Game.Run("speed SchoolBus01 0 0 80", "frames 1");
        Assert.Equal(240, Drawn("speedo_needle").Angle, 3);
    }

    [Fact]
    public void MinimapIconsArePlacedByWorldXAndZWithZGrowingUpward()
    {
        Game.Level(1);
        // The map is 150 pixels for 800 units of x and 480 of z, at (660, 60), icons 8 wide.
        Game.Run("move SchoolBus01 400 0 240", "frames 1");
        // For the bus, x is 660 + 400 × 150/800 - 4 = 731 and y is 60 + 150 - 240 × 150/480 - 4 =
        // 131, while z 0 gives 206. Worked back the same way, the school icon at (684.125, 143.5)
        // is at x 150, z 200.
        Assert.Equal((731f, 131f), (Drawn("bus_icon").Rect.x, Drawn("bus_icon").Rect.y));
        Game.Run("move SchoolBus01 400 0 0", "frames 1");
        Assert.Equal(206, Drawn("bus_icon").Rect.y);
        Assert.Equal((684.125f, 143.5f), (Drawn("school_icon").Rect.x, Drawn("school_icon").Rect.y));
        Assert.Contains(Engine.DrawList, d => d.Art == "car_icon");
    }

    [Fact]
    public void TrafficDrivesItsLoopOfWaypointsAndEachWaypointDrawsItsIcon()
    {
        Game.Level(1);
        Game.Run("wait 1");
        Assert.True(At("TrafficCar").z > -35);
        Assert.Equal(4, Engine.DrawList.Count(d => d.Kind == "Icon" && d.Art == "waypoint"));

        // Arriving on each waypoint turns the shared target to the next one, and the fourth leads
        // back to the first.
        foreach (var (x, z, next) in new[] { (200, 0, "waypoint2"), (300, 0, "waypoint3"), (300, 100, "waypoint4"), (200, 100, "waypoint1") })
        {
            Game.Run($"move TrafficCar {x} 0 {z}", "frames 1");
            Assert.Equal(next, AIScript.currentTarget.gameObject.name);
        }

        Game.Get<WaypointGizmos>("waypoint2").wayPointOn = false;
        Game.Run("frames 1");
        // Every icon is counted, not only those with waypoint art, so the three left show that
        // waypoints are the only icons drawn.
        Assert.Equal(3, Engine.DrawList.Count(d => d.Kind == "Icon"));
    }

    [Fact]
    public void WheelMeshesSitOnTheGroundTurnWithSteeringSpinWithRpmAndSkidOverSlipTwo()
    {
        Game.Level(1);
        var tyre = Game.Find("FrontLeftTyre").transform;
        Assert.Equal(0.5f, tyre.position.y, 3);

        Game.Run("touch 3 80 290", "drag 3 150 354", "frames 2");
        Assert.Equal(Game.Get<WheelCollider>("FrontLeftWheel").steerAngle, tyre.eulerAngles.y, 2);
        Game.Run("lift 3", "wait 1", "spin FrontLeftWheel 60 1", "frames 1");
        // 60 rpm is 360 degrees a second, so 7.2 degrees matches one 0.02 s frame. A slip of 1
        // leaves no mark, while a slip of 3 drops one onto the ground.
        Assert.Equal(7.2f, tyre.eulerAngles.x, 2);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "SkidMark(Clone)");

        Game.Run("spin FrontLeftWheel 60 3");
        Assert.Single(Engine.Objects, o => o.name == "SkidMark(Clone)" && o.transform.position.y == 0);

        // Off the ground the wheel hangs at full suspension and drops no mark.
        Game.Run("move SchoolBus01 0 3 0", "frames 1");
        // Resting at 0.5 with the bus at 0, the tyre would stand at 3.5 here. At 3.4 it hangs 0.1
        // lower.
        Assert.Equal(3.4f, tyre.position.y, 3);
        Assert.Single(Engine.Objects, o => o.name == "SkidMark(Clone)");
    }
}
