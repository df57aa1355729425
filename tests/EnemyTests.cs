/*
 * Drives each enemy and boss through whole scenes: a test loads a level, runs frames with keys
 * held, and waits with RunUntil for a state before checking HP, EXP, positions or the next scene's
 * name. Damage to enemies is dealt by broadcasting getHit with an amount rather than by casting,
 * so the numbers come straight from each script. Enemies are found by their Enemy tag or by
 * Find<T>, and the player's numbers come from the Setting's playerStats.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    /// <summary>
    /// Straight-line distance between the two objects' world positions.
    /// </summary>
    static float Distance(Component a, GameObject b)
    {
        return Vector3.Distance(a.transform.position, b.transform.position);
    }

    [Fact]
    public void AnEnemyChasesAPlayerWithinTenHitsEvery1_2SecondsAndDiesForTenEXP()
    {
        Load("Level1");
        Run(1);
        Run(15, "up");
        // Level1's two enemies are told apart by their x at this frame, so each must still stand
        // at exactly x 0 or 4; otherwise Array.Find gives null and Script throws.
        EnemyScript near = Script<EnemyScript>(Array.Find(Enemies, e => e.transform.position.x == 0));
        EnemyScript far = Script<EnemyScript>(Array.Find(Enemies, e => e.transform.position.x == 4));
        Assert.True(RunUntil(() => PlayerStats.HP < 400, 200));
        Assert.True(Distance(near, Player) < 1.5f);
        // The far enemy must not have moved at all, while the near one has closed to under 1.5.
        Assert.Equal(new Vector3(4, 0, 12), far.transform.position);
        // The first hit brought HP below 400; 58 frames later it reads 395, and by 4 frames more
        // it reads 390, so the next hit lands 59 to 62 frames after the first and each one takes
        // 5.
        Run(58);
        Assert.Equal(395, PlayerStats.HP);
        Run(4);
        Assert.Equal(390, PlayerStats.HP);
        // 200 damage is enough to kill the near enemy; one frame later only the far one keeps the
        // Enemy tag and the kill has paid 10 EXP.
        near.BroadcastMessage("getHit", 200);
        Run(1);
        Assert.Single(Enemies);
        Assert.Equal(10, PlayerStats.EXP);
    }

    [Fact]
    public void TheSecondEnemyWalksUpDrainsHealthAndRespawnsOnceOnDeath()
    {
        Load("Level 3");
        Run(1);
        Enemy2Script enemy = Find<Enemy2Script>();
        Run(40, "up");
        float before = Distance(enemy, Player);
        Run(5);
        // Precision 1 compares to one decimal: in five frames the enemy is expected to close
        // exactly one unit.
        Assert.Equal(before - 1, Distance(enemy, Player), 1);
        Assert.True(RunUntil(() => PlayerStats.HP < 400, 400));
        Assert.Equal(390, PlayerStats.HP);
        enemy.BroadcastMessage("getHit", 500);
        Run(1);
        // The killed enemy now equals null because a destroyed Object compares equal to null, and
        // a new Enemy2Script has appeared with a full 500 HP.
        Enemy2Script copy = Find<Enemy2Script>();
        Assert.True(enemy == null);
        Assert.Single(Enemies);
        Assert.Equal(500, copy.HP);
        Assert.Equal(10, PlayerStats.EXP);
        copy.BroadcastMessage("getHit", 500);
        Run(1);
        // After the copy's death the count of Enemy-tagged objects is still one.
        Assert.Single(Enemies);
    }

    [Fact]
    public void TheTestCubeCreepsAndLosesHalfItsBarPerTouch()
    {
        Load("Level 3");
        Run(2);
        enemyCube cube = Find<enemyCube>();
        // The cube's bar starts 100 wide and one touch halves it to 50.
        Assert.Equal(100, cube.HPBar.pixelInset.width);
        Run(50);
        Assert.Equal(6, cube.transform.position.z, 1);
        Assert.True(RunUntil(() => cube.enemyCurrentHP < 100, 100, "up"));
        Run(1);
        Assert.Equal(50, cube.HPBar.pixelInset.width);
        Run(20, "down");
        // A second touch after backing off and walking up again destroys the cube.
        Assert.True(RunUntil(() => cube == null, 100, "up"));
    }

    [Fact]
    public void TheFirstBossWalksHitsChargesAndItsDeathLoadsText4()
    {
        Load("BossMap1");
        Run(1);
        BossScript boss = Find<BossScript>();
        Assert.Equal(5000, boss.bossHP.value);
        Run(60, "up");
        // 400 - 80 = 320: exactly one 80-point hit.
        Assert.True(RunUntil(() => PlayerStats.HP == 400 - 80, 100));
        Assert.True(RunUntil(() => boss.state == Boss1State.CHARGE, 600, "down"));
        // The charge speed is 3.5 * 8 = 28.
        Assert.Equal(3.5f * 8, boss.nav.speed);
        float before = Distance(boss, Player);
        Run(10, "down");
        Assert.True(Distance(boss, Player) < before - 3);
        boss.BroadcastMessage("getHit", 1000);
        // The slider follows getHit at once, with no frame run: 5000 - 1000 = 4000.
        Assert.Equal(4000, boss.bossHP.value);
        boss.BroadcastMessage("getHit", 4000);
        Run(1);
        Assert.Equal(2, PlayerStats.level);
        Assert.Equal("text4", Application.loadedLevelName);
    }

    [Fact]
    public void TheRussianBossAppearsAfterFiveSecondsThenWalksChargesAndDies()
    {
        Load("russia");
        // Load runs one frame, so the scene is empty after 241 frames and the boss must stand at
        // its fixed spot by frame 256.
        Run(240);
        Assert.Empty(Enemies);
        Run(15);
        BossScript2 boss = Find<BossScript2>();
        Assert.Equal(new Vector3(-12.59f, 1.8f, -9.37f), boss.transform.position);
        Assert.True(GameObject.Find("BossBar") != null);
        Run(40, "left");
        Run(70, "up");
        Assert.True(RunUntil(() => PlayerStats.HP == 400 - 80, 200));
        Assert.True(RunUntil(() => boss.state == Boss1State.CHARGE, 600, "down"));
        Assert.Equal(3.5f * 8, boss.nav.speed);
        boss.BroadcastMessage("getHit", 10000);
        Run(1);
        Assert.True(boss == null);
        Assert.Equal(2, PlayerStats.level);
    }

    [Fact]
    public void TheFinalBossChargesThrowsAFireWallThenFireballsAndItsDeathLoadsWin()
    {
        Load("desert2");
        Run(1);
        BarneyScript boss = Find<BarneyScript>();
        Assert.Equal(12000, boss.hpSlider.value);
        Assert.True(RunUntil(() => boss.state == BarneyState.CHARGE, 150, "down"));
        // The final boss charges at 3.5 * 15 = 52.5.
        Assert.Equal(3.5f * 15, boss.nav.speed);
        Assert.True(RunUntil(() => Find<FireWallPrefab>() != null, 200, "down"));
        Assert.True(RunUntil(() => Find<Rock>() != null, 400));
        boss.BroadcastMessage("getHit", 2000);
        Assert.Equal(10000, boss.hpSlider.value);
        boss.BroadcastMessage("getHit", 10000);
        Run(1);
        Assert.Equal(2, PlayerStats.level);
        Assert.Equal("win", Application.loadedLevelName);
    }

    [Fact]
    public void BelowAThirdOfItsHealthTheFinalBossRisesAndBombards()
    {
        Load("desert2");
        Run(1);
        BarneyScript boss = Find<BarneyScript>();
        // 12000 - 8001 = 3999 HP, one point below a third of 12000 (4000).
        boss.BroadcastMessage("getHit", 8001);
        Assert.True(RunUntil(() => boss.state == BarneyState.ASCEND, 800, "down"));
        float y = boss.transform.position.y;
        Run(50);
        // The rise is 3.5 units over 50 frames, checked to one decimal.
        Assert.Equal(y + 3.5f, boss.transform.position.y, 1);
        Assert.True(RunUntil(() => boss.state == BarneyState.BOMBARD, 100));
        Run(25);
        Assert.True(GameObject.FindGameObjectsWithTag("EnemySkill").Length > 1);
    }

    [Fact]
    public void EnemyFireWallsAndFireballsHitThePlayerWithAnImpact()
    {
        Load("desert2");
        Run(1);
        Assert.True(RunUntil(() => Find<FireWallPrefab>() != null, 400, "down"));
        int hp = PlayerStats.HP;
        Assert.True(RunUntil(() => Find<FireWallPrefab>() == null, 100));
        // A fire wall that reaches the player takes 80 HP and leaves an impact; a fireball below
        // also takes 80.
        Assert.Equal(hp - 80, PlayerStats.HP);
        Assert.True(Find<ImpactPrefab>() != null);
        Assert.True(RunUntil(() => Find<Rock>() != null, 400));
        hp = PlayerStats.HP;
        Assert.True(RunUntil(() => Find<Rock>() == null, 100));
        Assert.Equal(hp - 80, PlayerStats.HP);
        GameObject wall = (GameObject)UnityEngine.Object.Instantiate(Find<Setting>().SkillPrefabs[1]);
        wall.BroadcastMessage("setPos", new Vector3(5, 0.5f, 5));
        wall.BroadcastMessage("setDir", Vector3.right);
        // Assert.Equal goes through the stub's Vector3.Equals, whose squared-distance tolerance of
        // about 1e-10 absorbs rounding from the rotation.
        Assert.Equal(Vector3.right, wall.transform.forward);
    }
}
