/*
 * Clicks the main menu's buttons and checks the links they open, the music toggle, the way into
 * the level picker, and the quit dialog that Escape raises.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuButtonsOpenTheirPagesAndTheSoundButtonPausesTheMusic()
    {
        Game.Start();
        Assert.Contains("open URL https://store.example/app/id0000001", Game.Run("click 100 200"));
        Assert.Contains("open URL mailto:?body=https://store.example/app/id0000001", Game.Run("click 100 280"));
        Assert.Contains("open URL https://store.example/developer/id0000002", Game.Run("click 100 350"));

        // The click at (700, 40) toggles the music on the Menu object, and the drawn icon follows
        // it.
        var music = Game.Get<AudioSource>("Menu");
        Game.Run("click 700 40", "frames 1");
        Assert.False(music.isPlaying);
        Assert.True(Game.Drawn("sound_off"));
        Game.Run("click 700 40", "frames 1");
        Assert.True(music.isPlaying);
        Assert.True(Game.Drawn("sound_on"));

        Assert.Contains("scene Levels loaded", Game.Run("click 100 140"));
    }

    [Fact]
    public void TheMenusSoundSettingSetsTheLevelsVolume()
    {
        Game.Start();
        Game.Run("click 100 140", "click 100 200", "frames 2");
        Assert.Equal(1, Game.Get<AudioSource>("SchoolBus01").volume);

        // Each Start uses a new prefs file, so the second game begins with sound on again. Its
        // volume of 0 therefore comes only from the click at (700, 40) made in the menu.
        Game.Start();
        Game.Run("click 700 40", "frames 1", "click 100 140", "click 100 200", "frames 2");
        Assert.Equal(0, Game.Get<AudioSource>("SchoolBus01").volume);
    }

    [Fact]
    public void EscapeOpensTheQuitDialogWhichHidesTheMenuNoClosesItAndYesQuits()
    {
        Game.Start();
        Game.Run("key escape");
        Assert.True(Game.Drawn("dialog_frame"));
        Assert.DoesNotContain("scene Levels loaded", Game.Run("click 100 140"));

        Game.Run("click 395 350", "frames 1");
        Assert.False(Game.Drawn("dialog_frame"));
        Assert.False(Engine.Quitting);

        // Run joins each command's output with newlines, so EndsWith checks that quit is the last
        // line written after the yes click. Application.Quit writes it after saving the prefs.
        Assert.EndsWith("quit", Game.Run("key escape", "click 395 250"));
        Assert.True(Engine.Quitting);
    }
}
