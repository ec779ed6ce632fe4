using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Ads and their rewards (adsUnity over the ad network stand-in), the gift.
public class AdsTests : IDisposable
{
    /// <summary>
    /// xUnit calls this after each test; without it, a test that left Ready false would make the
    /// next test start with no video.
    /// </summary>
    public void Dispose()
    {
        Advertisement.Ready = true;
    }

    /// <summary>
    /// Ready has to be set before the Game is built, because the gift button's startup visibility
    /// depends on it. The fresh Guid gives each game its own prefs file, so no coins or needs carry
    /// over from another test.
    /// </summary>
    static Game NewGame(bool videoReady = true)
    {
        Advertisement.Ready = videoReady;
        return new Game(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
    }

    /// <summary>
    /// activeInHierarchy is false also when a parent is inactive, so a panel under a closed one
    /// counts as off.
    /// </summary>
    static bool On(Game g, string name)
    {
        return g.Find(name).activeInHierarchy;
    }

    [Fact]
    public void GiftGivesItsCoinsAfterTheVideo()
    {
        // With no video ready, the gift button is hidden from the start.
        Assert.False(On(NewGame(false), "Gift"));
        var g = NewGame();
        Assert.True(On(g, "Gift"));
        var snow = g.Find("snow").GetComponent<ParticleSystem>();
        var mixer = Managers.Player.KarakterZvuk.Values;
        g.Do("tap Gift\nwait 1");
        Assert.True(On(g, "Giftpanel"));
        Assert.True(snow.enableEmission);
        // While the gift panel is open, the mixer's BobVolume is held at -80, the mixer floor.
        Assert.Equal(-80f, mixer["BobVolume"]);
        g.Do("wait 2.1");
        // The snow emits after 1 s but has stopped by 3.1 s.
        Assert.False(snow.enableEmission);
        g.Do("press Gift NoPress");
        Assert.False(On(g, "Giftpanel"));
        // After closing, BobVolume is the only mixer key ever set, and it is back at 0.
        Assert.Equal(new[] { "BobVolume" }, mixer.Keys);
        Assert.Equal(0f, mixer["BobVolume"]);
        // Under the mini-game list the gift does not open, so closing the list leaves no pause behind.
        g.Do("tap MiniGames\ntap Gift\npress MiniGames Close\ntap MiniGames");
        Assert.True(On(g, "MiniGamePanel"));
        g.Do("press MiniGames Close");

        // In the supermarket the gift panel shows once the coins do not reach a price; its video
        // gives the coins there.
        g.Do("press RoomManager goToSupermarket" + string.Concat(Enumerable.Repeat("\ntap foodShelf1_2", 4)));
        Assert.True(On(g, "GiftPanelsupermaket"));
        int coins = Managers.Coin.value;
        g.Do("press Gift ShowVideo1");
        // One gift video pays 50 coins, so the second video below brings the total to coins + 100.
        Assert.Equal(coins + 50, Managers.Coin.value);
        Assert.True(On(g, "Supermarket"));
        Assert.False(On(g, "GiftPanelsupermaket"));

        var shown = g.Do("press RoomManager goToLivingRoom\ntap Gift\npress Gift ShowVideo1");
        Assert.Contains("ad shown: rewardedVideo", shown);
        Assert.Equal(coins + 100, Managers.Coin.value);
        Assert.False(On(g, "Giftpanel"));
        Assert.True(On(g, "livingRoom"));
    }

    [Fact]
    public void SleepVideoFillsSleepAndThanks()
    {
        var g = NewGame();
        g.Do("press ArrangementManager ShowVideospeed");
        var sleep = Managers.Player.sleep;
        // The video fills sleep to 100, and both sliders and the percent text show the same value.
        Assert.Equal(100f, sleep.value);
        Assert.Equal(100f, sleep.slid.value);
        Assert.Equal(100f, sleep.sliderbedroomsleep.value);
        Assert.Equal("100%", sleep.procenat.text);
        // ThanksForWatching appears between 2.3 s and 2.6 s after the video.
        g.Do("wait 2.3");
        Assert.False(On(g, "ThanksForWatching"));
        g.Do("wait 0.3");
        Assert.True(On(g, "ThanksForWatching"));
        g.Do("press ArrangementManager ClickCollect");
        Assert.False(On(g, "ThanksForWatching"));
    }

    [Fact]
    public void SettingsVideoGivesTheGift()
    {
        var g = NewGame();
        int coins = Managers.Coin.value;
        // Even from the kitchen, the settings video closes the panel and returns to the living
        // room.
        g.Do("press RoomManager goToKitchen\npress Settingspan OpenSet\npress Settingspan WatchVideo1");
        Assert.Equal(coins + 50, Managers.Coin.value);
        Assert.False(On(g, "SettingsPanel"));
        Assert.True(On(g, "livingRoom"));
    }

    [Fact]
    public void SettingsVideoWithoutAVideoSaysNoInternet()
    {
        var g = NewGame(false);
        int coins = Managers.Coin.value;
        var shown = g.Do("press Settingspan OpenSet\npress Settingspan WatchVideo1");
        // Without a ready video, nothing is shown and no coins are paid; the noint panel opens
        // instead.
        Assert.DoesNotContain("ad shown", shown);
        Assert.Equal(coins, Managers.Coin.value);
        Assert.True(On(g, "noint"));
        g.Do("press Settingspan Closenemanet");
        Assert.False(On(g, "noint"));
    }

    [Fact]
    public void BannersAndInterstitialsWhereTheCallsSay()
    {
        var g = NewGame();
        // The banner shows in the living room and hides in the supermarket, settings and
        // mini-games. Leaving the supermarket and closing mini-games each show an interstitial.
        Assert.True(Advertisement.Banner.isShowing);
        g.Do("press RoomManager goToSupermarket");
        Assert.False(Advertisement.Banner.isShowing);
        Assert.Contains("ad shown: video", g.Do("press RoomManager goToLivingRoom"));
        Assert.True(Advertisement.Banner.isShowing);
        g.Do("press Settingspan OpenSet");
        Assert.False(Advertisement.Banner.isShowing);
        g.Do("press Settingspan QuitSettings\npress RoomManager goToLivingRoom\npress MiniGames OpenMiniButton");
        Assert.False(Advertisement.Banner.isShowing);
        Assert.Contains("ad shown: video", g.Do("press MiniGames Close"));
    }
}
