/*
 * Plays the hot/cold minigame. Cards appear on a 3×3 grid; clicking a cold card scores, while
 * clicking a hot card or missing a cold one ends the game, and a missed hot card simply goes. Make
 * builds the main script from a card prefab with one hot and one cold child, the grid anchors and
 * the menus. Losing builds the losing dialog that DilnaMinihraTests also uses. Random.InitState(1)
 * keeps the layout repeatable.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class KuchyneMinihraTests
{
    public static GUI_Minigame_Losing_Box_script Losing()
    {
        var d = Scene.Add<GUI_Minigame_Losing_Box_script>("losing", null, false);
        d.lab_score = Scene.Text("score", d.gameObject);
        d.lab_content = Scene.Text("content", d.gameObject);
        return d;
    }

    static GameObject At(float x, float y) { var g = Scene.Go("pos"); g.transform.position = new Vector3(x, y, 0); return g; }

    static KuchyneMinihraMain Make()
    {
        Scene.Camera();
        var m = Scene.Add<KuchyneMinihraMain>("main");
        var k = Scene.Add<KuchyneMinihraKarta>("karta");
        k.gameObject.AddComponent<SmoothMove>();
        k.hots = new[] { Scene.Go("hot", k.gameObject) };
        k.colds = new[] { Scene.Go("cold", k.gameObject) };
        k.rub = Scene.Go("rub", k.gameObject);
        m.prefab_karta = Host.Prefab(k.gameObject);
        m.click_efect = Host.Prefab(Scene.Go("efekt"));
        m.txt_bodu = Scene.Text("bodu", null);
        m.bgd = Scene.Go("bgd"); m.platno = Scene.Go("platno"); m.scoreboard = Scene.Go("board");
        m.menu_pauza = Scene.Menu(); m.busy = Scene.Busy(); m.dlg_losing = Losing();
        m.btn_pauza = Scene.Add<Btn_pauza_script>("pauza");
        m.start_dialog = Scene.Dialog("start");
        // The anchors are origin (1,2), one x step to (3,2) and one y step to (1,3), so cells are
        // 2 apart in x and 1 apart in y.
        m.karta_pos0 = At(1, 2); m.karta_pos_x = At(3, 2); m.karta_pos_y = At(1, 3);
        return m;
    }

    static KuchyneMinihraKarta[] Cards(KuchyneMinihraMain m) { return m.platno.GetComponentsInChildren<KuchyneMinihraKarta>(true); }

    [Fact]
    public void ColdCardScoresAHotCardEndsTheGameAndFliesToTheCamera()
    {
        Scene.Fresh();
        Random.InitState(1);
        var m = Make();
        // With spotTime 0.05, more than three cards are expected after two seconds.
        m.spotTime = 0.05f;
        Host.Frame();
        Assert.Equal("Minihra Horké / studené", m.start_dialog.title);
        m.start_dialog.close_clicked();
        Scene.Run(2);
        var cards = Cards(m);
        Assert.True(cards.Length > 3);
        Assert.Equal(cards.Length, cards.Select(c => c.transform.position.ToString()).Distinct().Count());
        // Every card sits on its own cell of (1+2i, 2+j) for i and j in −1..1, so x runs from −1
        // to 3 and y from 1 to 3.
        Assert.All(cards, c => Assert.Contains(new[] { -1, 0, 1 }.SelectMany(i => new[] { -1, 0, 1 }, (i, j) => new Vector3(1 + 2 * i, 2 + j, 0).ToString()), s => s == c.transform.position.ToString()));
        cards[0].is_hot = false;
        cards[0].SendMessage("OnMouseUp");
        // A clicked cold card is worth 50.
        Assert.Equal("50", m.txt_bodu.text);
        cards[1].is_hot = true;
        cards[1].SendMessage("OnMouseUp");
        Assert.True(m.dlg_losing.gameObject.activeSelf);
        Assert.Equal("Objekt byl horký!\nNeměl jsi na něj klikat!", m.dlg_losing.content);
        Assert.Equal("Bodů: 50", m.dlg_losing.score);
        Assert.False(m.scoreboard.activeSelf);
        // 0.75 s after the loss, the scored card is gone and the hot one has moved to x 0, y 0.55,
        // at the camera's z plus 2.7.
        Scene.Run(0.75f);
        Assert.True(cards[0] == null);
        Vector3 p = cards[1].transform.position;
        Assert.Equal(0, p.x, 3);
        Assert.Equal(0.55f, p.y, 3);
        Assert.Equal(Camera.main.transform.position.z + 2.7f, p.z, 3);
        Scene.NewRun();
        // Slot 1 holds this minigame's high score.
        Assert.Equal(50, Settings.Instance.highScores[1]);

        m.dlg_losing.znovu_clicked();
        Assert.Equal("kuchyne_minihra", Application.loadedLevelName);
        Host.NewScene();
        m = Make();
        Host.Frame();
        Assert.False(m.start_dialog.gameObject.activeSelf);
        Assert.True(m.scoreboard.activeSelf);
        m.dlg_losing.konec_clicked();
        Assert.Equal("rozcestnik", Application.loadedLevelName);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void MissedHotCardGoesClicksWhilePausedAreIgnoredMissedColdCardEndsTheGame()
    {
        Scene.Fresh();
        KuchyneMinihraMain.Show_instructions = false;
        var m = Make();
        // With spotTime 100, exactly one card is there after 0.6 s.
        m.spotTime = 100;
        Scene.Run(0.6f);
        var k = Cards(m).Single();
        k.is_hot = true;
        // A hot card left alone for about 3 seconds is removed, and no losing dialog opens.
        Scene.Run(3.1f);
        Assert.True(k == null);
        Assert.False(m.dlg_losing.gameObject.activeSelf);

        // After showTime is set to 0, a new card is there after one frame.
        m.showTime = 0;
        Host.Frame();
        k = Cards(m).Single();
        k.is_hot = false;
        m.menu_pauza.show();
        // A click and 4 seconds while paused change nothing. The missed cold card ends the game
        // only after the menu closes.
        k.SendMessage("OnMouseUp");
        Scene.Run(4);
        Assert.Equal("0", m.txt_bodu.text);
        Assert.False(m.dlg_losing.gameObject.activeSelf);
        m.menu_pauza.close_clicked();
        Scene.Run(3.1f);
        Assert.Equal("Objekt byl studený!\nMěl jsi na něj kliknout!", m.dlg_losing.content);
        Assert.Equal("Bodů: 0", m.dlg_losing.score);
        Assert.Empty(Host.errors);
    }
}
