/*
 * Plays the poisoned-bottles minigame with frames and mouse messages driven by hand. It goes
 * through the start dialog, the shuffle, the picks, the lost lives and the game-over dialog. Make
 * wires a fresh main script to four bottles, a three-marker life board and the menus. Shuffle
 * waits for the move animations to start and then ends them itself. The tests check scoring,
 * lives, the stored high score, the replay path that skips the start dialog, and which picks are
 * refused.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DilnaMinihraTests
{
    static DilnaMinihraMain Make(out GameObject[] lives)
    {
        Scene.Camera();
        var m = Scene.Add<DilnaMinihraMain>("main");
        // Each bottle kind gets 30 sprites. The tests expect frame 0 while a bottle is covered and
        // frame 29 once it is revealed.
        m.jed = Scene.Sprites("jed", 30); m.voda = Scene.Sprites("voda", 30); m.dzus = Scene.Sprites("dzus", 30);
        m.flasky = Enumerable.Range(0, 4).Select(i =>
        {
            var f = Scene.Add<FlaskaItem>("flaska");
            f.gameObject.AddComponent<Animator>();
            f.lahev = Scene.Go("lahev", f.gameObject);
            f.lahev.AddComponent<SpriteRenderer>();
            f.dealer = m;
            return f.gameObject;
        }).ToArray();
        var board = Scene.Add<GUI_LivesBoardScript>("lives", null, false);
        // lives keeps the three markers so the asserts can read which ones are still shown.
        board.zivoty = lives = Enumerable.Range(0, 3).Select(i => Scene.Go("zivot", board.gameObject, false)).ToArray();
        m.liveBoard = board.gameObject;
        m.scoreBoard = Scene.Go("board", null, false);
        m.startDialog = Scene.Dialog("start"); m.menuPause = Scene.Menu(); m.busy = Scene.Busy();
        m.btnPause = Scene.Add<Btn_pauza_script>("pauza", null, false);
        m.txt_bodu = Scene.Text("bodu", null);
        m.winningWindow = Scene.Add<GUI_Winning_Dialog_Box_script>("win", null, false);
        m.gameOverWindow = KuchyneMinihraTests.Losing();
        return m;
    }

    static FlaskaItem[] Items(DilnaMinihraMain m) { return m.flasky.Select(f => f.GetComponent<FlaskaItem>()).ToArray(); }

    // Runs until the bottles are covered and move, then ends each move animation as the animation system
    // would, refused clicks checked on the way, until the shuffle is over.
    static void Shuffle(DilnaMinihraMain m)
    {
        var a = m.flasky.Select(f => f.GetComponent<Animator>()).ToArray();
        // Waits up to 500 frames for any animator to get a state, since a null state means that
        // bottle is not moving.
        for (int i = 0; i < 500 && a.All(x => x.state == null); i++) Host.Frame();
        Assert.All(Items(m), f => Assert.Same(f.sprites[0], f.lahev.GetComponent<SpriteRenderer>().sprite));
        while (a.Any(x => x.state != null))
        {
            // A click during the shuffle must not turn the bottle.
            m.flasky[0].SendMessage("OnMouseDown");
            Assert.False(Items(m)[0].isTurned);
            var moving = a.Where(x => x.state != null).ToList();
            // Clearing the state before sending finished ends each move as the animation would.
            // The loop repeats while any animator has picked up a new state after that.
            moving.ForEach(x => x.state = null);
            moving.ForEach(x => x.SendMessage("finished"));
        }
    }

    [Fact]
    public void GoodPicksScoreAndPoisonedOnesCostLivesUntilTheGameEnds()
    {
        Scene.Fresh();
        var m = Make(out GameObject[] lives);
        Host.Frame();
        Assert.Equal("Minihra Jedovaté láhve", m.startDialog.title);
        m.startDialog.close_clicked();
        Scene.Run(1);
        FlaskaItem[] items = Items(m);
        // Two of the four bottles are poisoned, and exactly those use the jed sprites.
        Assert.Equal(2, items.Count(f => f.isPoison));
        Assert.All(items, f => Assert.Equal(f.isPoison, f.sprites == m.jed));
        Assert.All(items, f => Assert.Same(f.sprites[29], f.lahev.GetComponent<SpriteRenderer>().sprite));
        Assert.True(lives[2].activeSelf);

        Shuffle(m);
        // Picking both good bottles is expected to show 100 points after 1.1 seconds.
        foreach (FlaskaItem f in items.Where(f => !f.isPoison)) f.SendMessage("OnMouseDown");
        Scene.Run(1.1f);
        Assert.Equal("SKÓRE: 100", m.txt_bodu.text);
        // Each poisoned pick leaves exactly one marker shown, at index z−1. That is lives[1] after
        // the first pick, lives[0] after the second and none after the third, when the game-over
        // dialog opens.
        for (int z = 2; z >= 0; z--)
        {
            Shuffle(m);
            items.First(f => f.isPoison).SendMessage("OnMouseDown");
            Scene.Run(1.2f);
            Assert.Equal(new[] { z == 1, z == 2, z == 3 }, lives.Select(l => l.activeSelf));
        }
        Assert.True(m.gameOverWindow.gameObject.activeSelf);
        Assert.Equal("Bodů: 100", m.gameOverWindow.score);
        // The score is read after Scene.NewRun, so it must have been stored, in slot 2 for this
        // minigame.
        Scene.NewRun();
        Assert.Equal(100, Settings.Instance.highScores[2]);

        m.gameOverWindow.znovu_clicked();
        Assert.Equal("dilna_minihra", Application.loadedLevelName);
        // znovu reloads the same scene. In the rebuilt scene the start dialog is skipped and the
        // score board shows at once.
        Host.NewScene();
        m = Make(out lives);
        Host.Frame();
        Assert.False(m.startDialog.gameObject.activeSelf);
        Assert.True(m.scoreBoard.activeSelf);
        m.gameOverWindow.konec_clicked();
        Assert.Equal("rozcestnik", Application.loadedLevelName);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PicksAreRefusedWhilePausedAndAfterAPoisonedOne()
    {
        Scene.Fresh();
        // With instructions off, the shuffle starts without the start dialog being closed.
        DilnaMinihraMain.ShowInstructions = false;
        var m = Make(out _);
        Host.Frame();
        Shuffle(m);
        FlaskaItem poison = Items(m).First(f => f.isPoison), good = Items(m).First(f => !f.isPoison);
        // While the pause menu is open a pick is ignored. After the menu closes, the poisoned pick
        // turns, and the good pick after it is refused.
        m.menuPause.show();
        poison.SendMessage("OnMouseDown");
        Assert.False(poison.isTurned);
        m.menuPause.close_clicked();
        poison.SendMessage("OnMouseDown");
        Assert.True(poison.isTurned);
        good.SendMessage("OnMouseDown");
        Assert.False(good.isTurned);
        Assert.Empty(Host.errors);
    }
}
