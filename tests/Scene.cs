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
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "tests" + Environment.ProcessId + ".prefs");
        File.Delete(PlayerPrefs.path);
        PlayerPrefs.path = PlayerPrefs.path;
        NewRun();
        foreach (FieldInfo f in typeof(Settings).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
            .Where(f => f.Name.StartsWith("Show")))
            f.SetValue(null, true);
    }

    /// <summary>As a new start of the game: prefs and Settings are read again from the file.</summary>
    public static void NewRun()
    {
        PlayerPrefs.path = PlayerPrefs.path;
        typeof(Settings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f) Host.Frame(0.02f);
    }

    public static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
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
        sounds.audioClipList = new[] { new AudioClip { name = "list0" }, new AudioClip { name = "list1" } };
        sounds.nativeSounds = Add<NativeSoundsScript>("NativeSounds", cam);
        sounds.nativeSounds.gameObject.AddComponent<AudioSource>();
        sounds.nativeSounds.audioClipList = new[] { "click", "mouseDown", "mouseOn", "dragTo", "menuPauseOn", "menuPauseOff" }
            .Select(n => new AudioClip { name = n }).ToArray();
        cam.AddComponent<PlayVideo>();
        return sounds;
    }

    public static GUI_Default_Dialog_Box_Script Dialog(string name)
    {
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
        var m = Add<GUI_Menu_Pauza_script>("menu_pauza", null, false);
        m.music_slider = Add<Slider>("music", m.gameObject);
        m.sound_slider = Add<Slider>("sounds", m.gameObject);
        return m;
    }

    public static GUI_Busy_script Busy() { return Add<GUI_Busy_script>("busy", null, false); }
}
