/*
 * Drives the character panel through one scenario. The saved boy settings pick the body, face and
 * hair sprites. A click opens a confirmation dialog while hiding the panel and stopping the timer.
 * Each of the dialog's two ways out is then checked by which level, if any, is loaded on the next
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CharacterPanelTests
{
    [Fact]
    public void PanelShowsTheSavedCharacterAndAsksToGoToTheEditor()
    {
        Scene.Fresh();
        Settings.Instance.isGirl = false;
        // With face 2 and hair 1 saved, the asserts expect b_xicht2 and b_vlasy1, and a body
        // sprite that carries the face index, b_body2.
        Settings.Instance.b_xicht = 2; Settings.Instance.b_vlasy = 1;
        Scene.Camera();
        var timer = Scene.Add<GUI_Timer_Script>("timer");
        timer.FillObject = Scene.Go("fill", timer.gameObject);
        timer.FillObject.AddComponent<Image>();
        var c = Scene.Character(Scene.Dialog("dialog"), Scene.Busy(), timer);
        c.gameObject.SetActive(true);
        Host.Frame();
        Assert.Equal("b_body2", c.GetComponent<Image>().sprite.name);
        Assert.Equal("b_xicht2", c.xicht.GetComponent<Image>().sprite.name);
        Assert.Equal("b_vlasy1", c.vlasy.GetComponent<Image>().sprite.name);

        c.onCharacterClick();
        Assert.True(c.dialog.gameObject.activeSelf && !c.gameObject.activeSelf && !timer.isRunning());
        Assert.Equal("Přejít do editoru postavičky?", c.dialog.title);
        // button2 dismisses without leaving: the panel and timer come back, and a frame later no
        // level has been loaded.
        c.dialog.button2_clicked();
        Assert.True(!c.dialog.gameObject.activeSelf && c.gameObject.activeSelf && timer.isRunning());
        Host.Frame();
        Assert.Null(Application.loadedLevelName);
        c.onCharacterClick();
        // close_clicked is the way to the editor, whose level is loaded on the following frame.
        c.dialog.close_clicked();
        Host.Frame();
        Assert.Equal("editor", Application.loadedLevelName);
        Assert.Empty(Host.errors);
    }
}
