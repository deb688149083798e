using Xunit;

/// <summary>J1-J4: boot, title, profile select, opening story.</summary>
public class MenuJobsTests
{
    [Fact]
    public void BootSplash()
    {
        var run = new GameRun().Run("Boot", frames: 200);
        Assert.Equal(150, run.FrameOf("[load] TitleScreen"));
        Assert.Equal(1, run.Count("[load]"));
        Assert.False(new GameRun().Run("Boot", frames: 100).Has("[load]"));
    }
}
