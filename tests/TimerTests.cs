/*
 * Runs a one-second GUI_Timer_Script through growing fill, pause, resume and expiry, then checks a
 * button click fires start.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TimerTests
{
    [Fact]
    public void FillGrowsThenStartRunsAndPauseHoldsTheFill()
    {
        Scene.Fresh();
        var fill = Scene.Add<Image>("fill");
        var t = Scene.Add<GUI_Timer_Script>("timer");
        t.FillObject = fill.gameObject; t.delayInSeconds = 1;
        int starts = 0;
        t.start = () => starts++;
        Host.Frame();
        Assert.False(t.isOver);
        Scene.Run(0.5f);
        float f = fill.fillAmount;
        // Precision 1 compares to one decimal place, tolerating frame-step drift.
        Assert.Equal(0.5f, f, 1);
        t.pause();
        Scene.Run(0.3f);
        Assert.Equal(f, fill.fillAmount);
        t.resume();
        Scene.Run(0.4f);
        // Only 0.9 s of unpaused time has passed, under the 1 s delay.
        Assert.Equal(0, starts);
        Scene.Run(0.2f);
        Assert.Equal((1, true, 1f), (starts, t.isOver, fill.fillAmount));
        var b = Scene.Add<GUI_Timer_Script>("timer2");
        b.start = () => starts++;
        // A click fires start at once, taking starts from 1 to 2.
        b.button_clicked();
        Assert.Equal(2, starts);
    }
}
