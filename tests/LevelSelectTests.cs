/*
 * Checks the level-select screen. It covers which level and minigame buttons levelProgres unlocks,
 * the music volume, the high-score texts, and that each *_start method loads its scene unless the
 * pause menu is open. Start wires a main script and the select script with six level buttons, six
 * minigame buttons, six score texts and the character panel, then runs one frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests
{
    [Fact]
    public void LevelSelectUnlocksByProgressAndButtonsLoadTheirScenes()
    {
        Scene.Fresh();
        Settings.Instance.levelProgres = 3;
        Settings.Instance.music_vol = 40;
        Settings.Instance.highScores[1] = 70;
        var (main, r) = Start();
        // music_vol 40 is expected as a volume of 0.4.
        Assert.Equal(0.4f, Camera.main.GetComponent<AudioSource>().volume, 3);
        // Progress 3 unlocks levels 1–3 and one minigame fewer, two.
        Assert.Equal(new[] { true, true, true, false, false, false }, r.levelButtons.Select(b => b.interactable));
        Assert.Equal(new[] { true, true, false, false, false, false }, r.minigameButtons.Select(b => b.interactable));
        // Texts of unlocked minigames show their score, a 0 included, while the third minigame is
        // locked and its text is empty.
        Assert.Equal(new[] { "0", "70", "" }, r.highScores.Take(3).Select(t => t.text));
        Assert.True(main.character.gameObject.activeSelf);
        Assert.Equal(new Vector3(0.3f, 0.3f, 0.3f), main.character.transform.localScale);

        r.menu_pauza.show();
        // With the pause menu open, starting a level loads nothing.
        r.zahradka_start();
        Host.Frame();
        Assert.Null(Application.loadedLevelName);
        r.menu_pauza.close_clicked();
        // Pairs of method prefix and expected scene, e.g. zahradka_start loads zahrada and
        // pokoj_start loads detsky_pokoj.
        foreach (string[] p in ("zahradka zahrada kuchyne kuchyne dilna dilna chodba chodba pokoj detsky_pokoj ulice ulice hotcold kuchyne_minihra " +
            "pexeso minihra_pexeso skorapky dilna_minihra snake snake ostreTupe minihra_ostre-tupe pong minihra_pong").Split(' ').Chunk(2))
        {
            // The method is called by reflection, so each prefix must match a public *_start
            // method.
            typeof(GUI_Rozcestnik_Script).GetMethod(p[0] + "_start").Invoke(r, null);
            Host.Frame();
            Assert.Equal(p[1], Application.loadedLevelName);
        }
        r.menu_pauza.quit_clicked();
        Host.Frame();
        Assert.Equal("uvodni_obrazovka", Application.loadedLevelName);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(6)]
    public void FirstAndLastProgressUnlockTheirLevelsAndMinigames(int progress)
    {
        Scene.Fresh();
        Settings.Instance.levelProgres = progress;
        var (_, r) = Start();
        // Progress p unlocks levels 1..p and minigames 1..p−1: no minigame for 1, five for 6.
        Assert.Equal(progress, r.levelButtons.Count(b => b.interactable));
        Assert.Equal(progress - 1, r.minigameButtons.Count(b => b.interactable));
        Assert.True(r.levelButtons[progress - 1].interactable);
        Assert.False(r.minigameButtons[progress - 1].interactable);
    }

    static (RozcestnikMain, GUI_Rozcestnik_Script) Start()
    {
        Scene.Camera();
        var main = Scene.Add<RozcestnikMain>("main");
        var r = main.rozcestnik = Scene.Add<GUI_Rozcestnik_Script>("rozcestnik");
        r.menu_pauza = main.menu_pauza = Scene.Menu();
        main.busy = Scene.Busy();
        r.highScores = Enumerable.Range(0, 6).Select(i => Scene.Text("hs" + i, r.gameObject)).ToArray();
        r.levelButtons = Enumerable.Range(0, 6).Select(i => Scene.Add<Button>("level" + i, r.gameObject)).ToArray();
        r.minigameButtons = Enumerable.Range(0, 6).Select(i => Scene.Add<Button>("minigame" + i, r.gameObject)).ToArray();
        main.buttonExit = Scene.Text("exit", r.gameObject); main.buttonReturn = Scene.Text("return", r.gameObject);
        main.buttonToHide = Scene.Go("toHide");
        main.character = Scene.Character(Scene.Dialog("dialog"), main.busy, null);
        Host.Frame();
        return (main, r);
    }
}
