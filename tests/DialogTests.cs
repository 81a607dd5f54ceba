/*
 * Checks that the dialog boxes hide before their button callbacks run. Also checks how the default
 * dialog sizes and places its black and red labels from the length of their text.
 */
using UnityEngine;
using Xunit;

public class DialogTests
{
    [Fact]
    public void DialogsShowHideAndRunTheirButtonsCallbacks()
    {
        Scene.Fresh();
        string done = "";
        var d = Scene.Dialog("d");
        // Each callback appends upper case if its dialog was still shown when it ran and lower
        // case if it was hidden, so the expected "cbq2zk" also proves that close and button2 hide
        // the default dialog first.
        d.closed = () => done += d.gameObject.activeSelf ? "C" : "c";
        d.button2action = () => done += d.gameObject.activeSelf ? "B" : "b";
        d.show();
        d.close_clicked();
        d.show();
        d.button2_clicked();
        // The setter turns the two-character escape backslash-n into a real newline.
        d.content_b = "a\\nb";
        Assert.Equal("a\nb", d.content_b);

        var w = Scene.Add<GUI_Winning_Dialog_Box_script>("w", null, false);
        w.quit = () => done += "q";
        w.button2action = () => done += "2";
        w.show();
        w.close_clicked();
        w.button2_clicked();
        // The winning dialog stays open after both of its buttons and is hidden by the explicit
        // hide() call.
        Assert.True(w.gameObject.activeSelf);
        w.hide();
        var l = Scene.Add<GUI_Minigame_Losing_Box_script>("l", null, false);
        l.znovu = () => done += "z";
        l.konec = () => done += "k";
        l.show();
        l.znovu_clicked();
        l.konec_clicked();
        Assert.True(l.gameObject.activeSelf && !w.gameObject.activeSelf);
        Assert.Equal("cbq2zk", done);
    }

    [Fact]
    public void DefaultDialogFontSizesAndRedTextLayoutByLength()
    {
        Scene.Fresh();
        var d = Scene.Dialog("d");
        // The font size steps at length thresholds, and both labels get the same size: up to 94
        // characters keep 14, 95–120 give 47, 121–200 give 40, and 201 or more give 33.
        foreach (var (len, size) in new[] { (94, 14), (95, 47), (120, 47), (121, 40), (200, 40), (201, 33) })
        {
            d.content_b = new string('a', len);
            Assert.Equal(size, d.lab_content.fontSize);
            Assert.Equal(size, d.lab_content_red.fontSize);
        }

        d = Scene.Dialog("d");
        d.content_b = "";
        d.content_r = "red";
        // With no black text, the red label takes the whole area, centred and sized 732 by 320.
        Assert.Equal(new Vector3(0, 0, 0), d.lab_content_red.rectTransform.localPosition);
        Assert.Equal(new Vector2(732, 320), d.lab_content_red.rectTransform.sizeDelta);
        d.content_b = new string('a', 90);
        d.content_r = new string('r', 25);
        // The texts are 90 + 25 = 115 characters in all. Black moves up to y 35, red drops to y
        // −100 with height 150, and the red size of 47 falls in the 95–120 band, so the size
        // follows the combined length.
        Assert.Equal(new Vector3(0, 35, 0), d.lab_content.rectTransform.localPosition);
        Assert.Equal(new Vector3(0, -100, 0), d.lab_content_red.rectTransform.localPosition);
        Assert.Equal(new Vector2(732, 150), d.lab_content_red.rectTransform.sizeDelta);
        Assert.Equal(47, d.lab_content_red.fontSize);
        d.content_r = new string('r', 31);
        // 31 red characters make 121 in all, which is the 40 band, and the black label moves to y
        // 50 with height 280.
        Assert.Equal(new Vector3(0, 50, 0), d.lab_content.rectTransform.localPosition);
        Assert.Equal(new Vector2(732, 280), d.lab_content.rectTransform.sizeDelta);
        Assert.Equal(40, d.lab_content.fontSize);
    }
}
