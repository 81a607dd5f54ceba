/*
 * Checks Settings' first-run defaults, that save writes each changed field to the prefs file, and
 * that deleteSettings brings the defaults back, reading each result through Scene.NewRun.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void FirstRunDefaultsSaveAndDeleteSettings()
    {
        Scene.Fresh();
        Settings s = Settings.Instance;
        Assert.True(s.setNewGame && s.isGirl && s.showGameInvite && s.showEditorInvite);
        Assert.Equal(new[] { 1, 100, 100 }, new[] { s.levelProgres, s.music_vol, s.sounds_vol });

        s.levelProgres = 4; s.music_vol = 30; s.sounds_vol = 20; s.isGirl = false; s.setNewGame = false;
        s.showGameInvite = false; s.showEditorInvite = false; s.highScores[5] = 7; s.g_vlasy = 2; s.b_boticky = 3;
        s.save();
        // NewRun drops the Settings held in memory, so these values can only come from the file.
        Scene.NewRun();
        s = Settings.Instance;
        Assert.False(s.setNewGame || s.isGirl || s.showGameInvite || s.showEditorInvite);
        Assert.Equal(new[] { 4, 30, 20, 7, 2, 3 }, new[] { s.levelProgres, s.music_vol, s.sounds_vol, s.highScores[5], s.g_vlasy, s.b_boticky });

        s.deleteSettings();
        Scene.NewRun();
        s = Settings.Instance;
        Assert.True(s.setNewGame && s.isGirl && s.showGameInvite && s.showEditorInvite);
        // After deletion the defaults return: progress 1, music 100, and zero for the scores and
        // the character parts.
        Assert.Equal(new[] { 1, 100, 0, 0 }, new[] { s.levelProgres, s.music_vol, s.highScores[5], s.b_boticky });
    }
}
