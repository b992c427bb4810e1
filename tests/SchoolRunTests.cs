/*
 * Plays the bus's route by moving it onto stops and the school, colliding it with things and
 * waiting. It then checks the kid count, the brake hold, the navigator, the success and game-over
 * dialogs, the timer, pausing and the saved unlocks. Script statics such as
 * dumperscript.numberofkids are read directly, and saved values are read through PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class SchoolRunTests
{
    /// <summary>
    /// The bus is looked up on each use rather than stored, so it follows the level that the test
    /// has just loaded.
    /// </summary>
    static dumperscript Bus => Game.Get<dumperscript>("SchoolBus01");

    [Fact]
    public void KidsBroughtToSchoolCompleteTheLevelAndOpenTheNext()
    {
        Game.Level(1);
        // At the stop the front wheels are held with 1000 brake torque. Two seconds later the
        // three kids are aboard, kid1a is hidden and the brake is free again.
        Game.Run("move SchoolBus01 0 0 50", "frames 1");
        Assert.Equal(1000, Game.Get<WheelCollider>("FrontLeftWheel").brakeTorque);
        Game.Run("wait 2");
        Assert.Equal(3, dumperscript.numberofkids);
        Assert.False(Game.Find("kid1a").active);
        Assert.Equal(0, Game.Get<WheelCollider>("FrontLeftWheel").brakeTorque);

        // Reaching the school shows level_complete at once, but its buttons appear only after the
        // wait below.
        Game.Run("move SchoolBus01 150 0 200", "frames 1");
        Assert.True(Game.Drawn("level_complete"));
        Assert.False(Game.Drawn("next_btn"));
        // Traffic hitting the parked bus does not take the completed level's dialog away.
        Game.Run("collide SchoolBus01 TrafficCar", "wait 3");
        Assert.True(Game.Drawn("menu_btn") && Game.Drawn("next_btn") && Game.Drawn("retry_btn"));
        // Completing level 1 stores LockedLevel2 as 1, the same kind of key and value that opens
        // level 4 in the picker tests.
        Assert.Equal(1, PlayerPrefs.GetInt("LockedLevel2"));
        Assert.Contains("scene level2 loaded", Game.Run("click 400 200"));
    }

    [Fact]
    public void TheBusIsHeldOnlyInsideTheStopsBox()
    {
        Game.Level(1);
        // Measured against (0, 0, 50), where the first test picks kids up, 1.6 off in x is outside
        // the box. A move of 1.4 across and 1.4 short in z is inside, so the edge lies between the
        // two.
        Game.Run("move SchoolBus01 1.6 0 50", "frames 2");
        Assert.False(dumperscript.isKidPicked);
        Assert.Equal(0, dumperscript.numberofkids);

        Game.Run("move SchoolBus01 1.4 0 48.6", "frames 2");
        Assert.True(dumperscript.isKidPicked);
        Assert.Equal(1000, Game.Get<WheelCollider>("FrontLeftWheel").brakeTorque);
    }

    [Fact]
    public void TheNavigatorMovesOnAfterThreeKidsAndTheSchoolCountsEveryStop()
    {
        Game.Level(2);
        var nav = Game.Get<Navigator>("Navigator");
        // After level 2's first stop the navigator moves on to its next target, while kid2a, who
        // is picked up at the next stop, is still shown.
        Game.Run("move SchoolBus01 0 0 50", "wait 2");
        Assert.Equal(3, dumperscript.numberofkids);
        Assert.Equal(1, nav.obj_num);
        Assert.True(Game.Find("kid2a").active);

        // Reaching the school before the second stop does not complete the level.
        Game.Run("move SchoolBus01 150 0 200", "frames 2");
        Assert.False(Bus.levelCompleted);

        Game.Run("move SchoolBus01 50 0 100", "wait 2");
        Assert.Equal(6, dumperscript.numberofkids);
        Assert.False(Game.Find("kid2c").active);
        Game.Run("move SchoolBus01 150 0 200", "frames 2");
        Assert.True(Bus.levelCompleted);
    }

    [Fact]
    public void TheLastLevelsSuccessDialogHasNoNextLevelAndRetryReloadsIt()
    {
        Game.Level(6);
        // Setting the flag skips the drive, and the 3.1 s wait lets the dialog appear. Its retry
        // button shows without a next button, and LockedLevel7 stays 0.
        Bus.levelCompleted = true;
        Game.Run("wait 3.1");
        Assert.True(Game.Drawn("retry_btn"));
        Assert.False(Game.Drawn("next_btn"));
        Assert.Equal(0, PlayerPrefs.GetInt("LockedLevel7"));
        Assert.Contains("scene level6 loaded", Game.Run("click 490 220"));
    }

    [Fact]
    public void HittingTrafficCrashesAndAnythingElseDoesNot()
    {
        Game.Level(1);
        // A contact with the school area leaves isCrashed false. Only traffic counts as a crash.
        Game.Run("collide SchoolBus01 SchoolArea");
        Assert.False(Bus.isCrashed);

        Game.Run("collide SchoolBus01 TrafficCar");
        Assert.Contains("Car-Crash-Sound", Game.Get<AudioSource>("SchoolBus01").oneShots);
        Assert.True(Game.Drawn("crashed"));
        Game.Run("wait 3.1");
        Assert.True(Game.Drawn("gameover_logo") && Game.Drawn("menu_btn") && Game.Drawn("retry_btn"));
        Assert.Contains("scene manue loaded", Game.Run("click 340 200"));
    }

    [Fact]
    public void TheTimerCountsDownAndAtZeroShowsTimeOver()
    {
        Game.Level(1);
        Game.Run("frames 1");
        Assert.Contains(Engine.DrawList, d => d.Text == "Time : 02:39");
        Game.Run("wait 10");
        Assert.Contains(Engine.DrawList, d => d.Text == "Time : 02:29");

        // About ten seconds have run by now, so a duration of 12 is expected to end within the
        // next second, which raises timeOver and its art.
        Bus.timeDuration = 12;
        Game.Run("wait 1");
        Assert.True(Bus.timeOver);
        Assert.True(Game.Drawn("time_over"));
        Game.Run("wait 3.1");
        Assert.True(Game.Drawn("gameover_logo"));
        Assert.Contains("scene level1 loaded", Game.Run("click 460 200"));
    }

    [Fact]
    public void PauseStopsPlayResumePlaysOnAndEscapeWhilePausedGoesToTheMenu()
    {
        Game.Level(1);
        // (40, 40) is the pause button. Pausing sets timeScale to 0, and (400, 200) resumes.
        Game.Run("click 40 40");
        Assert.True(Game.Drawn("pause_logo"));
        Assert.Equal(0, Time.timeScale);
        Game.Run("click 400 200", "frames 1");
        Assert.False(Bus.isPaused);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.Get<dumpertuchsteering>("SchoolBus01").enabled);

        Game.Run("key escape", "frames 1");
        Assert.True(Game.Drawn("pause_logo"));
        Assert.Contains("scene level1 loaded", Game.Run("click 490 220"));
        // After the reload, Escape pauses the new level, and a second Escape from the pause goes
        // to the menu.
        Game.Run("key escape", "frames 1");
        Assert.Contains("scene manue loaded", Game.Run("key escape"));
    }

    [Fact]
    public void OpenedLevelsStayOpenAfterQuittingAndTheDeleteKeyClearsThem()
    {
        Game.Start();
        PlayerPrefs.SetInt("LockedLevel3", 1);
        // Application.Quit calls PlayerPrefs.Save, and Restart starts again on the same file, so
        // level 3 shows without its cover at x 480.
        Game.Run("quit");
        Game.Restart();
        Game.Run("click 100 140", "frames 1");
        Assert.DoesNotContain(Engine.DrawList, d => d.Art == "lev_locked" && d.Rect.x == 480);

        // In the picker the Delete key clears the saved levels, and the quit that follows saves
        // that empty state, so level 3 is covered again.
        Assert.Contains("Memory Card Cleared", Game.Run("click 500 200", "key delete", "quit"));
        Game.Restart();
        Game.Run("click 100 140", "frames 1");
        Assert.Contains(Engine.DrawList, d => d.Art == "lev_locked" && d.Rect.x == 480);
    }
}
