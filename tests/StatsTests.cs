/*
 * Checks the stat presets, the copy constructor and levelling: at most one level per AddEXP call,
 * with health, mana and the experience cap growing.
 */
using UnityEngine;
using Xunit;

public class StatsTests : GameTest
{
    [Fact]
    public void PresetsAndTheCopy()
    {
        Stats mage = new Stats("mage");
        Assert.Equal(new[] { 400, 400, 1, 20, 80, 20, 50, 100, 100, 100, 0 }, new[] { mage.HP, mage.maxHP, mage.level,
            mage.attack, mage.spAttack, mage.defense, mage.spDefense, mage.mana, mage.maxMana, mage.CappedEXP, mage.EXP });
        // No preset fills in "warrior", so its maxHP stays 0.
        Assert.Equal(0, new Stats("warrior").maxHP);
        // The boss is expected at level 0 even though 3 is passed in.
        Stats boss = new Stats("boss1", 3);
        Assert.Equal(new[] { 5000, 5000, 0, 100, 0 }, new[] { boss.HP, boss.maxHP, boss.speed, boss.attack, boss.level });
        mage.HP = 10;
        mage.EXP = 50;
        Stats copy = new Stats(mage);
        // The copy starts with HP 400 instead of the changed 10, and with EXP 0 instead of 50.
        Assert.Equal(new[] { 400, 400, 1, 20, 80, 20, 50, 100, 0, 100 }, new[] { copy.HP, copy.maxHP, copy.level,
            copy.attack, copy.spAttack, copy.defense, copy.spDefense, copy.CappedEXP, copy.EXP, copy.mana });
    }

    [Fact]
    public void LevellingAboveTheCapGrowsHealthManaAndTheCap()
    {
        Load("Scene1");
        Run(1);
        Stats mage = new Stats("mage");
        // With 0 the two calls return 0; with 1 they return maxHP 400 and maxMana 100.
        Assert.Equal(new[] { 0, 400, 0, 100 }, new[] { mage.addHP(0), mage.addHP(1), mage.amtMana(0), mage.amtMana(1) });
        // Reaching the cap of 100 exactly does not level up; one more point does.
        mage.AddEXP(100);
        Assert.Equal(1, mage.level);
        mage.AddEXP(1);
        // Level 2 adds 22 to health and 10 to mana, both current values refill to the new maximum,
        // EXP resets to 0 and the cap rises from 100 to 120.
        Assert.Equal(new[] { 2, 422, 422, 110, 110, 0, 120 }, new[] { mage.level, mage.HP, mage.maxHP, mage.mana, mage.maxMana, mage.EXP, mage.CappedEXP });
        mage.AddEXP(1000);
        // Even 1000 points give only one level, to 3, and no experience is kept over, so EXP is 0
        // and the cap is 144.
        Assert.Equal(new[] { 3, 0, 144 }, new[] { mage.level, mage.EXP, mage.CappedEXP });
        mage.AddEXP(145);
        // The asserted caps run 100, 120, 144, 172.
        Assert.Equal(172, mage.CappedEXP);
    }
}
