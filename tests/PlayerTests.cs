/*
 * Checks the player's side: the one Setting kept across levels, walking and turning, the costs and
 * damage of the three spells, the HUD sliders and images, being hit, dying, and levelling up to
 * the evolved form.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest
{
    static Setting Setting
    {
        get { return Find<Setting>(); }
    }

    [Fact]
    public void TheFirstLevelMakesTheOneSettingThatLaterLevelsKeep()
    {
        Load("Library");
        Run(1);
        Setting setting = Setting;
        Assert.Equal(1, PlayerStats.level);
        Assert.Equal(400, setting.Sliders[0].maxValue);
        // 101 EXP takes level 1 to 2, and the level carries into Library2 because the same Setting
        // object is kept.
        PlayerStats.AddEXP(101);
        Load("Library2");
        Run(1);
        Assert.Single(GameObject.FindGameObjectsWithTag("Setting"));
        Assert.Same(setting, Setting);
        Assert.Equal(2, PlayerStats.level);
        Load("titleScreen");
        Run(1);
        // Starting a new game from the title returns to Library with level 1 while still keeping
        // only one Setting.
        Click("New Game");
        Run(1, "space");
        Run(1);
        Assert.Equal("Library", Application.loadedLevelName);
        Assert.Single(GameObject.FindGameObjectsWithTag("Setting"));
        Assert.Equal(1, PlayerStats.level);
    }

    [Fact]
    public void TheAxesWalkAndTurnThePlayer()
    {
        Load("Scene1");
        Run(1);
        Run(50, "up");
        // 50 frames up walk 7 units along z, 0.14 per frame.
        Assert.Equal(7, Player.transform.position.z, 3);
        Run(50, "right");
        // 50 frames right turn the heading to 160 degrees, so forward.x = sin 160° ≈ 0.342.
        Assert.Equal(Math.Sin(160 * Math.PI / 180), Player.transform.forward.x, 3);
        Run(25, "down");
        Vector3 p = Player.transform.position;
        // Down walks backward 3.5 units along that heading: z = 7 - 3.5 * cos 160° ≈ 7 + 3.289 =
        // 10.289.
        Assert.Equal(7 - 3.5 * Math.Cos(160 * Math.PI / 180), p.z, 3);
        Assert.Equal("Level: 1", ((Text)GameObject.Find("levelText").GetComponent(typeof(Text))).text);
    }

    static EnemyScript EnemyAhead
    {
        get { return Script<EnemyScript>(Array.Find(Enemies, e => e.transform.position.x == 0)); }
    }

    [Fact]
    public void AFireballCostsManaAndHitsAnEnemyAhead()
    {
        Load("Level1");
        Run(1);
        Run(10, "1");
        // Ten frames holding "1" cast only once: 100 - 15 = 85 mana.
        Assert.Equal(85, PlayerStats.mana);
        Assert.True(Find<Rock>() != null);
        Run(5);
        // Expected HP is 200 - (60 + 3 * 8) = 116.
        Assert.Equal(200 - (60 + 3 * (1 + 7)), EnemyAhead.HP);
        Assert.True(Find<Rock>() == null);
        Assert.True(Find<ImpactPrefab>() != null);
        Run(40, "1");
        // 40 more frames give one more cast and 10 mana back: 85 - 15 + 10 = 80.
        Assert.Equal(85 - 15 + 10, PlayerStats.mana);
    }

    [Fact]
    public void AnImpactJittersAtTheHitPointAndSoonGoes()
    {
        Load("Level1");
        Run(1);
        Run(1, "1");
        Run(11);
        ImpactPrefab impact = Find<ImpactPrefab>();
        Vector3 offset = impact.transform.position - impact.position;
        // The impact's drawn position stays within 0.05 per axis of the hit point it keeps, which
        // is at z ≈ 11.7.
        Assert.True(Math.Abs(offset.x) <= 0.05f && Math.Abs(offset.y) <= 0.05f && Math.Abs(offset.z) <= 0.05f);
        Assert.Equal(11.7, impact.position.z, 1);
        Run(6);
        Assert.True(Find<ImpactPrefab>() == null);
    }

    [Fact]
    public void IceBreathFollowsThePlayerDrainsManaAndHurtsMoreEachTick()
    {
        Load("Level1");
        Run(1);
        Run(15, "up");
        Run(150);
        EnemyScript enemy = EnemyAhead;
        Run(1, "2");
        IceBreath breath = Find<IceBreath>();
        // The breath sits one unit up and half a unit ahead of the player.
        Assert.Equal(Player.transform.position + Vector3.up + Player.transform.forward * 0.5f, breath.transform.position);
        Run(1, "2");
        Assert.Equal(150, enemy.HP);
        Run(25, "2");
        // The first tick takes 50 and the next 60 (150 - 60 = 90), while three ticks at 7 mana
        // leave 79.
        Assert.Equal(150 - 60, enemy.HP);
        Assert.Equal(100 - 3 * 7, PlayerStats.mana);
        Run(1);
        Assert.True(Find<IceBreath>() == null);
    }

    [Fact]
    public void IceBreathDamageStopsAtTwiceItsStartAndTheBreathGoesWhenManaRunsShort()
    {
        Load("Level1");
        Run(1);
        Run(1, "2");
        Run(150, "2");
        // Holding the breath raises its damage only as far as 100, twice the first tick.
        Assert.Equal(2 * 50, Find<IceBreathDmg>().damage);
        Assert.True(RunUntil(() => Find<IceBreath>() == null, 300, "2"));
        // The breath ends once the mana left is below one tick's cost of 7.
        Assert.True(PlayerStats.mana < 7);
    }

    [Fact]
    public void IceCircleLandsAheadAndHitsOnceASecondForFiveSeconds()
    {
        Load("BossMap1");
        Run(1);
        Run(50, "up");
        BossScript boss = Find<BossScript>();
        Run(1, "3");
        Assert.Equal(100 - 35, PlayerStats.mana);
        AOEScript circle = Find<AOEScript>();
        Assert.Equal(Player.transform.position + Player.transform.forward * 4, circle.transform.position);
        Run(2);
        // The circle costs 35 mana, lands 4 units ahead, and hits for 120: 4880 after two frames,
        // 4760 after 50 more.
        Assert.Equal(5000 - 120, boss.HP);
        Run(50);
        Assert.Equal(5000 - 240, boss.HP);
        Run(1, "3");
        // Casting again while the circle lasts leaves the same circle in place.
        Assert.True(Find<AOEScript>() == circle);
        Run(200);
        Assert.True(Find<AOEScript>() == null);
    }

    [Fact]
    public void ManaComesBackAndTheHudShowsManaAndCooldowns()
    {
        Load("Scene1");
        Run(1);
        Run(1, "1");
        Run(1);
        Assert.Equal(85, Setting.Sliders[2].value);
        Image fire = Setting.CooldownImgs[0], ice = Setting.CooldownImgs[1];
        Assert.True(fire.fillAmount > 0.9f && fire.fillAmount < 1);
        Run(25);
        Assert.Equal(0.5, fire.fillAmount, 1);
        Run(30);
        Assert.Equal(1, fire.fillAmount);
        // 56 frames after the cast, mana is back to 95 and the fire cooldown image is full.
        Assert.Equal(95, Setting.Sliders[2].value);
        Run(1, "3");
        Run(1);
        Assert.True(ice.fillAmount > 0.99f && ice.fillAmount < 1);
        Run(300);
        Assert.Equal(100, PlayerStats.mana);
    }

    [Fact]
    public void HitsLowerHealthAndFlashRedAndDeathReturnsToTheTitle()
    {
        Load("Scene1");
        Run(1);
        Player.BroadcastMessage("getHit", 100);
        // The health slider follows the hit at once: 400 - 100 = 300.
        Assert.Equal(300, Setting.Sliders[0].value);
        Run(1);
        Assert.Equal(Color.red, Setting.dmgImage.color);
        Run(20);
        Assert.True(Setting.dmgImage.color.a < 0.5f);
        Player.BroadcastMessage("getHit", 300);
        Run(1);
        // A further 300 brings HP to 0; the title screen loads and HP is back to its full 400.
        Assert.Equal(400, PlayerStats.HP);
        Assert.Equal("titleScreen", Application.loadedLevelName);
    }

    [Fact]
    public void KillsGiveExperienceLevelsLightUpAndLevelFiveEvolves()
    {
        Load("Level1");
        Run(1);
        Enemies[0].BroadcastMessage("getHit", 200);
        Assert.Equal(10, Setting.Sliders[1].value);
        // 10 EXP from the kill plus 91 reaches 101 and level 2: max HP 422, max mana 110, and the
        // fire cost is 15 + 2 * 3 = 21.
        PlayerStats.AddEXP(91);
        Assert.Equal(2, PlayerStats.level);
        Assert.Equal(422, Setting.Sliders[0].maxValue);
        Assert.Equal(110, Setting.Sliders[2].maxValue);
        Assert.Equal(15 + 2 * 3, Script<Character>(Player).manaCostFire);
        Run(10, "up");
        LvUpLight light = Find<LvUpLight>();
        Assert.Equal(Player.transform.position.z, light.transform.position.z, 3);
        Assert.Equal("Level: 2", ((Text)GameObject.Find("levelText").GetComponent(typeof(Text))).text);
        Run(145);
        Assert.True(Find<LvUpLight>() == null);
        GameObject first = Player;
        for (int level = 3; level <= 5; level++)
            PlayerStats.AddEXP(1000);
        Run(1);
        // Reaching level 5 replaces the player object, so the first one equals null and one Player
        // remains, whose EvolvedForm is null.
        Assert.True(first == null);
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        Assert.True(Script<Character>(Player).EvolvedForm == null);
    }

    [Fact]
    public void ArrowKeysMoveTheCamera()
    {
        Load("Scene1");
        Run(1);
        Run(10, "up");
        Run(10, "left");
        // Ten frames each of up and left move the camera to (-1, 5, -6).
        Assert.Equal(new Vector3(-1, 5, -6), Camera.main.transform.position);
    }
}
