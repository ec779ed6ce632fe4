/*
 * Tests the pet's needs, body touches, lamp sleep and the paid speed-up through Game commands,
 * reading state through the static Managers hub. Each game gets a new file under the temp folder
 * unless a path is passed to reopen one. P reads Managers.Player, so after Restart or a second
 * Game it refers to the newest player. Needs are checked in the order play, eat, wc, sleep, along
 * with their sliders and percentage texts.
 */
using System;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The Managers hub, the pet's needs (PlayerManager, PlayNeed, EatNeed, WcNeed, SleepNeed) and the level.
// The house scene falls play every 20 s, eat 15 s, wc 25 s, sleep 30 s (host/Scenes/HouseNeeds.cs).
public class NeedsTests
{
    static Game NewGame(string prefs = null)
    {
        // A GUID name gives a file that does not exist yet. Passing the same path lets
        // LosingFocusSavesTheNeeds reopen what was saved.
        return new Game(prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
    }

    static PlayerManager P { get { return Managers.Player; } }

    static string State(Game g)
    {
        return P.anim.GetState();
    }

    static bool Active(Game g, string name)
    {
        return g.Find(name).activeInHierarchy;
    }

    static void AssertNeeds(float play, float eat, float wc, float sleep)
    {
        // The order is play, eat, wc, sleep. Each need is compared by its value field.
        Assert.Equal(new[] { play, eat, wc, sleep }, new[] { P.play.value, P.eat.value, P.wc.value, P.sleep.value });
    }

    [Fact]
    public void NeedsFallWhileAwakeAndARestartRestoresThem()
    {
        var g = NewGame();
        AssertNeeds(100, 100, 100, 100);
        Assert.True(P.isAwake);
        Assert.Equal(1, Managers.Level.level);
        Assert.False(Managers.Level.levelUpCanvas.activeSelf);
        // Hiding the HUD (the supermarket) stops the needs' timers; they start again on return.
        var screen = g.Do("press RoomManager goToSupermarket\npress RoomManager goToLivingRoom\nwait 31\nshow");
        AssertNeeds(99, 98, 99, 99);
        Assert.Contains("text playprocenat: 99%", screen);
        Assert.Equal(98, g.Find("eatslider").GetComponent<Slider>().value);
        Assert.Equal(99, g.Find("sliderbedroomsleep").GetComponent<Slider>().value);
        // The values come back after Restart, and eat's percentage text is rebuilt as 98%.
        g = g.Restart();
        AssertNeeds(99, 98, 99, 99);
        Assert.True(P.isAwake);
        Assert.Equal("98%", P.eat.procenat.text);
    }

    [Fact]
    public void StrokingPlaysCuddleThenCuddleIddleAndRaisesPlayAShortTouchPlaysStomachTouch()
    {
        var g = NewGame();
        P.play.SetValue(50);
        // A drag that starts on the body plays Stomach Touch and adds 10 to play, so 50 becomes
        // 60.
        g.Do("drag playCollider 540 700");
        Assert.Equal("Stomach Touch", State(g));
        Assert.Equal(60, P.play.value);
        // Held on the body: past 0.4 s the stroke plays Cuddle, which runs into Cuddle Iddle; a
        // release from there ends it with Cuddle End.
        var p = Camera.main.WorldToScreenPoint(g.Find("playCollider").transform.position);
        // A two-second hold strokes play from 60 up to 100 before the release.
        g.Do(FormattableString.Invariant($"hold {p.x} {p.y} 2"));
        Assert.Equal("Cuddle End", State(g));
        Assert.Equal(100, P.play.value);
    }

    [Fact]
    public void BodyTouchesPlayTheirReactions()
    {
        var g = NewGame();
        g.Do("tap touchFoot");
        Assert.Equal("Right Leg", State(g));
        // A second tap on the same foot plays its 2 variant.
        g.Do("tap touchFoot");
        Assert.Equal("Right Leg2", State(g));
        g.Do("tap foottouchl");
        Assert.Equal("Left Leg", State(g));
        g.Do("tap foottouchl");
        Assert.Equal("Left Leg2", State(g));
        g.Do("tap RepCollider");
        Assert.Equal("Rep", State(g));
        // Two head taps give Head Touch2. The third makes the pet fall and sets Room.pada, and a
        // foot tap during the fall changes nothing.
        g.Do("tap headCollider\ntap headCollider");
        Assert.Equal("Head Touch2", State(g));
        g.Do("tap headCollider");
        Assert.Equal("Fall", State(g));
        Assert.True(Managers.Room.pada);
        g.Do("tap touchFoot");
        Assert.Equal("Fall", State(g));
        g.Do("tap handColliderRight");
        Assert.Equal("Head Touch2", State(g));
        // After the hand tap the pet returns to 1_Idle by 1.9 s. Grebe turns active only between
        // 1.9 and 2.1 s.
        g.Do("wait 1.9");
        Assert.Equal("1_Idle", State(g));
        Assert.False(Active(g, "Grebe"));
        g.Do("wait 0.2");
        Assert.True(Active(g, "Grebe"));
    }

    [Fact]
    public void TheCupSoundsAndTheFourthSlowTapOnTheMouthFalls()
    {
        var g = NewGame();
        g.Do("press Managers goToWC\nwait 0.5\ntap solja");
        Assert.Equal("Solja", g.Get<solja>().audioSrc.lastPlayed.name);
        g.Do("press Managers goToKitchen\nwait 0.5\npress eatCollider OnMouseDown");
        Assert.Equal("HeadTouch", State(g));
        // Taps within 4 s of the last one do not count.
        g.Do("wait 2\npress eatCollider OnMouseDown\nwait 4\npress eatCollider OnMouseDown\nwait 4.1\npress eatCollider OnMouseUp");
        Assert.Equal("Eat Lag", State(g));
        g.Do("press eatCollider OnMouseDown");
        Assert.Equal("HeadTouch", State(g));
        g.Do("wait 4.1\npress eatCollider OnMouseUp\npress eatCollider OnMouseDown");
        Assert.Equal("Fall", State(g));
    }

    [Fact]
    public void TheLampPutsThePetToSleepAndWakesIt()
    {
        var g = NewGame();
        g.Do("press Managers goToBedRoom\nwait 0.5");
        P.sleep.SetValue(50);
        // Tapping the lamp at sleep 50 puts the pet to sleep, plays the lamp's sound and shows the
        // Speedup button.
        g.Do("tap LampScript");
        Assert.False(P.isAwake);
        Assert.NotNull(g.Find("LampScript").GetComponent<AudioSource>().lastPlayed);
        Assert.True(Active(g, "Speedup"));
        g.Do("wait 0.3");
        Assert.Equal("Sleep Start", State(g));
        // About 5 s in, Room is invoking Slip. 26 s later sleep has risen from 50 to 51, and its
        // bedroom slider matches, while the other needs stay 100.
        g.Do("wait 5");
        Assert.True(Managers.Room.IsInvoking("Slip"));
        g.Do("wait 26");
        AssertNeeds(100, 100, 100, 51);
        Assert.Equal(51, P.sleep.sliderbedroomsleep.value);
        // Lampa and then LampScript wake the pet, hide Speedup and stop the Slip invoke. After
        // that sleep falls again, from 51 to 50 over 30 s.
        g.Do("tap Lampa\ntap LampScript");
        Assert.True(P.isAwake);
        Assert.Equal("Sleep Wake", State(g));
        Assert.False(Active(g, "Speedup"));
        Assert.False(Managers.Room.IsInvoking("Slip"));
        g.Do("wait 30");
        Assert.Equal(50, P.sleep.value);
        Assert.Equal(98, P.play.value);
    }

    [Fact]
    public void SpeedUpBuysFullSleepForFiftyCoins()
    {
        var g = NewGame();
        g.Do("press Managers goToBedRoom\nwait 0.5\ntap LampScript\nwait 1");
        P.sleep.SetValue(40);
        g.Do("press ArrangementManager SpeedUp");
        Assert.True(Active(g, "Speeduppanel"));
        Assert.False(Active(g, "Speedup"));
        // ForMoney takes the starting 50 coins and sets sleep to 100 on both sliders and the text.
        var screen = g.Do("press ArrangementManager ForMoney\nshow");
        Assert.Equal(0, Managers.Coin.value);
        Assert.Equal(new[] { 100f, 100f }, new[] { P.sleep.slid.value, P.sleep.sliderbedroomsleep.value });
        Assert.Contains("text sleepprocenat: 100%", screen);
        P.sleep.SetValue(40);
        // With 0 coins ForMoney changes nothing and opens nomoneyy. closenomon and SpeedUpexit
        // then close both panels.
        g.Do("press ArrangementManager ForMoney");
        Assert.Equal(0, Managers.Coin.value);
        Assert.Equal(40, P.sleep.value);
        Assert.True(Active(g, "nomoneyy"));
        g.Do("press ArrangementManager closenomon\npress ArrangementManager SpeedUpexit");
        Assert.False(Active(g, "nomoneyy"));
        Assert.False(Active(g, "Speeduppanel"));
    }

    [Fact]
    public void WithEveryNeedEmptyTheRoomsPlayEmptyIddle()
    {
        var g = NewGame();
        foreach (Need need in new Need[] { P.play, P.eat, P.wc, P.sleep })
            need.SetValue(0);
        // With every need at 0, the hand tap sets the animator float udariuglavu to 1.5, and a
        // room change plays Empty Iddle.
        g.Do("tap handColliderRight");
        Assert.Equal(1.5f, P.anim.GetFloat("udariuglavu"));
        g.Do("press Managers goToKitchen\nwait 0.5");
        Assert.Equal("Empty Iddle", State(g));
    }

    [Fact]
    public void ARestartWhileAsleepTogglesTheLampAndTheRoomsStillChange()
    {
        var g = NewGame();
        g.Do("press Managers goToBedRoom\nwait 0.5\ntap LampScript\nwait 1");
        // A Restart while asleep comes back awake in Sleep Wake. ChangeRoomR still moves from
        // BedRoom to livingRoom, and no Exception appears in the screen text.
        g = g.Restart();
        Assert.True(P.isAwake);
        Assert.Equal("Sleep Wake", State(g));
        var screen = g.Do("show\npress RoomManager ChangeRoomR\nwait 0.5\nshow");
        Assert.DoesNotContain("Exception", screen);
        Assert.Contains("Rooms: BedRoom\n", screen);
        Assert.Contains("Rooms: livingRoom\n", screen);
    }

    [Fact]
    public void LosingFocusSavesTheNeeds()
    {
        var prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        var g = NewGame(prefs);
        P.wc.SetValue(33);
        g.Do("wait 0.1\nfocus false");
        // A new game on the file without a quit: only what was saved is there.
        NewGame(prefs);
        Assert.Equal(33, P.wc.value);
    }

    [Fact]
    public void TouchesAreIgnoredWhereTheirGuardsSay()
    {
        var g = NewGame();
        // While isAwake is false, every body-part tap is ignored and the state stays 1_Idle.
        P.isAwake = false;
        foreach (var part in new[] { "touchFoot", "foottouchl", "RepCollider", "handColliderRight", "headCollider" })
            g.Do("tap " + part);
        Assert.Equal("1_Idle", State(g));
        P.isAwake = true;
        g.Do("press Managers goToBedRoom\nwait 0.5\ntap headCollider");
        Assert.Equal("HeadTouch", State(g));
        // Once the pet is asleep, a head tap plays HeadTouchsleep instead of HeadTouch.
        g.Do("tap LampScript\nwait 1\ntap headCollider");
        Assert.Equal("HeadTouchsleep", State(g));
        // The lamp and its switch ignore taps while the speed-up panel is open.
        g.Do("press ArrangementManager SpeedUp\ntap LampScript\ntap Lampa");
        Assert.False(P.isAwake);
    }
}
