/*
 * Checks the two loading paths. The busy screen shows itself at once and loads the named level one
 * frame later. The preloader loads the level named in urazMessage on its first frame and empties
 * urazMessage only on the frame after that.
 */
using UnityEngine;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void BusyScreenShowsThenLoadsTheLevel()
    {
        Scene.Fresh();
        GUI_Busy_script busy = Scene.Busy();
        Host.Frame();
        busy.load_level("kuchyne");
        Assert.True(busy.gameObject.activeSelf);
        Host.Frame();
        Assert.Equal("kuchyne", Application.loadedLevelName);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PreloaderLoadsTheLevelNamedInUrazMessageThenClearsIt()
    {
        Scene.Fresh();
        Settings.Instance.urazMessage = "zahrada";
        Scene.Add<PreloaderScript>("preloader");
        Host.Frame();
        Assert.Equal("zahrada", Application.loadedLevelName);
        Assert.Equal("zahrada", Settings.Instance.urazMessage);
        Host.Frame();
        Assert.Equal("", Settings.Instance.urazMessage);
    }
}
