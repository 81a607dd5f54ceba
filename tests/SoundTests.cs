/*
 * Checks SoundManagerScript's three ways to play: native sounds by name or by index, list clips by
 * index with a scale, and a clip passed in. Each plays as a one-shot on the child's source at the
 * sounds volume read at play time, and the camera's music source gets none of them.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void SoundsPlayOnTheSoundsSourceAtTheSoundsVolume()
    {
        Scene.Fresh();
        Settings.Instance.sounds_vol = 50;
        SoundManagerScript s = Scene.Camera();
        Host.Frame();
        AudioSource src = s.nativeSounds.GetComponent<AudioSource>();
        s.playNativeSound("menuPauseOn");
        Assert.Equal("menuPauseOn", src.lastOneShot.name);
        Assert.Equal(new[] { 0.5f, 1 }, new[] { src.volume, src.lastOneShotScale });
        // An unknown name and the out-of-range indexes 2 and -1 play nothing and raise no error,
        // so the last clip stays list1.
        s.playNativeSound("none");
        s.playSoundFromList(1, 0.7f);
        Assert.Equal("list1", src.lastOneShot.name);
        Assert.Equal(0.7f, src.lastOneShotScale);
        s.playSoundFromList(2, 1);
        s.playSoundFromList(-1, 1);
        Assert.Equal("list1", src.lastOneShot.name);
        // The volume follows Settings at the moment of playing, so 20 gives 0.2.
        Settings.Instance.sounds_vol = 20;
        s.playNativeSound(0, 0.3f);
        Assert.Equal("click", src.lastOneShot.name);
        Assert.Equal(new[] { 0.2f, 0.3f }, new[] { src.volume, src.lastOneShotScale });
        var clip = new AudioClip { name = "given" };
        s.playCustomSound(clip, 0.9f);
        Assert.Same(clip, src.lastOneShot);
        Assert.Null(s.GetComponent<AudioSource>().lastOneShot);
        Assert.Empty(Host.errors);
    }
}
