/*
 * Bath tests that drive the WC shower through scripted drags, taps, holds, waits and key presses.
 * Each drag goes either to a screen point or to an object's own position. Every game gets its own
 * temp prefs file. Results are read from the five Sapunica spheres' renderers, the WC need, coins,
 * collider objects' activeSelf and animator states. Soap.KOlkoBalonceta is a static counter, so
 * each test reads it only after its own game's actions.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// Bathing in the WC (ShowerController, Soap, UnistyTrigger, DragObject, RoomManager's shower).
public class BathTests
{
    // Screen points: the soap runs along the row of spheres on the chest (world y -0.5) to x 2.5,
    // or to x 1.8, past the first three only.
    const string SoapAll = "drag soap 1020 864";
    const string SoapThree = "drag soap 886 864";
    // The shower held where it rests: each droplet's spray reaches the whole row.
    const string Rinse = "drag ShowerHead ShowerHead";

    /// <summary>
    /// Opens the shower by going to the WC and tapping gotoshower, which is the starting state for
    /// most tests.
    /// </summary>
    static Game Shower()
    {
        var g = new Game(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
        g.Do("press RoomManager goToWC\ntap gotoshower");
        return g;
    }

    static bool Soapy(Game g, int i)
    {
        // A sphere counts as soapy while its MeshRenderer is enabled.
        return g.Find("Sapunica" + i).GetComponent<MeshRenderer>().enabled;
    }

    static int[] SoapyOnes(Game g)
    {
        // Returns the indices in order from 1 to 5, so a test can compare exact sets such as {1,
        // 2, 3}.
        return Enumerable.Range(1, 5).Where(i => Soapy(g, i)).ToArray();
    }

    static float Wc(Game g) { return g.Get<WcNeed>().value; }
    static int Coins(Game g) { return g.Get<CoinManager>().value; }
    static string Pose(Game g) { return g.Get<PlayerManager>().anim.GetState(); }
    /// <summary>
    /// activeSelf ignores the parents, so objects under an inactive room still report their own
    /// flag.
    /// </summary>
    static bool On(Game g, string name) { return g.Find(name).activeSelf; }

    [Fact]
    public void ShowerOpensWithOnlyTheHeadColliderAndClosesAlsoOnEscape()
    {
        var g = Shower();
        var room = g.Get<RoomManager>();
        var character = g.Find("Character").transform;
        Assert.True(On(g, "Showersoba"));
        Assert.Equal(room.showerpos, character.position);
        Assert.True(On(g, "headCollider"));
        // In the shower, only the head collider is on; the play, eat and foot colliders are off.
        Assert.False(On(g, "playCollider") || On(g, "eatCollider") || On(g, "footCollider"));

        // Closing the shower clears all the foam, puts the character back at the WC position and
        // turns playCollider on again.
        g.Do(SoapAll + "\npress RoomManager CloseShower");
        Assert.False(On(g, "Showersoba"));
        Assert.Equal(room.CharacterWCPostion, character.position);
        Assert.True(On(g, "playCollider"));
        Assert.Empty(SoapyOnes(g));

        // Escape closes the shower as well and opens the QuitPanel.
        g.Do("tap gotoshower\nkey escape");
        Assert.False(On(g, "Showersoba"));
        Assert.True(On(g, "QuitPanel"));
    }

    [Fact]
    public void SoapingShowsTheTouchedSpheresScrubsAndGlidesBack()
    {
        var g = Shower();
        var soap = g.Find("soap");
        var rest = soap.transform.position;
        g.Do(SoapThree);
        Assert.Equal(new[] { 1, 2, 3 }, SoapyOnes(g));
        Assert.Equal(3, Soap.KOlkoBalonceta);
        var scrub = soap.GetComponent<AudioSource>();
        Assert.Equal("SoapScrub", scrub.lastPlayed.name);
        // The scrub clip was played but has stopped by the end of the drag.
        Assert.False(scrub.isPlaying);
        Assert.NotEqual(rest, soap.transform.position);

        g.Do("wait 1");
        // The soap is displaced after the drag, and within 1 s it has glided back to its rest
        // position.
        Assert.Equal(rest, soap.transform.position);
    }

    [Fact]
    public void RinsingRaisesWcPaysCoinsAndShakesTheCleanPetDry()
    {
        var g = Shower();
        int coins = Coins(g);
        g.Do("press wcNeed SetValue 20\n" + SoapAll + "\nwait 1\n" + Rinse);
        // 3 a drag frame, no droplet down yet.
        Assert.Equal(50, Wc(g));
        // WC went from 20 to 50 during the rinse drag alone; five soapy spheres pay 3 coins.
        Assert.Equal(coins + 3, Coins(g));
        // The water reached the foam, so the droplets shrank (fade).
        Assert.All(Runtime.AllObjects.Where(o => o.name == "Unistivac(Clone)"), o => Assert.True(o.transform.localScale.x < 200));

        g.Do("wait 1.5");
        // The first droplet washes the five spheres, 2 each; then they can no longer be hit.
        Assert.Equal(60, Wc(g));
        Assert.Empty(SoapyOnes(g));
        Assert.Equal("Shake", Pose(g));
        // After the wash, the droplets object shows for a time and is gone 3 s later.
        Assert.True(On(g, "kapljice"));
        Assert.True(On(g, "playCollider") && On(g, "footCollider"));
        g.Do("wait 3");
        Assert.False(On(g, "kapljice"));
        // Taken up again before the verdict of the last release, the shower goes on.
        var head = Camera.main.WorldToScreenPoint(g.Find("ShowerHead").transform.position);
        // Invariant formatting keeps a dot as the decimal separator whatever the test machine's
        // culture.
        g.Do(Rinse + "\nwait 0.5\n" + FormattableString.Invariant($"hold {head.x} {head.y} 1.5"));
        Assert.Equal("Bathing Iddle", Pose(g));
    }

    [Fact]
    public void SoapLeftAfterRinsingPlaysIddleafter()
    {
        var g = Shower();
        // Soaping again 0.6 s after a rinse leaves all five spheres soapy.
        g.Do(SoapAll + "\nwait 1\n" + Rinse + "\nwait 0.6\n" + SoapAll + "\nwait 1");
        Assert.Equal(5, SoapyOnes(g).Length);
        Assert.Equal("Iddleafter", Pose(g));
        Assert.Equal(1, Soap.KOlkoBalonceta);
    }

    [Fact]
    public void TappingASoapySphereShakesTheSoapOff()
    {
        var g = Shower();
        // The tap starts Shakesoap at once, but the spheres stay soapy until the shake has run
        // (0.6 s here).
        g.Do(SoapAll + "\ntap Sapunica3");
        Assert.Equal("Shakesoap", Pose(g));
        Assert.Equal("smanji", g.Find("sapunicaslika").GetComponent<Animator>().GetState());
        Assert.Equal(5, SoapyOnes(g).Length);

        g.Do("wait 0.6");
        Assert.Empty(SoapyOnes(g));
        // The washed sphere's collider is off, so it can no longer be hit.
        Assert.False(g.Find("Sapunica1").GetComponent<BoxCollider>().enabled);
        Assert.Equal(0, Soap.KOlkoBalonceta);
        Assert.False(On(g, "sapunicaslika"));
        Assert.True(On(g, "playCollider"));
    }

    [Fact]
    public void CurtainDragsWithinItsRangeSnapsOpenAndSoundsOnlyOnAChange()
    {
        var g = new Game(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
        var curtain = g.Find("Zavesa").transform;
        // Moves the mouse to screen x at y 1152, sends a drag and returns the curtain's world x.
        Func<float, float> dragTo = x =>
        {
            Input.SetMousePosition(new Vector3(x, 1152, 0));
            g.Do("press Zavesa OnMouseDrag");
            return curtain.position.x;
        };
        g.Do("press RoomManager goToWC");
        Input.SetMousePosition(Camera.main.WorldToScreenPoint(curtain.position));
        g.Do("press Zavesa OnMouseDown");
        // The curtain is clamped to -2.4 to -0.8: x 1000 gives -0.8, x 0 gives -2.4, and x 271.2
        // lands in between at -1.4.
        Assert.Equal(-0.8f, dragTo(1000), 3);
        Assert.Equal(-2.4f, dragTo(0), 3);
        Assert.Equal(-1.4f, dragTo(271.2f), 3);
        g.Do("press Zavesa OnMouseUp");
        // On release the curtain snaps open to -2.4.
        Assert.Equal(-2.4f, curtain.position.x, 3);

        var global = g.Get<RoomManager>().GlobalAudioSource;
        var own = curtain.GetComponent<AudioSource>();
        int played = global.playCount;
        g.Do("press Zavesa OpenCurtain\npress Zavesa OpenCurtain");
        // A second OpenCurtain plays the global sound no more, but the curtain's own source plays
        // both times.
        Assert.Equal(played + 1, global.playCount);
        Assert.Equal(2, own.playCount);
        Assert.Equal("zavesaOtvori", curtain.GetComponent<Animator>().GetState());
        g.Do("press Zavesa CloseCurtain\npress Zavesa CloseCurtain");
        Assert.Equal(played + 2, global.playCount);
    }

    [Fact]
    public void CloseShowerShowsTheWarningLightAtExactly20()
    {
        var g = Shower();
        g.Do("press wcNeed SetValue 20\npress RoomManager CloseShower");
        // A WC value of exactly 20 already lights the warning on closing.
        Assert.True(On(g, "svetlokada"));
    }

    [Fact]
    public void NoCoinsForThreeSoapHits()
    {
        var g = Shower();
        int coins = Coins(g);
        g.Do("press wcNeed SetValue 20\n" + SoapThree + "\nwait 1\n" + Rinse);
        Assert.Equal(50, Wc(g));
        // With only three spheres hit, WC still ends at 50, but no coins are paid.
        Assert.Equal(coins, Coins(g));
    }
}
