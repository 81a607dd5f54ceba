/*
 * Tests the garden room's hazards: click, drag to a target, a second drag target, cleaning, the
 * saw and a battery. Each hazard is a script on its own object, and its solved flag is read from
 * the PlayAnimations wired to it. Room builds the room and closes its start dialog. Hazard adds a
 * script and wires it to the room timer and a new PlayAnimations. Drop and Hold fake the mouse and
 * trigger messages, and each case checks solved flags, what is shown and the score text.
 */
using UnityEngine;
using Xunit;

public class HazardTests
{
    /// <summary>
    /// Shared by the helpers and replaced by each test through Room().
    /// </summary>
    static Scene.Room r;

    [Fact]
    public void ClickOrDropOnTargetFixesOnceAndCounts()
    {
        Room();
        var click = Hazard<ClickScript>();
        click.newObject = true; click.object2 = Target("zakryto");
        var drag = Hazard<DragScript>();
        drag.dragTo = Target("kos");
        drag.dragTo.transform.position = new Vector3(4, 2);
        var drag2 = Hazard<DragTo_2>();
        drag2.cilovaPozice = Target("misto"); drag2.object_2 = Target("ulozeno"); drag2.showObject = true;
        var clean = Hazard<CleanScript>();
        clean.oilFlek = Target("flek", true);
        Host.Frame();
        // The second click changes nothing, and the score counts the click once, as 1/6.
        click.SendMessage("OnMouseDown");
        click.SendMessage("OnMouseDown");
        Assert.True(Solved(click) && !Shows(click.gameObject) && Shows(click.object2));
        Assert.Equal("1/6", r.score.text);
        drag.SendMessage("OnMouseDown");
        // Released away from its target, the object ends at the origin, unsolved.
        Input.mousePosition = new Vector3(900, 100);
        drag.SendMessage("OnMouseDrag");
        drag.SendMessage("OnMouseUp");
        Assert.Equal((Vector3.zero, false), (drag.transform.position, Solved(drag)));
        // A drop on the target puts the object at the target's (4,2), marks it solved and hides
        // it. The second drop is not counted again.
        Drop(drag, drag.dragTo);
        Drop(drag, drag.dragTo);
        Assert.Equal((new Vector3(4, 2), true, false), (drag.transform.position, Solved(drag), Shows(drag.gameObject)));
        Drop(clean, clean.oilFlek);
        Drop(clean, clean.oilFlek);
        Drop(drag2, drag2.cilovaPozice);
        Assert.True(Solved(clean) && !Shows(clean.oilFlek) && Solved(drag2) && Shows(drag2.object_2));
        Host.Frame();
        // drag2 is expected to be gone after one frame.
        Assert.True(drag2 == null);
        // 4/6 counts the click, drag, clean and drag2 hazards once each.
        Assert.Equal("4/6", r.score.text);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void SawStopsOnClickAndNothingIsFixedOnceTimeIsUp()
    {
        Room();
        var saw = Hazard<PilaOffScript>();
        saw.pila = r.pila;
        r.pila.GetComponent<Animator>().enabled = true;
        var click = Hazard<ClickScript>();
        var drag = Hazard<DragScript>();
        drag.dragTo = Target("kos");
        var drag2 = Hazard<DragTo_2>();
        drag2.cilovaPozice = Target("misto"); drag2.object_2 = Target("ulozeno");
        var clean = Hazard<CleanScript>();
        clean.oilFlek = Target("flek", true);
        Host.Frame();
        saw.SendMessage("OnMouseDown");
        // Clicking the saw solves it and switches its animator off.
        Assert.True(Solved(saw) && !r.pila.GetComponent<Animator>().enabled);
        // held on their targets while time runs out, dropped after
        Hold(drag, drag.dragTo); Hold(drag2, drag2.cilovaPozice); Hold(clean, clean.oilFlek);
        // After the timer is ended through its button, a click and drops held across the end solve
        // nothing. The saw is solved, yet the score still reads 0/6.
        r.timer.button_clicked();
        click.SendMessage("OnMouseDown");
        foreach (Component h in new Component[] { drag, drag2, clean }) h.SendMessage("OnMouseUp");
        Drop(drag, drag.dragTo);
        Assert.False(Solved(click) || Solved(drag) || Solved(drag2) || Solved(clean));
        Assert.Equal("0/6", r.score.text);
    }

    [Fact]
    public void BatteryAndVideoHazardsPlayWithTheTimerPaused()
    {
        Room();
        var click = Hazard<ClickScript>();
        // A click hazard with playVideo plays its named video, pausing the timer and hiding the
        // score board until about a second later.
        click.playVideo = true; click.videos = new[] { "kocka" };
        var bat = Hazard<baterieSkript>();
        bat.gameObject.AddComponent<Animator>().enabled = false;
        bat.mainCamera = r.video; bat.player = r.player; bat.videa_names = new[] { "baterie" };
        var video = r.video.GetComponent<GUITexture>();
        var hugo = r.player.GetComponent<Animator>();
        Host.Frame();
        click.SendMessage("OnMouseDown");
        Assert.True(Solved(click) && !r.timer.isRunning() && !r.video.uraz && !r.scoreBoard.activeSelf);
        Assert.Equal("kocka", video.texture.name);
        Scene.Run(1.1f);
        Assert.True(r.timer.isRunning() && r.scoreBoard.activeSelf);
        // With Hugo walking (smer 2), the battery stops him at smer 0 while the video keeps 2. It
        // also enables the battery's animator and counts as the second fix.
        hugo.SetInteger("smer", 2);
        bat.SendMessage("OnMouseDown");
        Assert.True(Solved(bat) && !r.timer.isRunning() && !r.video.uraz && bat.GetComponent<Animator>().enabled);
        Assert.Equal((2, 0, "baterie", "2/6"), (r.video.smer, hugo.GetInteger("smer"), video.texture.name, r.score.text));
        Assert.Empty(Host.errors);
    }

    static void Room()
    {
        Scene.Fresh();
        r = Scene.MakeRoom<ZahradaMain>();
        Host.Frame();
        r.startDialog.close_clicked();
    }

    static T Hazard<T>() where T : MonoBehaviour
    {
        // Each hazard sits on a shown target named after its type, so Shows tells whether the
        // hazard is still visible.
        var h = Target(typeof(T).Name, true).AddComponent<T>();
        Scene.Wire(h, "timer", r.timer);
        Scene.Wire(h, "animaceUrazu", Scene.Add<PlayAnimations>("uraz"));
        return h;
    }

    static GameObject Target(string name, bool shown = false)
    {
        var go = Scene.Go(name);
        go.AddComponent<SpriteRenderer>().enabled = shown;
        return go;
    }

    static bool Shows(GameObject g) => g.GetComponent<SpriteRenderer>().enabled;

    /// <summary>
    /// Reads the public animaceUrazu field by reflection, so every hazard type used here needs that
    /// field.
    /// </summary>
    static bool Solved(MonoBehaviour h) => ((PlayAnimations)h.GetType().GetField("animaceUrazu").GetValue(h)).isSolved;

    static void Drop(Component h, GameObject target)
    {
        Hold(h, target);
        h.SendMessage("OnMouseUp");
    }

    static void Hold(Component h, GameObject target)
    {
        h.SendMessage("OnMouseDown");
        // A new collider named after the target is sent as the trigger contact.
        h.SendMessage("OnTriggerEnter2D", Scene.Add<Collider2D>(target.name));
    }
}
