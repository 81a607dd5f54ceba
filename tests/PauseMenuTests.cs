/*
 * Checks the pause button and menu together. Opening the menu stops time and freezes the timer's
 * fill, and the sliders set and save both volumes. Closing the menu resumes play, and the restart
 * and quit actions each run once through the callbacks the test installs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseMenuTests
{
    [Fact]
    public void PauseStopsTimeSlidersSaveVolumeAndActionsRun()
    {
        Scene.Fresh();
        Scene.Camera();
        var menu = Scene.Menu();
        var button = Scene.Add<Btn_pauza_script>("menuButton");
        button.menu = menu;
        var timer = Scene.Add<GUI_Timer_Script>("timer");
        timer.FillObject = Scene.Go("fill", timer.gameObject);
        Image fill = timer.FillObject.AddComponent<Image>();
        string done = "";
        menu.restart = () => done += "r";
        menu.quit = () => done += "q";
        // A second of play before pausing, so the frozen-fill check compares against a timer that
        // has been running.
        Scene.Run(1);

        button.clicked();
        Assert.True(menu.gameObject.activeSelf && !button.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        float held = fill.fillAmount;
        Scene.Run(1);
        Assert.Equal(held, fill.fillAmount);
        menu.sound_slider.value = 30;
        menu.soundsSliderValueChange();
        menu.music_slider.value = 40;
        menu.musicSliderValueChange();
        Assert.Equal(0.4f, Camera.main.GetComponent<AudioSource>().volume, 3);
        // Reading settings again from the prefs file shows that the slider handlers saved both
        // volumes.
        Scene.NewRun();
        Assert.Equal(new[] { 30, 40 }, new[] { Settings.Instance.sounds_vol, Settings.Instance.music_vol });

        menu.close_clicked();
        Assert.True(!menu.gameObject.activeSelf && button.gameObject.activeSelf);
        Scene.Run(1);
        Assert.True(fill.fillAmount > held);
        // Restart and quit are each reached from a freshly opened menu; afterwards the button is
        // back and time runs at 1.
        button.clicked();
        menu.restart_clicked();
        button.clicked();
        menu.quit_clicked();
        Assert.Equal("rq", done);
        Assert.True(button.gameObject.activeSelf && Time.timeScale == 1);
        Assert.Empty(Host.errors);
    }
}
