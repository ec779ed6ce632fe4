/*
 * Checks the arrangement and wardrobe item menus through Game commands. The flow is: enter a mode,
 * tap an item container to open the panel, cycle with CallNextItem/CallPreviousItem, then buy,
 * select and leave. Start builds a game on a fresh temporary file with an exact coin balance. A
 * purchase shows up as a PlayerPrefs key named after the item, and the item on show is read from
 * the container's texture, including after Restart.
 */
using System.IO;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

// Arrangement and wardrobe items (Item, Level, InstantiateItems, Items.json).
public class ItemsTests
{
    static Game Start(int coins = 50)
    {
        var g = new Game(Path.GetTempFileName());
        // Assigns the balance rather than adding to it, so the expected value after a purchase is
        // a plain subtraction.
        g.Get<CoinManager>().value = coins;
        return g;
    }

    static string Tex(Game g, string container)
    {
        return g.Find(container).GetComponent<Renderer>().material.mainTexture.name;
    }

    static bool Active(Game g, string name)
    {
        // activeInHierarchy, so a panel under an inactive canvas counts as hidden.
        return g.Find(name).activeInHierarchy;
    }

    [Fact]
    public void ArrangementBrowsesBuysSelectsAndKeepsTheChoiceAcrossARestart()
    {
        var g = Start(1000);
        // 0.1 s after entering, the canvas is still off. Only the TV tap, after a further 0.2 s,
        // opens it and moves the character to Room.PausePosition.
        g.Do("press ArrangementManager EnterArangment\nwait 0.1");
        Assert.False(Active(g, "livingRoomArrangementCanvas"));
        g.Do("wait 0.2\ntap living-room-tv");
        Assert.Equal(Managers.Room.PausePosition, g.Find("Character").transform.position);
        Assert.True(Active(g, "livingRoomArrangementCanvas"));
        Assert.True(Active(g, "arrangementPanel"));
        Assert.Equal("Old Tv", g.Find("itemTitle").GetComponent<UnityEngine.UI.Text>().text);
        // Next twice and Previous once leaves the second TV, Flat-Tv, priced 150.
        g.Do("press ArrangementManager CallNextItem\npress ArrangementManager CallNextItem\npress ArrangementManager CallPreviousItem");
        Assert.Equal("living-room-tv-2-Flat-Tv", Tex(g, "living-room-tv"));
        Assert.Contains("text itemPriceText: 150", g.Do("show"));
        Assert.True(Active(g, "buyButton"));
        // 1000 − 150 = 850. The purchase saves the item's key and swaps the buy button for the
        // select button.
        g.Do("press ArrangementManager BuyItem");
        Assert.Equal(850, g.Get<CoinManager>().value);
        Assert.True(PlayerPrefs.HasKey("living-room-tv-2-Flat-Tv"));
        Assert.True(Active(g, "selectButton"));
        Assert.False(Active(g, "buyButton"));
        g.Do("press ArrangementManager ArrangementMode false");
        Assert.False(Active(g, "livingRoomArrangementCanvas"));
        Assert.Equal("Settings", Managers.Player.anim.GetState());
        // The purchase's reaction plays on that exit only.
        g.Do("press ArrangementManager EnterArangment\nwait 0.3\npress ArrangementManager ArrangementMode false");
        Assert.Equal("1_Idle", Managers.Player.anim.GetState());
        // The bought TV stays on its container after Restart, and the panel still offers Select
        // rather than Buy.
        g = g.Restart();
        Assert.Equal("living-room-tv-2-Flat-Tv", Tex(g, "living-room-tv"));
        g.Do("press ArrangementManager EnterArangment\nwait 0.3\ntap living-room-tv");
        Assert.True(Active(g, "selectButton"));
    }

    [Fact]
    public void WardrobeCyclesEyesAndSavesTheChosenItemsOnLeaving()
    {
        var g = Start(1000);
        g.Do("press WardrobeMenager JebiSe\nwait 0.3");
        Assert.True(g.Get<WardrobeMenager>().isActiveWarderobe);
        Assert.True(Active(g, "WarderobeCanvas"));
        // _eyesCNT is private, so it is read by reflection.
        var cnt = typeof(WardrobeMenager).GetField("_eyesCNT", BindingFlags.NonPublic | BindingFlags.Instance);
        // Four presses take the counter from 0 back to 0, leaving the eye textures swapped: right
        // on the left eye, left on the right.
        for (int i = 0; i < 4; i++)
            g.Do("press WardrobeMenager CicleEyes");
        Assert.Equal(0, cnt.GetValue(g.Get<WardrobeMenager>()));
        Assert.Equal("right", g.Get<WardrobeMenager>().leftEye.mainTexture.name);
        Assert.Equal("left", g.Get<WardrobeMenager>().rightEye.mainTexture.name);
        // The second hat also costs 150, so 1000 becomes 850.
        g.Do("tap wardrobe-hats\npress ArrangementManager CallNextItem\npress ArrangementManager BuyItem");
        Assert.Equal(850, g.Get<CoinManager>().value);
        g.Do("press WardrobeMenager WardrobeMode false");
        Assert.False(Active(g, "WarderobeCanvas"));
        Assert.False(Active(g, "arrangementPanel"));
        Assert.Equal("Wardrobe Iddle", Managers.Player.anim.GetState());
        // Setting 1_Idle by hand before the second visit shows that leaving without a new purchase
        // does not play Wardrobe Iddle again.
        Managers.Player.anim.Play("1_Idle");
        g.Do("press WardrobeMenager JebiSe\nwait 0.3\npress WardrobeMenager WardrobeMode false");
        Assert.Equal("1_Idle", Managers.Player.anim.GetState());
        g = g.Restart();
        // The hat bought and worn when leaving is saved, so Restart puts it back on the container.
        Assert.Equal("wardrobe-hats-2-Cap", Tex(g, "wardrobe-hats"));
    }

    [Fact]
    public void VracajNormalnoPutsTheUsedItemsBackInBothManagers()
    {
        var g = Start();
        // One CallNextItem in each manager, with no purchase, changes the wall and the glasses.
        // VracajNormalno in both managers restores the first item of each.
        g.Do("press ArrangementManager EnterArangment\nwait 0.3\ntap living-room-wall\npress ArrangementManager CallNextItem");
        g.Do("press WardrobeMenager JebiSe\nwait 0.3\ntap wardrobe-glasses\npress ArrangementManager CallNextItem");
        Assert.Equal("living-room-wall-2-Striped-Wall", Tex(g, "living-room-wall"));
        Assert.Equal("wardrobe-glasses-2-Sunglasses", Tex(g, "wardrobe-glasses"));
        g.Do("press ArrangementManager VracajNormalno\npress WardrobeMenager VracajNormalno");
        Assert.Equal("living-room-wall-1-White-Wall", Tex(g, "living-room-wall"));
        Assert.Equal("wardrobe-glasses-1-No-Glasses", Tex(g, "wardrobe-glasses"));
    }

    [Fact]
    public void BuyingNeedsCoinsAndLevelAndTheLockFollowsTheLevel()
    {
        var g = Start(100);
        g.Do("press RoomManager goToBedRoom\nwait 0.5\npress ArrangementManager EnterArangment\nwait 0.3");
        Assert.True(Active(g, "BedRoomArrangementCanvas"));
        // No lock shows on the second lamp, so the failed buy is down to coins alone: the balance
        // stays 100 and NemaPare plays.
        g.Do("tap bed-room-lamp\npress ArrangementManager CallNextItem");
        Assert.False(Active(g, "lockImage"));
        g.Do("press ArrangementManager BuyItem");
        Assert.Equal(100, g.Get<CoinManager>().value);
        Assert.Equal("NemaPare", g.Find("Global").GetComponent<AudioSource>().clip.name);
        g.Get<CoinManager>().value = 1000;
        // With 1000 coins the third lamp shows the lock. Neither buy nor select goes through: no
        // coins taken, no key saved, the buy button still shown, and leaving restores the first
        // lamp.
        g.Do("press ArrangementManager CallNextItem");
        Assert.True(Active(g, "lockImage"));
        g.Do("press ArrangementManager BuyItem\npress ArrangementManager SelectItem");
        Assert.Equal(1000, g.Get<CoinManager>().value);
        Assert.False(PlayerPrefs.HasKey("bed-room-lamp-3-Star-Lamp"));
        Assert.True(Active(g, "buyButton"));
        g.Do("press ArrangementManager ArrangementMode false");
        Assert.Equal("bed-room-lamp-1-Desk-Lamp", Tex(g, "bed-room-lamp"));
    }

    [Fact]
    public void ContainersOpenThePanelOnlyInTheirMode()
    {
        var g = Start();
        // Outside arrangement or wardrobe mode, taps on containers do not open the panel.
        g.Do("tap living-room-tv\ntap wardrobe-hats");
        Assert.False(Active(g, "arrangementPanel"));
        // In the bed room the wardrobe flag turns on, but its canvas stays off.
        g.Do("press RoomManager goToBedRoom\nwait 0.5\npress WardrobeMenager JebiSe\nwait 0.3");
        Assert.True(g.Get<WardrobeMenager>().isActiveWarderobe);
        Assert.False(Active(g, "WarderobeCanvas"));
    }
}
