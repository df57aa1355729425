/*
 * Checks that walking into a level's exit loads the next scene, that a fireball crossing the same
 * spot does not, and how the desert ambush and its ferry play out.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Theory]
    [InlineData("Library", "up", "book")]
    [InlineData("Library2", "up", "text2")]
    [InlineData("Level1", "up", "text3")]
    [InlineData("Level 3", "up", "text5")]
    [InlineData("russia", "up", "text6")]
    [InlineData("desert", "down", "text7")]
    public void WalkingIntoALevelsExitLoadsTheNextScreen(string level, string key, string next)
    {
        Load(level);
        Run(1);
        // The key is held for at most 250 frames until the scene name changes; the name it changed
        // to must be the expected next screen.
        Assert.True(RunUntil(() => Application.loadedLevelName != level, 250, key));
        Assert.Equal(next, Application.loadedLevelName);
    }

    [Theory]
    [InlineData("Library")]
    [InlineData("Library2")]
    [InlineData("russia")]
    public void AFireballThroughAnExitLoadsNothing(string level)
    {
        Load(level);
        Run(1);
        // Holding "1" for one frame casts a fireball, and it must pass z 30 within 30 frames
        // without changing the scene.
        Run(1, "1");
        Assert.True(RunUntil(() => Find<Rock>().transform.position.z > 30, 30));
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Fact]
    public void TheDesertAmbushSpringsOnceAndItsEndBringsTheFerry()
    {
        Load("desert");
        Run(1);
        Assert.True(RunUntil(() => Enemies.Length > 0, 40, "up"));
        Assert.Equal(20, Enemies.Length);
        EnemyScript enemy = Script<EnemyScript>(Enemies[0]);
        Assert.Equal(1000, enemy.HP);
        Assert.True(enemy.target == Player);
        Run(20, "down");
        Run(20, "up");
        // Walking out and back in must not spring the ambush a second time: the count stays at 20.
        Assert.Equal(20, Enemies.Length);
        foreach (GameObject e in Enemies)
            e.BroadcastMessage("getHit", 1000);
        Run(1);
        // The portal is absent on the frame after the kills and present one frame later at (-28,
        // 0, -9).
        Assert.True(Find<Portal>() == null);
        Run(1);
        Assert.Equal(new Vector3(-28, 0, -9), Find<Portal>().transform.position);
    }

    [Fact]
    public void EnteringTheFerrySetsTheGameState()
    {
        Load("desert");
        Run(1);
        Run(30, "up");
        foreach (GameObject e in Enemies)
            e.BroadcastMessage("getHit", 1000);
        Run(2);
        Run(36, "left");
        Assert.True(RunUntil(() => Find<UIScript>().gameState == 1, 300, "up"));
        // Game state 1 must be reached with the player within 2.5 of the portal's spot.
        Assert.True(Vector3.Distance(Player.transform.position, new Vector3(-28, 0, -9)) < 2.5f);
    }
}
