/*
 * Drives the room scenes through their shared flow: instructions, the character panel, starting
 * the timer, reaching the konec trigger, and the finish dialogs that save progress and lead to the
 * next room or the minigame. The garden tests add a PlayAnimations hazard to check the video that
 * ends in the uraz dialog and the one after which play resumes. The workshop test checks the saw's
 * sound. Start builds every room through Scene.MakeRoom, so all tests get the same wiring; the
 * saved settings and ZahradaMain.Show_instructions carry from one Start to the next.
 */
using UnityEngine;
using Xunit;

public class RoomTests
{
    [Theory]
    [InlineData(typeof(ZahradaMain), 2, "snake", "kuchyne")]
    [InlineData(typeof(kuchyneMainScript), 3, "kuchyne_minihra", "dilna")]
    [InlineData(typeof(DilnaMain), 4, "dilna_minihra", "chodba")]
    [InlineData(typeof(ChodbaMain), 5, "minihra_pexeso", "detsky_pokoj")]
    [InlineData(typeof(DetskyPokojMain), 6, "minihra_ostre-tupe", "ulice")]
    public void ReachingTheEndFirstTimeSavesProgressAndOffersTheMinigame(System.Type room, int progress, string minigame, string next)
    {
        Scene.Fresh();
        // One below the room's number, so reaching the end here is the first finish and raises
        // levelProgres to progress.
        Settings.Instance.levelProgres = progress - 1;
        // a retry skips the instructions once; the next entry, here after the editor, shows them
        Start(room).main.SendMessage("hrat_znovu");
        Scene.Room r = Start(room);
        Assert.False(r.startDialog.gameObject.activeSelf);
        // The character panel's dialog leads to the editor.
        r.character.onCharacterClick();
        r.characterDialog.close_clicked();
        Assert.Equal("editor", Application.loadedLevelName);
        r = Start(room);
        Assert.True(r.startDialog.gameObject.activeSelf);
        Assert.Equal("Instrukce", r.startDialog.title);
        r.startDialog.close_clicked();
        // Closing the instructions sets the score to zero of six and brings up the timer, the
        // pause button and the character.
        Assert.Equal("0/6", r.score.text);
        Assert.True(r.timer.gameObject.activeSelf && r.menuButton.gameObject.activeSelf && r.character.gameObject.activeSelf);

        // Starting the timer swaps it for the player.
        r.timer.button_clicked();
        Assert.True(r.player.activeSelf);
        Assert.False(r.timer.gameObject.activeSelf);
        // Sets a walking direction, so the check below shows that the finish resets smer to 0.
        r.player.GetComponent<Animator>().SetInteger("smer", 2);
        // The trigger takes a Collider2D argument; one added to the player stands for Hugo walking
        // into konec.
        r.konec.SendMessage("OnTriggerEnter2D", r.player.AddComponent<Collider2D>());
        Assert.Equal(0, r.player.GetComponent<Animator>().GetInteger("smer"));
        Assert.True(r.finishDialog.gameObject.activeSelf);
        Assert.Equal("Úspěch!", r.finishDialog.title);
        Assert.False(r.menuButton.gameObject.activeSelf);

        // Only the first finish of a room goes through firstFinishDialog, and the NewRun check
        // shows its progress was written to the prefs file.
        r.finishDialog.button2_clicked();
        Assert.True(r.firstFinishDialog.gameObject.activeSelf);
        Scene.NewRun();
        Assert.Equal(progress, Settings.Instance.levelProgres);
        // Both buttons of the same dialog are pressed in turn; each click loads its own scene, and
        // the second one overwrites loadedLevelName.
        r.firstFinishDialog.button2_clicked();
        Assert.Equal(next, Application.loadedLevelName);
        r.firstFinishDialog.close_clicked();
        Assert.Equal(minigame, Application.loadedLevelName);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(typeof(ZahradaMain), "rozcestnik")]
    [InlineData(typeof(ZahradaMain), "kuchyne")]
    public void LaterFinishesGoStraightToTheChosenScene(System.Type room, string scene)
    {
        Scene.Fresh();
        // Progress 6 means the room was finished before, so the finish dialog leads straight on
        // without the first-finish dialog.
        Settings.Instance.levelProgres = 6;
        Scene.Room r = Start(room);
        r.startDialog.close_clicked();
        r.konec.SendMessage("OnTriggerEnter2D", r.konec.gameObject.AddComponent<Collider2D>());
        // Closing goes to rozcestnik and the second button goes to kuchyne.
        if (scene == "rozcestnik") r.finishDialog.close_clicked(); else r.finishDialog.button2_clicked();
        Assert.False(r.firstFinishDialog.gameObject.activeSelf);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void GardenInjuryVideoEndsInTheUrazDialogAndRetrySkipsInstructions()
    {
        Scene.Fresh();
        Settings.Instance.music_vol = 40;
        Scene.Room r = Start(typeof(ZahradaMain));
        Assert.Equal(0.4f, r.camera.GetComponent<AudioSource>().volume, 3);
        r.startDialog.close_clicked();
        r.timer.button_clicked();
        var hazard = Scene.Add<PlayAnimations>("bazen");
        // The hazard plays its clip on the room's PlayVideo and is given the room's player.
        hazard.mainCamera = r.video; hazard.player = r.player; hazard.videa_names = new[] { "uraz_bazen" };
        hazard.urazMessage = "Hugo spadl do bazénu."; hazard.urazMessage_red = "Bazén zakryj.";
        Host.Frame();
        r.player.GetComponent<Animator>().SetInteger("smer", 2);
        hazard.SendMessage("OnTriggerEnter2D", r.player.AddComponent<Collider2D>());
        Assert.False(r.menuButton.gameObject.activeSelf);
        // 1.1 seconds covers the single clip, which lasts about a second as in PlayVideoTests.
        Scene.Run(1.1f);
        Assert.True(r.restartDialog.gameObject.activeSelf);
        Assert.Equal("Úraz", r.restartDialog.title);
        Assert.Equal("Hugo spadl do bazénu.", r.restartDialog.content_b);
        Assert.Equal("Bazén zakryj.", r.restartDialog.content_r);

        // Closing the uraz dialog retries the garden.
        r.restartDialog.close_clicked();
        Assert.Equal("zahrada", Application.loadedLevelName);
        Scene.Room again = Start(typeof(ZahradaMain));
        // The retry skips the instructions and starts the score from zero again.
        Assert.False(again.startDialog.gameObject.activeSelf);
        Assert.Equal("0/6", again.score.text);
        // The second button leaves for rozcestnik and turns the garden's instructions back on for
        // the next visit.
        again.restartDialog.button2_clicked();
        Assert.Equal("rozcestnik", Application.loadedLevelName);
        Assert.True(ZahradaMain.Show_instructions);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void GardenNonInjuryVideoResumesPlayInTheSavedDirection()
    {
        Scene.Fresh();
        Scene.Room r = Start(typeof(ZahradaMain));
        r.startDialog.close_clicked();
        r.timer.button_clicked();
        r.player.GetComponent<Animator>().SetInteger("smer", 3);
        var hazard = Scene.Add<PlayAnimations>("kocka");
        hazard.mainCamera = r.video; hazard.player = r.player; hazard.videa_names = new[] { "kocka" };
        // Without the uraz box the video just ends and play resumes.
        hazard.urazBox = false;
        Host.Frame();
        hazard.SendMessage("OnTriggerEnter2D", r.player.AddComponent<Collider2D>());
        // While the video plays the player stands with smer 0; afterwards the saved direction 3
        // comes back.
        Assert.Equal(0, r.player.GetComponent<Animator>().GetInteger("smer"));
        Scene.Run(1.1f);
        Assert.False(r.restartDialog.gameObject.activeSelf);
        Assert.Equal(3, r.player.GetComponent<Animator>().GetInteger("smer"));
        Assert.True(r.menuButton.gameObject.activeSelf && r.scoreBoard.activeSelf);
    }

    [Fact]
    public void WorkshopStartsTheSawAtTheSoundsVolumeAndMutesItWhileAVideoPlays()
    {
        Scene.Fresh();
        Settings.Instance.sounds_vol = 60;
        Scene.Room r = Start(typeof(DilnaMain));
        r.startDialog.close_clicked();
        // The saw stays off until the instructions close; it then runs at the sounds volume, so 60
        // gives 0.6.
        Assert.True(r.pila.GetComponent<Animator>().enabled && r.pila.GetComponent<AudioSource>().enabled);
        Assert.Equal(0.6f, r.pila.GetComponent<AudioSource>().volume, 3);
        // The video is played straight on the room's PlayVideo. The saw is muted while it runs and
        // unmuted once the clip has ended.
        r.video.uraz = false;
        r.video.StartAnimation(new[] { "video" });
        Assert.True(r.pila.GetComponent<AudioSource>().mute);
        Scene.Run(1.1f);
        Assert.False(r.pila.GetComponent<AudioSource>().mute);
    }

    static Scene.Room Start(System.Type room)
    {
        Host.NewScene();
        // MakeRoom is generic, and the room is known here only as a Type, so reflection closes the
        // method over that class; the frame after gives the room's scripts one frame before any
        // check.
        var r = (Scene.Room)typeof(Scene).GetMethod("MakeRoom").MakeGenericMethod(room).Invoke(null, null);
        Host.Frame();
        return r;
    }
}
