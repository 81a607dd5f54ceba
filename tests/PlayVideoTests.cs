/*
 * Checks that a clip list plays in turn on the camera's GUITexture at about one second per clip,
 * with started and ended each firing once per list, and that a click skips only after the first
 * clip.
 */
using UnityEngine;
using Xunit;

public class PlayVideoTests
{
    [Fact]
    public void PlaysClipsInTurnClickSkipsOnlyAfterFirst()
    {
        Scene.Fresh();
        var v = Scene.Camera().GetComponent<PlayVideo>();
        var screen = v.GetComponent<GUITexture>();
        int started = 0, ended = 0;
        v.started = () => started++;
        v.ended = () => ended++;
        v.StartAnimation(new[] { "a", "b" });
        Assert.Equal((1, "a"), (started, screen.texture.name));
        Scene.Run(0.9f);
        Assert.Equal("a", screen.texture.name);
        Scene.Run(0.2f);
        Assert.Equal("b", screen.texture.name);
        Scene.Run(1f);
        Assert.True(screen.texture == null && ended == 1);
        v.StartAnimation(new[] { "a", "b", "c" });
        // A click while the first clip shows is ignored.
        Input.buttonsDown.Add(0);
        Host.Frame();
        Assert.Equal("a", screen.texture.name);
        Scene.Run(1.1f);
        Assert.Equal("b", screen.texture.name);
        // A click on the second clip ends the whole list at once, so c never shows.
        Input.buttonsDown.Add(0);
        Host.Frame();
        Assert.True(screen.texture == null && started == 2 && ended == 2);
        // A further second of play must not fire ended a second time.
        Scene.Run(1f);
        Assert.Equal(2, ended);
        Assert.Empty(Host.errors);
    }
}
