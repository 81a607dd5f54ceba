/*
 * Plays the snake minigame through keys and taps. Make builds the game's scene from prefabs and
 * dialogs, Parts finds the snake segments in Host's object list, Head picks the segment with the
 * head sprite, and Step holds one input until the head moves or the game ends. EatRat seeds Random
 * so the first rat is in reach and eats it. Each test then goes on from there to a crash: one into
 * the fence, the other into the snake itself.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SnakeTests
{
    static SnakeMain Make()
    {
        Scene.Camera();
        var s = Scene.Add<SnakeMain>("main");
        s.snake_prefab = Scene.Add<SnakePart>("had");
        s.snake_prefab.gameObject.AddComponent<SpriteRenderer>();
        s.snake_prefab.sprites = Scene.Sprites("had", 8);
        Host.Prefab(s.snake_prefab.gameObject);
        s.rat_prefab = Scene.Add<RatPart>("krysa");
        Host.Prefab(s.rat_prefab.gameObject);
        s.sipky_L = Scene.Go("L"); s.sipky_R = Scene.Go("R");
        s.txtScore = Scene.Text("score", null);
        s.startDialog = Scene.Dialog("start"); s.menuPause = Scene.Menu(); s.busy = Scene.Busy();
        s.btnPause = Scene.Add<Btn_pauza_script>("pauza");
        s.scoreBoard = Scene.Go("board");
        var w = s.gameOverWindow = Scene.Add<GUI_Winning_Dialog_Box_script>("over", null, false);
        w.lab_title = Scene.Text("t", w.gameObject); w.lab_content = Scene.Text("c", w.gameObject);
        w.lab_score = Scene.Text("s", w.gameObject); w.lab_btn_text = Scene.Text("b", w.gameObject);
        w.lab_btn_text2 = Scene.Text("b2", w.gameObject);
        return s;
    }

    static SnakePart[] Parts()
    {
        var scene = (List<GameObject>)typeof(Host).GetField("scene", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        return scene.Select(g => g.GetComponent<SnakePart>()).Where(p => p != null).ToArray();
    }

    /// <summary>
    /// Single throws unless exactly one part has setSprite 1, so a lost or doubled head fails the
    /// test here.
    /// </summary>
    static Vector3 Head() { return Parts().Single(p => p.setSprite == 1).transform.position; }

    // Holds the key until the snake's next step or its crash.
    static void Step(SnakeMain s, string key)
    {
        // Clearing first leaves only the one key held, with no key left over from the last Step.
        Input.keys.Clear();
        Input.keys.Add(key);
        Vector3 h = Head();
        // Stops when the head has moved, when the game-over text is set, or after 100 frames, so a
        // snake that never moves ends the loop instead of hanging it.
        for (int i = 0; i < 100 && Head().Equals(h) && s.gameOverWindow.content == ""; i++) Host.Frame();
    }

    // Seed 78 puts the first rat at cell (0, 2), the next one out of the way.
    static SnakeMain EatRat()
    {
        Random.InitState(78);
        var s = Make();
        Host.Frame();
        s.startDialog.close_clicked();
        Host.Frame();
        // The rat sits at x 0 and y 2 × 0.62 = 1.24, where 0.62 is one cell.
        Vector3 rat = GameObject.Find("krysa").transform.position;
        Assert.Equal(0, rat.x);
        Assert.Equal(2 * 0.62f, rat.y, 4);
        Step(s, "down");
        // One step puts the head at y 0.62; the next step, upward, reaches the rat.
        Assert.Equal(0.62f, Head().y, 4);
        Step(s, "up");
        // Eating the rat adds 50 points and one segment, giving four.
        Assert.Equal("SKÓRE: 50", s.txtScore.text);
        Assert.Equal(4, Parts().Length);
        return s;
    }

    [Fact]
    public void SnakeEatsARatAndCrashesIntoTheFence()
    {
        Scene.Fresh();
        Settings.Instance.music_vol = 40;
        SnakeMain s = EatRat();
        Assert.Equal(0.4f, Camera.main.GetComponent<AudioSource>().volume, 3);
        // After eating, the four segments stand in one column, one cell apart, from 1.24 down to
        // -0.62.
        Assert.Equal(new[] { 1.24f, 0.62f, 0, -0.62f }, Parts().Select(p => p.transform.position.y).OrderDescending());
        Step(s, "right");
        Assert.Equal(0.62f, Head().x, 4);
        while (s.gameOverWindow.content == "") Step(s, "right");
        Assert.Equal("Had narazil do plotu!", s.gameOverWindow.content);
        // The crash leaves the head at x 9 cells, which is 5.58.
        Assert.Equal(9 * 0.62f, Head().x, 4);
        // The game-over window appears between 0.3 and 0.45 s after the crash.
        Scene.Run(0.3f);
        Assert.False(s.gameOverWindow.gameObject.activeSelf);
        Scene.Run(0.15f);
        Assert.True(s.gameOverWindow.gameObject.activeSelf);
        Assert.Equal("Bodů: 50", s.gameOverWindow.score);
        Scene.NewRun();
        // The score is saved as the first high score and read back from the prefs file.
        Assert.Equal(50, Settings.Instance.highScores[0]);

        s.gameOverWindow.button2_clicked();
        Assert.Equal("snake", Application.loadedLevelName);
        Host.NewScene();
        s = Make();
        Host.Frame();
        // On the replay the instructions are skipped and the score board shows at once.
        Assert.False(s.startDialog.gameObject.activeSelf);
        Assert.True(s.scoreBoard.activeSelf);
        s.gameOverWindow.close_clicked();
        Assert.Equal("rozcestnik", Application.loadedLevelName);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TapTurnsTheSnakeAndALongerSnakeBitesItself()
    {
        Scene.Fresh();
        SnakeMain s = EatRat();
        // Two taps within one step: right, then low on the left; the second turns against the
        // last step (up), so the snake goes left and does not reverse.
        Input.mousePosition = new Vector3(1000, 384);
        Input.buttonsDown.Add(0);
        Host.Frame();
        Input.mousePosition = new Vector3(10, 10);
        Input.buttonsDown.Add(0);
        // An empty key lets the taps alone steer this step.
        Step(s, "");
        Assert.Equal("", s.gameOverWindow.content);
        Assert.Equal(-0.62f, Head().x, 4);
        Step(s, "down");
        Step(s, "right");
        // Down then right turns the four-segment snake into its own body.
        Assert.Equal("Had kousnul sám sebe!", s.gameOverWindow.content);
        Scene.Run(0.5f);
        Assert.True(s.gameOverWindow.gameObject.activeSelf);
        Assert.Empty(Host.errors);
    }
}
