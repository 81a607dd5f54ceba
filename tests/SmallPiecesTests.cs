/*
 * Checks small scene scripts one at a time: ButtonAnim's pressed label, the InputSipka arrow's
 * sprites and callbacks, a Card's faces and click, the camera size set from the screen's shape,
 * and hadAnimation's frames, movement and removal.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class SmallPiecesTests
{
    [Fact]
    public void LabelArrowAndCardAnswerPresses()
    {
        Scene.Fresh();
        var b = Scene.Add<ButtonAnim>("button");
        var at = (b.label = Scene.Text("label", b.gameObject)).rectTransform;
        at.localPosition = new Vector3(10, 5);
        // The frame runs before the press, so the label's resting position is (10, 5).
        Host.Frame();
        b.mouse_down();
        // A press moves the label 2 to the left, from 10 to 8, and the release puts it back
        // exactly.
        Assert.Equal(8, at.localPosition.x);
        b.mouse_up();
        Assert.Equal(new Vector3(10, 5), at.localPosition);
        var arrow = Scene.Add<SpriteRenderer>("sipka");
        var s = arrow.gameObject.AddComponent<InputSipka>();
        s.sprite_hi = new Sprite(); s.sprite_lo = new Sprite();
        string log = "";
        s.MouseDown = () => log += "down ";
        s.MouseUp = () => log += "up";
        // Down shows sprite_hi and runs MouseDown; up shows sprite_lo and runs MouseUp, in that
        // order.
        s.SendMessage("OnMouseDown");
        Assert.Same(s.sprite_hi, arrow.sprite);
        s.SendMessage("OnMouseUp");
        Assert.Equal((s.sprite_lo, "down up"), (arrow.sprite, log));
        Scene.Camera();
        var c = Scene.Add<Card>("card");
        c.back = Scene.Go("back");
        c.cards = new[] { Scene.Go("a"), Scene.Go("b", null, false) };
        int clicks = 0;
        c.clbk = () => clicks++;
        // setCard chooses which entry of cards is the face; here it is the second one, which
        // starts inactive.
        c.setCard = 1;
        c.showCard();
        Assert.True(c.cards[1].activeSelf && !c.back.activeSelf);
        c.showBack();
        Assert.True(c.back.activeSelf && !c.cards[1].activeSelf);
        c.SendMessage("OnMouseDown");
        // The second click is over a UI object, so the card ignores it and clicks stays at 1.
        EventSystem.current.pointerOverGameObject = true;
        c.SendMessage("OnMouseDown");
        Assert.Equal(1, clicks);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void CameraSizeFollowsTheScreensAspect()
    {
        Scene.Fresh();
        // Each size comes from a new camera with CameraSize, read after one frame at the given
        // screen size.
        float Size(int w, int h)
        {
            Screen.width = w; Screen.height = h;
            var cam = Scene.Add<Camera>("camera");
            cam.gameObject.AddComponent<CameraSize>();
            Host.Frame();
            return cam.orthographicSize;
        }
        float[] sizes = { Size(1500, 1000), Size(1000, 1000), Size(2560, 1080) };
        // Screen is shared, so it is set back to 1024 by 768 before the asserts, for the tests
        // that follow.
        Screen.width = 1024; Screen.height = 768;
        // Expected sizes: 1500 by 1000 gives about 5.33, 1000 by 1000 gives 6, and 2560 by 1080
        // gives 4.5.
        Assert.Equal(5.33f, sizes[0], 2);
        Assert.Equal(new[] { 6f, 4.5f }, sizes[1..]);
    }

    [Fact]
    public void SnakeAnimatesCrawlsOnceVisibleGonePastX15()
    {
        Scene.Fresh();
        var had = Scene.Add<SpriteRenderer>("had");
        had.enabled = false;
        var body = had.gameObject.AddComponent<Rigidbody2D>();
        var a = had.gameObject.AddComponent<hadAnimation>();
        a.sprites = Scene.Sprites("had", 10);
        // Half a second passes with the renderer off; the sprite still changes within the next
        // 0.04 s, but the body does not move.
        Scene.Run(0.5f);
        var shown = had.sprite;
        Scene.Run(0.04f);
        Assert.NotSame(shown, had.sprite);
        Assert.Equal(0, body.velocity.x);
        had.enabled = true;
        Host.Frame();
        // Once the snake is visible, its body moves right and down at (1.5, -0.4).
        Assert.Equal(new Vector2(1.5f, -0.4f), body.velocity);
        had.transform.position = new Vector3(16, 0);
        Host.Frame();
        // Past x 15 the component is destroyed, and Unity's == reports a destroyed object as null.
        Assert.True(a == null);
        Assert.Empty(Host.errors);
    }
}
