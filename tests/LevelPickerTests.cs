/*
 * Opens the level picker from the menu with a click at (100, 140). It then checks which levels
 * load, which are covered as locked, and how the slider and Escape move between pages.
 */
using UnityEngine;
using Xunit;

public class LevelPickerTests
{
    [Fact]
    public void LevelOneIsOpenAndLoadsItsScene()
    {
        Game.Start();
        Game.Run("click 100 140");
        Assert.Contains("scene level1 loaded", Game.Run("click 100 200"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ALockedLevelIsCoveredAndItsButtonLoadsNothing()
    {
        Game.Start();
        Game.Run("click 100 140", "frames 1");
        // The cover at x 255 lies on the second level's button, which the click at (300, 200)
        // hits, so the scene name stays Levels.
        Assert.Contains(Engine.DrawList, d => d.Art == "lev_locked" && d.Rect.x == 255);
        Assert.DoesNotContain("loaded", Game.Run("click 300 200", "frames 1"));
        Assert.Equal("Levels", Application.loadedLevelName);
    }

    [Fact]
    public void TheSliderShowsLevelsFourToSixAndBackAndEscapeGoesToTheMenu()
    {
        Game.Start();
        // This is set before the picker opens, so level 4 shows as open once the slider reaches
        // the second page.
        PlayerPrefs.SetInt("LockedLevel4", 1);
        Game.Run("click 100 140", "click 750 200", "wait 4");
        Assert.Contains(Engine.DrawList, d => d.Art == "lev_unlocked" && d.Rect.x > 0 && d.Rect.x < 200);

        Game.Run("click 20 200", "wait 4");
        Assert.Contains(Engine.DrawList, d => d.Art == "lev_unlocked" && d.Rect.x > 0 && d.Rect.x < 50);
        Assert.Contains("scene manue loaded", Game.Run("key escape"));

        Game.Run("click 100 140", "click 750 200", "wait 4");
        Assert.Contains("scene level4 loaded", Game.Run("click 200 200"));
    }
}
