using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StatsTests
{
    public StatsTests()
    {
        Engine.Clear();
    }

    [Fact]
    public void AddEXPPastTheCapRaisesAMageToLevelTwo()
    {
        new GameObject("player").tag = "Player";
        Stats mage = new Stats("mage");
        mage.AddEXP(101);
        Assert.Equal(2, mage.level);
        Assert.Equal(422, mage.maxHP);
        Assert.Equal(110, mage.maxMana);
    }
}
