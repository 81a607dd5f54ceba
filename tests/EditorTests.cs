/*
 * Exercises the character editor: restoring the saved parts, cycling them with a delay, switching
 * sex through the face part, and which choices save, quit and restart keep. Editor builds the
 * editor by reflection. Every GameObject field gets an Image, and each field name without an
 * underscore also gets an ObjectSwapScript with four girl and four boy parts. Swap calls
 * objectSwap directly, and Shown joins the sprite names, so the asserts compare plain strings.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EditorTests
{
    [Fact]
    public void RestoresCyclesFlipsSexAndSaves()
    {
        Scene.Fresh();
        Settings s = Settings.Instance;
        s.isGirl = false; s.b_xicht = 3; s.b_vlasy = 2; s.g_vlasy = 1;
        EditorMain e = Editor();
        Host.Frame();
        Assert.Equal(("Zpět bez uložení", "Uložit a ukončit"), (e.buttonExit.text, e.buttonSave.text));
        // Saved boy face 3 and hair 2 come back, and btn_b_vlasy_1 is expected to show the current
        // hair too.
        Assert.Equal("b_body3 b_xicht3 b_vlasy2 b_vlasy2", Shown(e.ch_body, e.ch_xicht, e.ch_vlasy, e.btn_b_vlasy_1));
        Swap(e.vlasy);
        // The new part appears after a delay: the hair is still b_vlasy2 at 0.3 s and becomes
        // b_vlasy3 by 0.4 s.
        Scene.Run(0.3f);
        Assert.Equal("b_vlasy2", Shown(e.ch_vlasy));
        Scene.Run(0.1f);
        Assert.Equal("b_vlasy3", Shown(e.ch_vlasy));
        // Swapping the face part switches to the girl, who starts with body and face 0 and her
        // saved hair 1. Her buttons show and the boy ones hide.
        Swap(e.xicht);
        Scene.Run(0.4f);
        Assert.True(e.isGirl && e.btn_g_vlasy_oci_2.activeSelf && !e.btn_b_vlasy_oci_2.activeSelf);
        Assert.Equal("g_body0 g_xicht0 g_vlasy1", Shown(e.ch_body, e.ch_xicht, e.ch_vlasy));
        Swap(e.oci);
        // Saving keeps the girl's parts after one eye swap (g_oci 1), keeps the untouched boy
        // values 3 and 2, and clears setNewGame.
        e.saveAndExitBtn();
        Assert.Equal("rozcestnik", Application.loadedLevelName);
        Scene.NewRun();
        s = Settings.Instance;
        Assert.True(s.isGirl && !s.setNewGame);
        Assert.Equal(new[] { 0, 1, 1, 3, 2 }, new[] { s.g_xicht, s.g_vlasy, s.g_oci, s.b_xicht, s.b_vlasy });
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void InviteOffForGoodQuitDropsRestartSaves()
    {
        Scene.Fresh();
        EditorMain e = Editor();
        Host.Frame();
        Assert.Equal("Už nezobrazovat", e.startDialog.btn_text2);
        // The start dialog's second button turns the invite off and shows the menu button.
        e.startDialog.button2_clicked();
        Assert.True(e.menuButton.gameObject.activeSelf && !e.startDialog.gameObject.activeSelf);
        Swap(e.vlasy);
        // Quitting drops the hair swap, so g_vlasy stays 0, but it keeps the invite off and leaves
        // setNewGame set.
        e.menu_pauza.quit_clicked();
        Assert.Equal("uvodni_obrazovka", Application.loadedLevelName);
        Scene.NewRun();
        var s = Settings.Instance;
        Assert.Equal((false, true, 0), (s.showEditorInvite, s.setNewGame, s.g_vlasy));
        // Restart from the same editor stores the swapped hair 1 and clears setNewGame.
        e.menu_pauza.restart_clicked();
        Assert.Equal("rozcestnik", Application.loadedLevelName);
        Scene.NewRun();
        s = Settings.Instance;
        Assert.Equal((false, 1), (s.setNewGame, s.g_vlasy));
    }

    [Fact]
    public void PressedPartsComeBackAndHideAtAnimationEnd()
    {
        Scene.Fresh();
        var swap = Editor().vlasy.GetComponent<ObjectSwapScript>();
        Transform part = swap.g_objects[0].transform;
        // With the holder at (5,3), a press moves the part right by 2 to x 7 and the button label
        // left by 2, from 1 to −1. Leaving puts both back.
        part.parent.position = new Vector3(5, 3);
        var btn = Scene.Add<EditorButtonAnim>("btn");
        btn.obj = Scene.Go("label");
        btn.obj.transform.position = new Vector3(1, 1);
        Host.Frame();
        swap.mouse_down(); btn.mouse_down();
        Assert.Equal((7f, -1f), (part.position.x, btn.obj.transform.position.x));
        swap.mouse_leave(); btn.mouse_leave();
        Assert.Equal((new Vector3(5, 3), new Vector3(1, 1)), (part.position, btn.obj.transform.position));
        // A release also puts the part back. The part is hidden only when its animation-stop
        // message arrives.
        swap.mouse_down(); swap.mouse_up();
        Assert.Equal(new Vector3(5, 3), part.position);
        part.SendMessage("animationStopEventMethod");
        Assert.False(part.gameObject.activeSelf);
    }

    static EditorMain Editor()
    {
        Scene.Camera();
        var e = Scene.Add<EditorMain>("main");
        e.menu_pauza = Scene.Menu(); e.busy = Scene.Busy(); e.startDialog = Scene.Dialog("start");
        e.menuButton = Scene.Add<Btn_pauza_script>("menuButton", null, false);
        e.buttonExit = Scene.Add<Text>("exit"); e.buttonSave = Scene.Add<Text>("save");
        e.g_body = Scene.Sprites("g_body", 4); e.b_body = Scene.Sprites("b_body", 4);
        var holder = Scene.Go("postava");
        // Fields are matched by type. Only names without an underscore, the swappable parts, get
        // swap scripts and parts.
        foreach (var f in typeof(EditorMain).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            var go = Scene.Add<Image>(f.Name).gameObject;
            f.SetValue(e, go);
            if (f.Name.Contains('_')) continue;
            var s = go.AddComponent<ObjectSwapScript>();
            // Only the xicht part switches sex.
            s.changeSex = f.Name == "xicht";
            s.g_objects = Parts("g_" + f.Name, holder);
            s.b_objects = Parts("b_" + f.Name, holder);
        }
        return e;
    }

    /// <summary>
    /// Builds four hidden parts for a name, each sprite named after its object, e.g. g_vlasy0 to
    /// g_vlasy3.
    /// </summary>
    static GameObject[] Parts(string name, GameObject holder) => Enumerable.Range(0, 4).Select(i =>
    {
        var img = Scene.Add<Image>(name + i, holder, false);
        img.sprite = new Sprite { name = name + i };
        img.gameObject.AddComponent<Animator>();
        return img.gameObject.AddComponent<EditorObjectScript>().gameObject;
    }).ToArray();

    static void Swap(GameObject part) => part.GetComponent<ObjectSwapScript>().objectSwap();

    static string Shown(params GameObject[] images) => string.Join(" ", images.Select(i => i.GetComponent<Image>().sprite.name));
}
