/*
 * Checks that a Shortlived component removes its object once the duration it is given has run out,
 * and that a Skill keeps the kinds and base damage it is given.
 */
using UnityEngine;
using Xunit;

public class SkillTests : GameTest
{
    [Fact]
    public void ShortlivedCountsItsDurationDownAndEndsItsObject()
    {
        // The scene is registered from a factory, so Load("brief") builds a single object carrying
        // a Shortlived.
        Engine.RegisterScene("brief", () => new GameObject("Brief").AddComponent<Shortlived>());
        Load("brief");
        Find<Shortlived>().BroadcastMessage("SetDuration", 0.5f);
        Run(20);
        // The 0.5 duration must still be running after 20 steps and must have ended by step 30.
        Assert.True(Find<Shortlived>() != null);
        Run(10);
        Assert.True(Find<Shortlived>() == null);
    }

    [Fact]
    public void ASkillHoldsItsKindsAndItsBaseDamage()
    {
        Skill skill = new Skill(SkillType.Projectile, AttributeType.Fire, StatusEffect.Burn);
        skill.SetBaseDamage(70);
        Assert.Equal((SkillType.Projectile, AttributeType.Fire, StatusEffect.Burn, 70),
            (skill.skillType, skill.attribute, skill.statusEffect, skill.baseDamage));
    }
}
