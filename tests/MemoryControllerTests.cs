using UnityEngine;
using Xunit;
using Zalnorel.Global;

public class MemoryControllerTests
{
    [Fact]
    public void LimitRaisesTheAlertOnceEnabledAndNotWhileTheMontageLoads()
    {
        using var fixture = new SceneFixture();
        var memory = fixture.Scene.Get<MemoryController>("MemoryController");
        memory.MemoryLimitReached = true;
        EngineLoop.RunFrame();
        Assert.False(memory.AlertMemoryLimitReached);

        memory.enabled = true;
        PC.objMontage.IsLoadingObjects = true;
        EngineLoop.RunFrame();
        Assert.False(memory.AlertMemoryLimitReached);

        PC.objMontage.IsLoadingObjects = false;
        EngineLoop.RunFrame();
        Assert.True(memory.AlertMemoryLimitReached);

        memory.MemoryLimitReached = false;
        Assert.False(memory.AlertMemoryLimitReached);
    }
}
