/*
 * Drives the house scene through a Game built on a temporary preferences file. Each test sends
 * text commands (press, tap, drag, key, wait, show) and checks the returned screen text, scene
 * objects and manager state. Market, Buy and Feed share one route: from the kitchen, the fridge
 * opens the supermarket, and going back to the kitchen turns the cart into food counts in
 * containers. Each test gets a new Game from the constructor, and Dispose deletes the file and
 * sets the static Advertisement.Ready back to true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Supermarket, kitchen inventory and feeding, through the house scene.
public class FoodTests : IDisposable
{
    /// <summary>
    /// GetTempFileName creates the file; the constructor deletes it so the Game is handed a path
    /// with no file behind it.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();
    /// <summary>
    /// Not readonly, because tests that restart replace it with the Game returned by Restart.
    /// </summary>
    Game g;

    public FoodTests()
    {
        File.Delete(prefs);
        g = new Game(prefs);
    }

    public void Dispose()
    {
        // WithoutAReadyVideoNoGiftPanelOpens sets this static flag to false, so it is put back for
        // whatever runs next.
        Advertisement.Ready = true;
        File.Delete(prefs);
    }

    /// <summary>
    /// Read through the current g on each use, so after a restart it returns the new game's player.
    /// </summary>
    PlayerManager Pet { get { return g.Get<PlayerManager>(); } }
    /// <summary>
    /// Reads the MeshRenderer's enabled flag rather than activeSelf; shelf slots are asserted
    /// hidden or shown this way.
    /// </summary>
    bool Shown(string name) { return g.Find(name).GetComponent<MeshRenderer>().enabled; }
    /// <summary>
    /// Foods are identified by texture name, which the assertions compare with IDs such as
    /// food-desserts-1-Cake.
    /// </summary>
    string Texture(string name) { return g.Find(name).GetComponent<Renderer>().material.mainTexture.name; }

    string Market(string commands)
    {
        return g.Do("press RoomManager goToKitchen\ntap ClickOnFridge\n" + commands);
    }

    // Adds the coins, runs the supermarket commands (taps on shelf slots), goes back to the kitchen.
    string Buy(int coins, string commands)
    {
        // Adds to the starting balance of 50. One 20-coin dessert leaves 30, as
        // BuyingTakesThePriceAndFillsTheCartUntilTheKitchen shows, so Buy(0, ...) spends only
        // those 50.
        g.Get<CoinManager>().AddCoins(coins);
        Market(commands);
        // Going back to the kitchen empties the cart into the kitchen, so this show output holds
        // the foodCount texts.
        return g.Do("press RoomManager goToKitchen\nshow");
    }

    // Drags the food to the mouth (eatCollider is inactive until the food is touched).
    string Feed(string food, string then = "wait 1.5\nshow")
    {
        // Turns the mouth collider's world position into screen pixels so the drag ends over it.
        var at = Camera.main.WorldToScreenPoint(g.Find("eatCollider").transform.position);
        // Invariant formatting writes the coordinates with a dot decimal separator in any culture,
        // so the command keeps two numbers. The default 1.5 s wait is long enough for the food to
        // be eaten or to slide back.
        return g.Do(FormattableString.Invariant($"drag {food} {at.x} {at.y}\n{then}"));
    }

    [Fact]
    public void SupermarketShowsEachCategoryWithTitlePricesAndRestores()
    {
        // Desserts is the first category. Its shelf 1 costs 20 and its shelf 3 restores +5%.
        var text = Market("show");
        Assert.Contains("text FoodTypeDisplay: Desserts", text);
        Assert.Contains("text shelf1Price: 20", text);
        Assert.Contains("text shelf3Restors: +5%", text);
        Assert.Equal("food-desserts-1-Cake", Texture("foodShelf1_1"));
        // Two NextShelf presses from Desserts (index 0) reach Fast Food (index 2), whose first
        // shelf holds a single item.
        Assert.Contains("text FoodTypeDisplay: Fast Food", g.Do("press FoodShelfManager NextShelf\npress FoodShelfManager NextShelf\nshow"));
        // A lone item on a shelf moves to the middle slot.
        Assert.Equal(new[] { false, true, false }, new[] { Shown("foodShelf1_1"), Shown("foodShelf1_2"), Shown("foodShelf1_3") });
        Assert.Equal("food-fast-food-1-Burger", Texture("foodShelf1_2"));
        // Four more presses give index 6, Potions, the seventh and last category. It has its own
        // background and no price label on shelf 1.
        Assert.Contains("text FoodTypeDisplay: Potions", g.Do("press FoodShelfManager NextShelf\npress FoodShelfManager NextShelf\npress FoodShelfManager NextShelf\npress FoodShelfManager NextShelf\nshow"));
        Assert.StartsWith("Potions", g.Find("Background").GetComponent<Renderer>().material.name);
        Assert.False(g.Find("ShelfPrice1").activeSelf);
        // One more NextShelf wraps from 6 back to 0, and PreviousShelf wraps from 0 back to
        // Potions.
        Assert.Contains("text FoodTypeDisplay: Desserts", g.Do("press FoodShelfManager NextShelf\nshow"));
        Assert.StartsWith("BackStandard", g.Find("Background").GetComponent<Renderer>().material.name);
        Assert.Contains("text FoodTypeDisplay: Potions", g.Do("press FoodShelfManager PreviousShelf\nshow"));
    }

    [Fact]
    public void BuyingTakesThePriceAndFillsTheCartUntilTheKitchen()
    {
        // 50 − 20 = 30. The purchase also plays MoneyIma and puts one food in the cart.
        var text = Market("tap foodShelf1_1\nshow");
        Assert.Contains("text coinDisplaySupermarket: 30", text);
        Assert.Contains("audio GlobalSource: MoneyIma", text);
        Assert.Single(g.Get<FoodShelfManager>().foodInCart);
        // The second tap pays (30 − 20 = 10). The third can't pay, so the slot plays nemapare and
        // the gift panel opens, while the cart stays at 2.
        text = g.Do("tap foodShelf1_1\ntap foodShelf1_1\nshow");
        Assert.Contains("text coinDisplaySupermarket: 10", text);
        Assert.Contains("animator foodShelf1_1: nemapare", text);
        Assert.True(g.Find("GiftPanelsupermaket").activeSelf);
        Assert.Equal(2, g.Get<FoodShelfManager>().foodInCart.Count);
        // Escape leaves the supermarket for the kitchen and moves both cakes from the cart into
        // the count.
        text = g.Do("key escape\nwait 0.5\nshow");
        Assert.Contains("Rooms: Kitchen", text);
        Assert.Empty(g.Get<FoodShelfManager>().foodInCart);
        Assert.Contains("text foodCount1: 2", text);
        // Escape held for several frames returns to the kitchen once.
        g.Do("tap ClickOnFridge");
        // Set directly on Input so the key stays down through every frame of the 0.1 s wait. The
        // outputs of both waits are joined to count the ad lines.
        Input.SetKey(KeyCode.Escape, true);
        text = g.Do("wait 0.1");
        Input.SetKey(KeyCode.Escape, false);
        text += g.Do("wait 0.5");
        Assert.Single(text.Split('\n'), l => l == "ad shown: video");
    }

    [Fact]
    public void ABoughtFoodTappedInTheSupermarketIsNotEaten()
    {
        // At eat 50 the pet has room, so a food left uneaten is explained by being in the
        // supermarket.
        Pet.eat.SetValue(50);
        Market("tap foodShelf3_1\ntap foodPrefab(Clone)\nwait 1");
        Assert.True(Shown("foodPrefab(Clone)"));
    }

    [Fact]
    public void KitchenShowsBoughtFoodsWithCountsAcrossRestart()
    {
        // Two cakes and a cookie, paid from 150 coins. After Restart the counts can only come from
        // the saved file.
        Buy(100, "tap foodShelf1_1\ntap foodShelf1_1\ntap foodShelf3_1");
        g = g.Restart();
        var text = g.Do("press RoomManager goToKitchen\nshow");
        Assert.Contains("text foodCount1: 2", text);
        Assert.Contains("text foodCount2: 1", text);
        // Two kinds fill two containers, so the third container stays inactive.
        Assert.False(g.Find("foodContainer3").activeSelf);
        Assert.Equal("food-desserts-4-Cookie", Texture("food-desserts-4-Cookie"));
        // Each bought food is parented to its container: the cookie, the second kind, goes under
        // container 2.
        Assert.Equal(g.Find("foodContainer2").transform, g.Find("food-desserts-4-Cookie").transform.parent);
        Assert.Equal("food", g.Find("food-desserts-1-Cake").tag);
    }

    [Fact]
    public void FeedingRaisesEatTakesOneOffAndTheNextFoodFillsAnEmptiedSlot()
    {
        Buy(100, "tap foodShelf1_1\ntap foodShelf1_1\ntap foodShelf3_1");
        Pet.eat.SetValue(50);
        // Eat 50 plus the cake's 15 gives 65, and the count drops to 1. The remaining cake sits
        // back on its container's position.
        var text = Feed("food-desserts-1-Cake");
        Assert.Equal(65, Pet.eat.value);
        Assert.Contains("text foodCount1: 1", text);
        Assert.Equal(g.Find("foodContainer1").transform.position, g.Find("food-desserts-1-Cake").transform.position);
        Pet.eat.SetValue(50);
        // The last cake is eaten and destroyed, so Find returns null. The cookie moves up into
        // container 1 and container 2 is deactivated.
        text = Feed("food-desserts-1-Cake");
        Assert.Null(g.Find("food-desserts-1-Cake"));
        Assert.Equal(g.Find("foodContainer1").transform, g.Find("food-desserts-4-Cookie").transform.parent);
        Assert.False(g.Find("foodContainer2").activeSelf);
    }

    [Fact]
    public void AFullPetRefusesAndTheFoodSlidesBack()
    {
        Buy(0, "tap foodShelf1_1");
        // 96 counts as full. Feed only shows here, so the NoEat state is caught before the 1.5 s
        // wait, after which eat is still 96 and the cake is back in place.
        Pet.eat.SetValue(96);
        Assert.Contains("animator Character: NoEat", Feed("food-desserts-1-Cake", "show"));
        var text = g.Do("wait 1.5\nshow");
        Assert.Equal(96, Pet.eat.value);
        Assert.Contains("text foodCount1: 1", text);
        Assert.Equal(g.Find("foodContainer1").transform.position, g.Find("food-desserts-1-Cake").transform.position);
    }

    [Fact]
    public void PotionsFillTheirNeedsAndDrinksGoDownBelowSleep95()
    {
        // PreviousShelf from Desserts opens Potions. Four potions are bought from 750 coins.
        Buy(700, "press FoodShelfManager PreviousShelf\ntap foodShelf1_1\ntap foodShelf1_2\ntap foodShelf2_2\ntap foodShelf3_2");
        Pet.sleep.SetValue(40);
        Feed("food-potions-4-Sleep-Potion");
        Assert.Equal(100, Pet.sleep.value);
        Pet.play.SetValue(10);
        Feed("food-potions-1-Energy-Potion");
        Assert.Equal(100, Pet.play.value);
        Pet.eat.SetValue(50);
        Feed("food-potions-2-Hungry-Potion");
        Assert.Equal(100, Pet.eat.value);
        Pet.play.SetValue(10);
        Pet.wc.SetValue(20);
        // The Max Potion brings all four needs to 100. It was the only one bought, so its object
        // is gone afterwards.
        Feed("food-potions-3-Max-Potion");
        Assert.Equal(new float[] { 100, 100, 100, 100 }, new[] { Pet.play.value, Pet.eat.value, Pet.wc.value, Pet.sleep.value });
        Assert.Null(g.Find("food-potions-3-Max-Potion"));

        // The supermarket reopens on Potions, the category last shown, so two NextShelf presses
        // pass Desserts and land on Drinks.
        Buy(0, "press FoodShelfManager NextShelf\npress FoodShelfManager NextShelf\ntap foodShelf1_1\ntap foodShelf1_1");
        // With sleep still 100 from the potions, the coffee is not drunk and the count stays 2. At
        // sleep 50 it is drunk and the count falls to 1.
        Feed("food-drinks-1-Coffee");
        Assert.Contains("text foodCount1: 2", g.Do("show"));
        Pet.sleep.SetValue(50);
        Feed("food-drinks-1-Coffee");
        Assert.Contains("text foodCount1: 1", g.Do("show"));
    }

    [Fact]
    public void ShelfHidingUsesEachShelfsOwnCount()
    {
        // Potions: one item on shelf 3; its own count hides slot 2, so the lone item is centred.
        Market("press FoodShelfManager PreviousShelf");
        // Shelf 3 holds one potion, centred in slot 2. Shelf 1 holds two, so only its third slot
        // is hidden.
        Assert.Equal(new[] { false, true, false }, new[] { Shown("foodShelf3_1"), Shown("foodShelf3_2"), Shown("foodShelf3_3") });
        Assert.Equal("food-potions-4-Sleep-Potion", Texture("foodShelf3_2"));
        Assert.Equal(new[] { true, true, false }, new[] { Shown("foodShelf1_1"), Shown("foodShelf1_2"), Shown("foodShelf1_3") });
        // Drinks with two foods on shelves 2 and 3, after the desserts: the third slots are hidden.
        Managers.Database.GetFoodList("drinks").RemoveAll(f => f.ID == "food-drinks-8-Cocoa" || f.ID == "food-drinks-7-Strawberry-Juice");
        g.Do("press FoodShelfManager NextShelf\npress FoodShelfManager NextShelf");
        Assert.Equal(new[] { true, true, false }, new[] { Shown("foodShelf2_1"), Shown("foodShelf2_2"), Shown("foodShelf2_3") });
        Assert.Equal(new[] { true, true, false }, new[] { Shown("foodShelf3_1"), Shown("foodShelf3_2"), Shown("foodShelf3_3") });
    }

    // In each category but the potions, shelves 2 and 3 are full and every slot shown sells its
    // own food, one a slot, at the price and restore value its shelf's labels show.
    [Fact]
    public void EveryShownSlotSellsItsOwnFoodAtItsShelfsLabels()
    {
        Market("");
        // Six categories starting at Desserts, which stops just before Potions.
        for (int c = 0; c < 6; c++)
        {
            var ids = new HashSet<string>();
            for (int r = 1; r <= 3; r++)
                for (int i = 1; i <= 3; i++)
                {
                    string slot = "foodShelf" + r + "_" + i;
                    // Only shelf 1 may hide slots. Outside Potions, shelves 2 and 3 always show
                    // all three.
                    if (!Shown(slot)) { Assert.Equal(1, r); continue; }
                    var food = g.Find(slot).GetComponent<Stores.BuyFood>().food;
                    // HashSet.Add returns false on a repeat, so this fails if a food appears in
                    // two slots of one category.
                    Assert.True(ids.Add(Texture(slot)));
                    Assert.Equal(Texture(slot), food.ID);
                    Assert.Equal(g.Find("shelf" + r + "Price").GetComponent<TextMesh>().text, "" + food.Price);
                    Assert.Equal(g.Find("shelf" + r + "Restors").GetComponent<TextMesh>().text, "+" + food.Restors + "%");
                }
            g.Do("press FoodShelfManager NextShelf");
        }
    }

    [Fact]
    public void WithoutAReadyVideoNoGiftPanelOpens()
    {
        Advertisement.Ready = false;
        Market("tap foodShelf1_1\ntap foodShelf1_1");
        Assert.False(g.Find("GiftPanelsupermaket").activeSelf);
    }
}
