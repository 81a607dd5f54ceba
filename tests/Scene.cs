/*
 * Builds the objects a scene would hold and wires them as the inspector would, for all the test
 * classes. Fresh resets the shared state: a new scene, an empty prefs file unique to the process,
 * a new Settings, and every static Show flag set to true. NewRun resets only Settings, so saved
 * values must come back from the file. The small builders create the objects, with the dialogs,
 * menus and busy screen starting inactive, and MakeRoom joins them into a Room whose fields are
 * copied by name into the room script.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the objects that a scene would hold, wired as the inspector would, and runs the
/// stand-in's frame loop. The tests share the scene, Settings.Instance and PlayerPrefs.
/// </summary>
static class Scene
{
    /// <summary>A fresh scene, no saved prefs, Settings read anew and every scene's instructions on.</summary>
    public static void Fresh()
    {
        Host.NewScene();
        // A file name per process keeps separate runs from sharing prefs, and File.Delete ignores
        // a missing file, so the first test starts with no saved settings.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "tests" + Environment.ProcessId + ".prefs");
        File.Delete(PlayerPrefs.path);
        // NewRun comes after the delete, so Settings is built from the now-empty prefs and gives
        // the first-run defaults that SettingsTests checks.
        NewRun();
        // Every static field, public or private, whose name starts with Show in any type of the
        // game's assembly (for example ZahradaMain.Show_instructions) is set to true, so no test
        // inherits a skipped instruction screen from the test before it.
        foreach (FieldInfo f in typeof(Settings).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
            .Where(f => f.Name.StartsWith("Show")))
            f.SetValue(null, true);
    }

    /// <summary>As a new start of the game: prefs and Settings are read again from the file.</summary>
    public static void NewRun()
    {
        // The path is assigned to itself for the setter's effect, which reads the prefs from the
        // file again.
        PlayerPrefs.path = PlayerPrefs.path;
        // Clearing the private instance field makes the next Settings.Instance build a new
        // Settings from those prefs.
        typeof(Settings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public static void Run(float seconds)
    {
        // Steps in 0.02 s frames while the summed time stays below seconds. Run(1.1f) gives about
        // 55 frames, though float rounding can shift that by one, and Run(0) gives none.
        for (float t = 0; t < seconds; t += 0.02f) Host.Frame(0.02f);
    }

    public static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // The object is parented only when a parent is given; with null it stays at the root.
        if (parent != null) go.transform.parent = parent.transform;
        // Active is set after parenting; passing false creates the object hidden.
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    public static Text Text(string name, GameObject parent) { return Add<Text>(name, parent); }

    /// <summary>The main camera: music AudioSource, SoundManagerScript with two listed clips, PlayVideo, and the sounds' object.</summary>
    public static SoundManagerScript Camera()
    {
        var cam = Go("Main Camera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        var sounds = cam.AddComponent<SoundManagerScript>();
        // Two list clips, so indexes 0 and 1 are valid and SoundTests can try 2 and -1 outside the
        // list.
        sounds.audioClipList = new[] { new AudioClip { name = "list0" }, new AudioClip { name = "list1" } };
        // The sounds play from a child with its own AudioSource, kept apart from the camera's
        // music source added above.
        sounds.nativeSounds = Add<NativeSoundsScript>("NativeSounds", cam);
        sounds.nativeSounds.gameObject.AddComponent<AudioSource>();
        // Six named clips; SoundTests finds click at index 0 and menuPauseOn by name.
        sounds.nativeSounds.audioClipList = new[] { "click", "mouseDown", "mouseOn", "dragTo", "menuPauseOn", "menuPauseOff" }
            .Select(n => new AudioClip { name = n }).ToArray();
        cam.AddComponent<PlayVideo>();
        return sounds;
    }

    public static GUI_Default_Dialog_Box_Script Dialog(string name)
    {
        // Dialogs start inactive, and every label is a child Text so the script has somewhere to
        // write.
        var d = Add<GUI_Default_Dialog_Box_Script>(name, null, false);
        d.lab_title = Text("title", d.gameObject);
        d.lab_content = Text("content", d.gameObject);
        d.lab_content_red = Text("content_red", d.gameObject);
        d.lab_btn_text = Text("btn", d.gameObject);
        d.lab_btn_text2 = Text("btn2", d.gameObject);
        return d;
    }

    public static GUI_Menu_Pauza_script Menu()
    {
        // The pause menu starts inactive, with its two sliders as children.
        var m = Add<GUI_Menu_Pauza_script>("menu_pauza", null, false);
        m.music_slider = Add<Slider>("music", m.gameObject);
        m.sound_slider = Add<Slider>("sounds", m.gameObject);
        return m;
    }

    public static GUI_Busy_script Busy() { return Add<GUI_Busy_script>("busy", null, false); }

    public static Sprite[] Sprites(string name, int count)
    {
        // Names run from name0 to name(count-1); for example Sprites("had", 3) gives had0, had1
        // and had2, which lets tests tell frames apart.
        return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
    }

    /// <summary>Sets a public field of a scene script by name, as the inspector would; a missing field is skipped.</summary>
    public static void Wire(object script, string field, object value)
    {
        // GetField sees only public instance fields, and the null-conditional turns a name the
        // script lacks into a no-op, which lets MakeRoom offer every Room field to every room
        // script.
        script.GetType().GetField(field)?.SetValue(script, value);
    }

    /// <summary>The room's character panel: the body Image and six parts, four sprites each.</summary>
    public static GUI_character Character(GUI_Default_Dialog_Box_Script dialog, GUI_Busy_script busy, GUI_Timer_Script timer)
    {
        var c = Add<GUI_character>("character", null, false);
        c.gameObject.AddComponent<Image>();
        c.g_body = Sprites("g_body", 4);
        c.b_body = Sprites("b_body", 4);
        // Each part is a child with an Image and four g_ and four b_ sprites; Wire then sets the
        // character field of the same name, if there is one, to that child.
        foreach (string part in new[] { "xicht", "vlasy", "oci", "triko", "kalhoty", "boticky" })
        {
            var p = Add<characterObjectScript>(part, c.gameObject);
            p.gameObject.AddComponent<Image>();
            p.g_sprites = Sprites("g_" + part, 4);
            p.b_sprites = Sprites("b_" + part, 4);
            Wire(c, part, p.gameObject);
        }
        c.dialog = dialog; c.busy = busy; c.timer = timer;
        return c;
    }

    /// <summary>A room scene (ZahradaMain, kuchyneMainScript, DilnaMain, ChodbaMain, DetskyPokojMain).</summary>
    public class Room
    {
        /// <summary>
        /// The room script itself, which MakeRoom leaves out of the copy.
        /// </summary>
        public MonoBehaviour main;
        public SoundManagerScript camera;
        public GUI_Default_Dialog_Box_Script startDialog, restartDialog, finishDialog, firstFinishDialog, characterDialog;
        public GUI_Menu_Pauza_script menu;
        public Btn_pauza_script menuButton;
        public GUI_Timer_Script timer;
        public GUI_character character;
        public GUI_Busy_script busy;
        /// <summary>
        /// pila is built with its Animator and AudioSource disabled, so a test can see the room
        /// script switch them on.
        /// </summary>
        public GameObject scoreBoard, player, pila;
        public Text score;
        public stopScript konec;
        public PlayVideo video;
    }

    public static Room MakeRoom<T>() where T : MonoBehaviour
    {
        // The camera, pause menu and busy screen come first because later objects point at them.
        var r = new Room { camera = Camera(), menu = Menu(), busy = Busy() };
        r.video = r.camera.GetComponent<PlayVideo>();
        // GUI sits under Canvas, and the score text is a child of GUI_count, so scoreBoard shows
        // or hides as one object.
        var gui = Go("GUI", Go("Canvas"));
        gui.AddComponent<Image>();
        r.scoreBoard = Go("GUI_count", gui);
        r.score = Text("variable_text", r.scoreBoard);
        // The pause button starts hidden and is given the menu and the busy screen.
        r.menuButton = Add<Btn_pauza_script>("menuButton", null, false);
        r.menuButton.menu = r.menu; r.menuButton.busy = r.busy;
        r.startDialog = Dialog("startDialog"); r.restartDialog = Dialog("restartDialog");
        r.finishDialog = Dialog("finishDialog"); r.firstFinishDialog = Dialog("firstFinishDialog");
        r.characterDialog = Dialog("characterDialog");
        r.timer = Add<GUI_Timer_Script>("timer", null, false);
        r.timer.FillObject = Go("fill", r.timer.gameObject);
        r.timer.FillObject.AddComponent<Image>();
        r.character = Character(r.characterDialog, r.busy, r.timer);
        // The player starts inactive; its Animator holds the smer value that the tests read.
        r.player = Go("Hugo", null, false);
        r.player.AddComponent<Animator>();
        // konec is active and points at the player; RoomTests sends it OnTriggerEnter2D to reach
        // the end.
        r.konec = Add<stopScript>("konec");
        r.konec.player = r.player;
        r.pila = Go("pila");
        r.pila.AddComponent<Animator>().enabled = false;
        r.pila.AddComponent<AudioSource>().enabled = false;
        r.main = Add<T>("main");
        // Every Room field except main is offered to the room script under its own name, and Wire
        // skips any the script does not have.
        foreach (FieldInfo f in typeof(Room).GetFields().Where(f => f.Name != "main"))
            Wire(r.main, f.Name, f.GetValue(r));
        // The menu and the video are also offered under the names menu_pauza and prehravac.
        Wire(r.main, "menu_pauza", r.menu);
        Wire(r.main, "prehravac", r.video);
        return r;
    }
}
