/*
 * Drives the game's menu and story scenes through the GameTest helpers (Load a scene, Run steps,
 * optionally with a key held, Click a labelled button) and checks which scene
 * Application.loadedLevelName reports afterwards. The tests cover the title screen, the level
 * select, the chain of story screens, the game-over screen and the escape pause menu in Scene1.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
    [Fact]
    public void TitleScreenStartsANewGameOrOpensLevelSelect()
    {
        Load("Scene1");
        // Scene1 is loaded first and the title screen is then reached through
        // Application.LoadLevel, and the test expects CreatedCharacter to read 1 at that point.
        Application.LoadLevel("titleScreen");
        Run(2);
        Assert.Equal(1, PlayerPrefs.GetInt("CreatedCharacter"));
        Click("New Game");
        Assert.Equal("text0", Application.loadedLevelName);
        // Pressing New Game must both open text0 and set CreatedCharacter back to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("CreatedCharacter"));
        Load("titleScreen");
        Run(1);
        Click("Level Select");
        Assert.Equal("levelSelect", Application.loadedLevelName);
    }

    /// <summary>
    /// The first button leads to text0 rather than text1, and no level-select button leads to
    /// text1.
    /// </summary>
    [Theory]
    [InlineData("1 -- Library", "text0")]
    [InlineData("2 -- Hallways", "text2")]
    [InlineData("3 -- Atrium", "text3")]
    [InlineData("4 -- Dungeon", "text4")]
    [InlineData("5 -- Arctic", "text5")]
    [InlineData("6 -- Desert", "text6")]
    [InlineData("7 -- Fight", "text7")]
    public void LevelSelectButtonsLoadTheirStoryScreens(string button, string scene)
    {
        Load("levelSelect");
        Run(1);
        Click(button);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    /// <summary>
    /// Each row is one link of the story chain; book leads to text1, which leads to Library2, and
    /// win returns to titleScreen.
    /// </summary>
    [Theory]
    [InlineData("text0", "Library")]
    [InlineData("book", "text1")]
    [InlineData("text1", "Library2")]
    [InlineData("text2", "Level1")]
    [InlineData("text3", "BossMap1")]
    [InlineData("text4", "Level 3")]
    [InlineData("text5", "russia")]
    [InlineData("text6", "desert")]
    [InlineData("text7", "desert2")]
    [InlineData("win", "titleScreen")]
    public void AKeyOnAStoryScreenMovesOneStepOn(string screen, string next)
    {
        Load(screen);
        Run(2);
        // The scene must still be showing after two idle steps, so only the key press moves it on.
        Assert.Equal(screen, Application.loadedLevelName);
        Run(5, "space");
        Assert.Equal(next, Application.loadedLevelName);
    }

    [Fact]
    public void GameOverScreenRetriesInScene1()
    {
        Load("GameOver");
        Run(1);
        Assert.True(Shows("box", "Game over"));
        Click("Retry");
        Assert.Equal("Scene1", Application.loadedLevelName);
    }

    [Fact]
    public void EscapePausesWithResumeAndQuit()
    {
        Load("Scene1");
        Run(1);
        Assert.False(Shows("button", "Resume"));
        Run(1, "escape");
        Assert.True(Shows("button", "Resume") && Shows("button", "Quit"));
        Click("Resume");
        Run(1);
        Assert.False(Shows("button", "Resume"));
        // Pausing again needs one more step before the Quit button can be clicked.
        Run(1, "escape");
        Run(1);
        Click("Quit");
        Assert.Equal("titleScreen", Application.loadedLevelName);
    }
}
