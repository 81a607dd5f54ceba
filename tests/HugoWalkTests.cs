/*
 * Checks the zones and hazards that steer Hugo through his Animator parameters. The first test
 * enters each direction zone once and expects smer, the vlevo flag, the mirrored scale and the
 * PlayerScript body sprite to agree. The second shows that a hazard stops Hugo, plays its video
 * and stores its messages in Settings only while it is unsolved.
 */
using UnityEngine;
using Xunit;

public class HugoWalkTests
{
    [Fact]
    public void ZonesTurnHugoOnceAndPlayerScriptMirrorsHim()
    {
        Scene.Fresh();
        var hugo = Scene.Add<Animator>("Hugo");
        var p = hugo.gameObject.AddComponent<PlayerScript>();
        p.leveTelo = new Sprite(); p.praveTelo = new Sprite();
        var body = Scene.Add<SpriteRenderer>("telo_1", Scene.Go("telo", hugo.gameObject));
        // Each row gives the zone type, the expected smer and whether Hugo faces left. A left zone
        // makes the x scale negative and shows leveTelo.
        foreach (var (zone, smer, left) in new[] { (typeof(vlevo), 2, true), (typeof(vpravo), 2, false),
            (typeof(vlevoNahoru), 1, true), (typeof(vpravoNahoru), 1, false), (typeof(vlevoDolu), 3, true), (typeof(vpravoDoluScript), 3, false) })
        {
            var z = Scene.Go(zone.Name).AddComponent(zone);
            Scene.Wire(z, "player", hugo.gameObject);
            z.SendMessage("OnTriggerEnter2D", body.gameObject.AddComponent<Collider2D>());
            Host.Frame();
            // The zone is gone after a frame, so it turns Hugo once.
            Assert.True(z == null);
            Assert.Equal((smer, left, left), (hugo.GetInteger("smer"), hugo.GetBool("vlevo"), hugo.transform.localScale.x < 0));
            Assert.Same(left ? p.leveTelo : p.praveTelo, body.sprite);
        }
        // smer 0 with vlevo still true gives scale x 1, so a stopped Hugo is not mirrored.
        hugo.SetInteger("smer", 0);
        hugo.SetBool("vlevo", true);
        Host.Frame();
        Assert.Equal(1, hugo.transform.localScale.x);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void UnsolvedHazardStopsHugoPlaysVideoParksMessages()
    {
        Scene.Fresh();
        var video = Scene.Camera().GetComponent<PlayVideo>();
        var hugo = Scene.Add<Animator>("Hugo");
        hugo.SetInteger("smer", 2);
        var h = Scene.Add<PlayAnimations>("bazen");
        h.mainCamera = video; h.player = hugo.gameObject; h.videa_names = new[] { "uraz" };
        h.urazMessage = "Hugo spadl."; h.urazMessage_red = "Zakryj to."; h.isSolved = true;
        var col = hugo.gameObject.AddComponent<Collider2D>();
        // While isSolved is true, the contact leaves smer, the video texture and the message
        // untouched.
        h.SendMessage("OnTriggerEnter2D", col);
        Assert.Equal((2, null, null), (hugo.GetInteger("smer"), video.GetComponent<GUITexture>().texture, Settings.Instance.urazMessage));
        h.isSolved = false;
        h.SendMessage("OnTriggerEnter2D", col);
        Assert.Equal((0, 2, true, "uraz"), (hugo.GetInteger("smer"), video.smer, video.uraz, video.GetComponent<GUITexture>().texture.name));
        Assert.Equal(("Hugo spadl.", "Zakryj to."), (Settings.Instance.urazMessage, Settings.Instance.urazMessage_red));
    }
}
