// The start: the game's first scene, uvodni_obrazovka, with its objects made and wired as the engine
// would load it, run by the stand-in's frame loop. Clicks come as lines on standard input, each an
// object of the scene and a button handler on it (e.g. "menu newGame_start", "startBox
// button2_clicked"), or a slider of the settings menu and its new value (e.g. "music 25"); after
// each click a frame runs and the screen is printed. It ends at the end of the input, on
// Application.Quit, or once a level is loaded.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent) { return Go(name, parent).AddComponent<Text>(); }

    static GUI_Default_Dialog_Box_Script Dialog(string name)
    {
        var d = Go(name, null, false).AddComponent<GUI_Default_Dialog_Box_Script>();
        d.lab_title = Label("title", d.gameObject);
        d.lab_content = Label("content", d.gameObject);
        d.lab_content_red = Label("content_red", d.gameObject);
        d.lab_btn_text = Label("button", d.gameObject);
        d.lab_btn_text2 = Label("button2", d.gameObject);
        return d;
    }

    static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;

        var camera = Go("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        var sounds = camera.AddComponent<SoundManagerScript>();
        sounds.nativeSounds = Go("NativeSounds", camera).AddComponent<NativeSoundsScript>();
        sounds.nativeSounds.gameObject.AddComponent<AudioSource>();
        sounds.nativeSounds.audioClipList = new[] { "click", "mouseDown", "mouseOn", "dragTo", "menuPauseOn", "menuPauseOff" }
            .Select(n => new AudioClip { name = n }).ToArray();

        var settings = Go("settings", null, false).AddComponent<GUI_Menu_Pauza_script>();
        settings.music_slider = Go("music", settings.gameObject).AddComponent<Slider>();
        settings.sound_slider = Go("sounds", settings.gameObject).AddComponent<Slider>();

        var menu = Go("menu").AddComponent<GUI_main_menu_script>();
        menu.dialog = Dialog("dialog");
        menu.aboutBox = Dialog("aboutBox");
        menu.startBox = Dialog("startBox");
        menu.menu = settings;
        menu.btn_continue = Go("btn_continue", menu.gameObject);
        menu.buttonExit = Go("buttonExit", menu.gameObject);
        menu.buttonToHide = Go("restart", settings.gameObject);
        menu.buttonOK = Label("close", settings.gameObject);
        menu.busy = Go("busy", null, false).AddComponent<GUI_Busy_script>();
        Go("UvodMain").AddComponent<UvodMain>().mainMenu = menu;

        var scene = new Dictionary<string, MonoBehaviour> {
            { "menu", menu }, { "dialog", menu.dialog }, { "aboutBox", menu.aboutBox }, { "startBox", menu.startBox }, { "settings", settings } };
        var sliders = new Dictionary<string, (Slider slider, Action changed)> {
            { "music", (settings.music_slider, settings.musicSliderValueChange) }, { "sounds", (settings.sound_slider, settings.soundsSliderValueChange) } };
        Host.Frame();
        Show(menu);
        string line;
        while (Application.loadedLevelName == null && !Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            string[] click = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            MonoBehaviour target = null;
            var handler = click.Length == 2 && scene.TryGetValue(click[0], out target) ? target.GetType().GetMethod(click[1], Type.EmptyTypes) : null;
            if (click.Length == 2 && sliders.TryGetValue(click[0], out var slider) && float.TryParse(click[1], out float value))
            {
                // Dragging a slider sets its value within its range (0 to 100) and runs the handler that the scene hooks to it.
                slider.slider.value = Math.Clamp(value, 0, 100);
                slider.changed();
            }
            else if (handler == null)
            {
                Console.WriteLine("? type an object (" + string.Join(", ", scene.Keys) + ") and a handler, e.g. menu newGame_start, or a slider (" + string.Join(", ", sliders.Keys) + ") and a number, e.g. music 25");
                continue;
            }
            else handler.Invoke(target, null);
            Host.Frame();
            Show(menu);
        }
    }

    static void Show(GUI_main_menu_script menu)
    {
        foreach (var d in new[] { menu.startBox, menu.aboutBox, menu.dialog }.Where(d => d.gameObject.activeSelf))
            Console.WriteLine("[" + d.name + "] " + d.title + "\n  " + d.content_b + "\n  [" + d.btn_text + "] [" + d.btn_text2 + "]");
        Console.WriteLine("menu: " + (menu.gameObject.activeSelf ? "shown" : "hidden") + ", continue button: " + (menu.btn_continue.activeSelf ? "shown" : "hidden")
            + (menu.menu.gameObject.activeSelf ? ", settings menu shown (music " + menu.menu.music_slider.value + ", sounds " + menu.menu.sound_slider.value + ")" : ""));
        if (Application.loadedLevelName != null) Console.WriteLine("level: " + Application.loadedLevelName);
    }
}
