/*
 * Walks the main menu through one long session: the welcome box on a first run, the confirm dialog
 * once a saved game exists, the about box, the pause menu used as an options screen, continue and
 * quit. Saved flags are checked after Scene.NewRun, which reads Settings again from the prefs
 * file, so each check shows the value was written and not just held in memory. Start builds a new
 * scene and menu each time the test needs the menu's start-up behaviour again.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void WelcomeContinueNewGameAboutSettingsAndQuit()
    {
        Scene.Fresh();
        Settings.Instance.music_vol = 40;
        var m = Start();
        Assert.Equal(0.4f, Camera.main.GetComponent<AudioSource>().volume, 3);
        Assert.True(m.startBox.gameObject.activeSelf && !m.gameObject.activeSelf && !m.btn_continue.activeSelf);
        Assert.Equal("Vítej ve hře", m.startBox.title);
        m.startBox.close_clicked();
        Assert.True(m.gameObject.activeSelf);
        // setNewGame is still at its first-run value, so new game goes straight to the editor with
        // no confirm dialog.
        m.newGame_start();
        Host.Frame();
        Assert.Equal("editor", Application.loadedLevelName);

        Settings.Instance.setNewGame = false;
        Settings.Instance.save();
        m = Start();
        Assert.True(m.startBox.gameObject.activeSelf && m.btn_continue.activeSelf);
        // The second button turns off the welcome invite, so the next Start no longer shows the
        // box.
        m.startBox.button2_clicked();
        Assert.True(m.gameObject.activeSelf && !m.startBox.gameObject.activeSelf);
        Scene.NewRun();
        Assert.False(Settings.Instance.showGameInvite);
        m = Start();
        Assert.True(m.gameObject.activeSelf && !m.startBox.gameObject.activeSelf);

        // Once a game exists, new game asks first; closing the dialog cancels it and no level is
        // loaded.
        m.newGame_start();
        Assert.True(m.dialog.gameObject.activeSelf && !m.gameObject.activeSelf);
        m.dialog.close_clicked();
        Assert.True(m.gameObject.activeSelf && !m.dialog.gameObject.activeSelf);
        Host.Frame();
        Assert.Null(Application.loadedLevelName);
        m.newGame_start();
        m.dialog.button2_clicked();
        Host.Frame();
        Assert.Equal("editor", Application.loadedLevelName);
        Scene.NewRun();
        // Confirming a new game sets both first-run flags back on in the saved settings.
        Assert.True(Settings.Instance.setNewGame && Settings.Instance.showGameInvite);

        m.show();
        m.aboutStart();
        Assert.True(m.aboutBox.gameObject.activeSelf && !m.gameObject.activeSelf);
        m.aboutBox.close_clicked();
        Assert.True(m.gameObject.activeSelf);
        m.uvodneMenu_start();
        Assert.True(m.menu.gameObject.activeSelf && !m.gameObject.activeSelf && !m.buttonToHide.activeSelf);
        // In this menu quit returns to the main menu; konec_hry is the call that leaves the game.
        m.menu.quit_clicked();
        Assert.True(m.gameObject.activeSelf && !m.menu.gameObject.activeSelf);
        m.continueGame();
        Host.Frame();
        Assert.Equal("rozcestnik", Application.loadedLevelName);
        m.konec_hry();
        Assert.True(Application.hasQuit);
        Assert.Empty(Host.errors);
    }

    static GUI_main_menu_script Start()
    {
        Host.NewScene();
        Scene.Camera();
        var m = Scene.Add<GUI_main_menu_script>("mainMenu");
        m.dialog = Scene.Dialog("dialog"); m.aboutBox = Scene.Dialog("aboutBox"); m.startBox = Scene.Dialog("startBox");
        m.menu = Scene.Menu(); m.busy = Scene.Busy(); m.buttonOK = Scene.Text("ok", m.menu.gameObject);
        m.btn_continue = Scene.Go("continue"); m.buttonExit = Scene.Go("exit"); m.buttonToHide = Scene.Go("toHide");
        Scene.Add<UvodMain>("uvod").mainMenu = m;
        Host.Frame();
        return m;
    }
}
