using System;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Issue 4: supermarket, kitchen inventory and feeding, through the house scene.
public class FoodTests : IDisposable
{
    readonly string prefs = Path.GetTempFileName();
    Game g;

    public FoodTests()
    {
        File.Delete(prefs);
        g = new Game(prefs);
    }

    public void Dispose()
    {
        Advertisement.Ready = true;
        File.Delete(prefs);
    }

    bool Shown(string name) { return g.Find(name).GetComponent<MeshRenderer>().enabled; }
    string Texture(string name) { return g.Find(name).GetComponent<Renderer>().material.mainTexture.name; }

    // Buys the shelf slots named (with coins added first), then goes back to the kitchen.
    string Buy(int coins, params string[] slots)
    {
        g.Get<CoinManager>().AddCoins(coins);
        g.Do("press RoomManager goToKitchen\ntap ClickOnFridge");
        foreach (var slot in slots)
            g.Do("tap " + slot);
        return g.Do("press RoomManager goToKitchen\nshow");
    }

    string Feed(string food)
    {
        return g.Do("drag " + food + " eatCollider\nwait 0.5\nshow");
    }

    [Fact]
    public void SupermarketShowsEachCategoryWithTitlePricesAndRestores()
    {
        var text = g.Do("press RoomManager goToKitchen\ntap ClickOnFridge\nshow");
        Assert.Contains("text FoodTypeDisplay: Desserts", text);
        Assert.Contains("text shelf1Price: 20", text);
        Assert.Contains("text shelf1Restors: +15%", text);
        Assert.Equal("food-desserts-1-Cake", Texture("foodShelf1_1"));
        Assert.Contains("text FoodTypeDisplay: Fast Food", g.Do("press FoodShelfManager NextShelf\npress FoodShelfManager NextShelf\nshow"));
        Assert.Contains("text FoodTypeDisplay: Desserts", g.Do("press FoodShelfManager PreviousShelf\npress FoodShelfManager PreviousShelf\nshow"));
        text = g.Do("press FoodShelfManager PreviousShelf\nshow");
        Assert.Contains("text FoodTypeDisplay: Potions", text);
        Assert.DoesNotContain("shelf1Price", text);
        Assert.Equal("Potions", g.Find("Background").GetComponent<Renderer>().material.name.Replace(" (Instance)", ""));
        Assert.Contains("text FoodTypeDisplay: Desserts", g.Do("press FoodShelfManager NextShelf\nshow"));
        Assert.Equal("BackStandard", g.Find("Background").GetComponent<Renderer>().material.name.Replace(" (Instance)", ""));
    }

    [Fact]
    public void BuyingTakesThePriceAndFillsTheCartUntilTheKitchen()
    {
        var text = g.Do("press RoomManager goToKitchen\ntap ClickOnFridge\ntap foodShelf1_1\nshow");
        Assert.Contains("text coinDisplaySupermarket: 20", text);
        Assert.Contains("audio GlobalSource: MoneyIma", text);
        Assert.Single(g.Get<FoodShelfManager>().foodInCart);
        text = g.Do("tap foodShelf1_1\nshow");
        Assert.Contains("text coinDisplaySupermarket: 20", text);
        Assert.Contains("animator foodShelf1_1: nemapare", text);
        Assert.True(g.Find("GiftPanelsupermaket").activeSelf);
        Assert.Single(g.Get<FoodShelfManager>().foodInCart);
        text = g.Do("key escape\nwait 0.5\nshow");
        Assert.Contains("Rooms: Kitchen", text);
        Assert.Empty(g.Get<FoodShelfManager>().foodInCart);
        Assert.Contains("text foodCount1: 1", text);
    }

    [Fact]
    public void WithoutAReadyVideoNoGiftPanelOpens()
    {
        Advertisement.Ready = false;
        g.Do("press RoomManager goToKitchen\ntap ClickOnFridge\ntap foodShelf1_1\ntap foodShelf1_1");
        Assert.False(g.Find("GiftPanelsupermaket").activeSelf);
    }

    [Fact]
    public void KitchenShowsBoughtFoodsWithCountsAcrossRestart()
    {
        Buy(100, "foodShelf1_1", "foodShelf1_1", "foodShelf3_1");
        g = g.Restart();
        var text = g.Do("press RoomManager goToKitchen\nshow");
        Assert.Contains("text foodCount1: 2", text);
        Assert.Contains("text foodCount2: 1", text);
        Assert.False(g.Find("foodContainer3").activeSelf);
        Assert.Equal("food-desserts-4-Cookie", Texture("food-desserts-4-Cookie"));
        Assert.Equal(g.Find("foodContainer2").transform, g.Find("food-desserts-4-Cookie").transform.parent);
        Assert.Equal("food", g.Find("food-desserts-1-Cake").tag);
    }

    [Fact]
    public void FeedingRaisesEatAndTakesOneOffTheCount()
    {
        Buy(100, "foodShelf1_1", "foodShelf1_1");
        g.Get<PlayerManager>().eat.SetValue(50);
        var text = Feed("food-desserts-1-Cake");
        Assert.True(g.Get<PlayerManager>().eat.value > 50);
        Assert.Contains("text foodCount1: 1", text);
        Assert.True(Shown("food-desserts-1-Cake"));
        Assert.Equal(g.Find("foodContainer1").transform.position, g.Find("food-desserts-1-Cake").transform.position);
    }

    [Fact]
    public void AFullPetRefusesAndTheFoodSlidesBack()
    {
        Buy(0, "foodShelf1_1");
        g.Get<PlayerManager>().eat.SetValue(96);
        Assert.Contains("animator Character: NoEat", g.Do("drag food-desserts-1-Cake eatCollider\nshow"));
        var text = g.Do("wait 1\nshow");
        Assert.Equal(96, g.Get<PlayerManager>().eat.value);
        Assert.Contains("text foodCount1: 1", text);
        Assert.Equal(g.Find("foodContainer1").transform.position, g.Find("food-desserts-1-Cake").transform.position);
    }
}
