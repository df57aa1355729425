using UnityEngine;
using Xunit;

public class SkillTests : GameTest
{
    [Fact]
    public void ShortlivedCountsItsDurationDownAndEndsItsObject()
    {
        Engine.RegisterScene("brief", () => new GameObject("Brief").AddComponent<Shortlived>());
        Load("brief");
        Find<Shortlived>().BroadcastMessage("SetDuration", 0.5f);
        Run(20);
        Assert.True(Find<Shortlived>() != null);
        Run(10);
        Assert.True(Find<Shortlived>() == null);
    }
}
