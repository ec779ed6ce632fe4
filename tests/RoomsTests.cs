/*
 * Drives a scripted Game host through text commands and checks the scene that results. The checks
 * cover the room cycle, which room reopens after a restart, the rate prompt's start counter, the
 * saved name and outfit, the pause and focus handlers, the settings rewards, the shop and
 * mini-game panels, and small sound and animation behaviours. Each test gets a fresh Game over its
 * own temporary prefs file, which Dispose deletes. Most checks run a command script ending in show
 * and read one labelled line out of the printed dump. Persistence checks rely on what was saved
 * before Restart or a new Game still being there afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The house as the host builds it.
public class RoomsTests : IDisposable
{
    /// <summary>
    /// A unique temporary path for each test instance, so no two tests ever read or write the same
    /// saved prefs.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), "rooms-" + Guid.NewGuid() + ".prefs");
    Game g;

    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts from a first launch with
    /// empty prefs.
    /// </summary>
    public RoomsTests() { g = new Game(prefs); }
    public void Dispose() { File.Delete(prefs); }

    static string Line(string text, string start)
    {
        // Splits the dump into lines, trims trailing whitespace such as a stray carriage return,
        // and returns whatever follows the prefix on the first matching line, or null if none
        // matches. For example, "text coinDisplay: 50" with the prefix "text coinDisplay: " gives
        // "50".
        return text.Split('\n').Select(l => l.TrimEnd()).FirstOrDefault(l => l.StartsWith(start))?.Substring(start.Length);
    }
    /// <summary>
    /// The appended show makes the dump reflect the state after every command has run.
    /// </summary>
    string Show(string commands, string start) { return Line(g.Do(commands + "\nshow"), start); }
    /// <summary>
    /// With no commands this just reads the current rooms line; several open rooms come back
    /// comma-separated, as in "Kitchen, Supermarket".
    /// </summary>
    string Rooms(string commands = "") { return Show(commands, "Rooms: "); }
    /// <summary>
    /// activeInHierarchy is false whenever a parent is inactive, whereas some tests use activeSelf
    /// to check the object's own flag.
    /// </summary>
    bool On(string name) { return g.Find(name).activeInHierarchy; }
    RoomManager Room { get { return g.Get<RoomManager>(); } }
    Vector3 Pos(string name = "Character") { return g.Find(name).transform.position; }
    string State(string name = "Character") { return g.Find(name).GetComponent<Animator>().GetState(); }

    List<int> Built()
    {
        var built = new List<int>();
        var build = Runtime.SceneBuilder;
        // Wraps the current builder so that every scene index built afterwards is recorded and
        // then built as before, and the list fills in call order. A second call wraps the first
        // wrapper, so both lists are filled.
        Runtime.SceneBuilder = i => { built.Add(i); build(i); };
        return built;
    }

    [Fact]
    public void Boot_OpensTheLivingRoomOnAFirstLaunch()
    {
        var show = g.Do("show");
        // A first launch shows scene 1, only the living room, 50 coins and the character at the
        // living-room spot.
        Assert.Equal("1", Line(show, "scene "));
        Assert.Equal("livingRoom", Line(show, "Rooms: "));
        Assert.Equal("50", Line(show, "text coinDisplay: "));
        Assert.Equal(Room.CharacterLivingRoomPostion, Pos());
    }

    [Fact]
    public void Rooms_ArrowsWalkTheCycle_EachRoomDisablesItsOwnNeedButton()
    {
        var buttons = new[] { "PlayButton", "EatButton", "WcButton", "SleepButton" };
        // Each room is paired with the index of its own need button; going right from the living
        // room runs Kitchen, WC, BedRoom and back to livingRoom (index 0, PlayButton).
        foreach (var (room, own) in new[] { ("Kitchen", 1), ("WC", 2), ("BedRoom", 3), ("livingRoom", 0) })
        {
            Assert.Equal(room, Rooms("press RoomManager ChangeRoomR"));
            // Exactly one button is non-interactable in each room, and it is that room's own
            // button.
            Assert.Equal(new[] { buttons[own] }, buttons.Where(b => !g.Find(b).GetComponent<Button>().interactable));
        }
        // Left arrows walk the same cycle in reverse.
        foreach (var room in new[] { "BedRoom", "WC", "Kitchen", "livingRoom" })
            Assert.Equal(room, Rooms("press RoomManager ChangeRoomL"));
        // From the gym, the right arrow leaves the room unchanged.
        Assert.Equal("Gym", Rooms("press RoomManager goToGym\npress RoomManager ChangeRoomR"));
        // Tapping the fridge opens the supermarket while the kitchen stays listed.
        Assert.Equal("Kitchen, Supermarket", Rooms("press RoomManager goToKitchen\ntap ClickOnFridge"));
        Assert.Equal("PresvlacenjeRoom", Rooms("press RoomManager gotoPresvlacenje"));
    }

    [Fact]
    public void LastRoom_ReopensAfterARestart_ButNeverTheDressingRoom()
    {
        // The bedroom is the last room restorable here; after gotoPresvlacenje, the restart still
        // reopens BedRoom.
        g.Do("press RoomManager goToBedRoom\npress RoomManager gotoPresvlacenje");
        g = g.Restart();
        Assert.Equal("BedRoom", Rooms());
        // The game is quit before the prefs are edited, and a new Game over the same file then
        // reads the edited value at startup; a stored index of 5 falls back to the living room.
        g.Do("quit");
        PlayerPrefs.SetInt("lastLoadedRoom", 5);
        PlayerPrefs.Save();
        g = new Game(prefs);
        Assert.Equal("livingRoom", Rooms());
    }

    [Fact]
    public void RatePrompt_OpensOnTheThirdStartOnly_AndRateClosesIt()
    {
        // The first restart is the second start and shows no prompt.
        g = g.Restart();
        Assert.False(On("rateMenu"));
        g = g.Restart();
        // The third start shows the prompt and hides the character.
        Assert.True(On("rateMenu") && !g.Find("Character").activeSelf);
        g.Do("press RoomManager Rate");
        // Rate closes the prompt, shows the character again and stores rated as 1; later starts
        // stay quiet.
        Assert.True(!On("rateMenu") && On("Character") && PlayerPrefs.GetInt("rated") == 1);
        g = g.Restart();
        Assert.False(On("rateMenu"));
    }

    [Fact]
    public void RatePrompt_CounterRestartsAfterThePrompt_RateLaterWaitsFiveStarts_DontRateEndsIt()
    {
        g = g.Restart();
        g = g.Restart();
        // Showing the prompt at the third start resets the start counter to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("totalStarts"));
        g.Do("press RoomManager RateLater");
        Assert.False(On("rateMenu"));
        // After RateLater, the next four starts show nothing and the fifth brings the prompt back.
        for (int start = 0; start < 4; start++)
        {
            g = g.Restart();
            Assert.False(On("rateMenu"));
        }
        g = g.Restart();
        Assert.True(On("rateMenu"));
        g.Do("press RoomManager DontRate");
        // DontRate shows the character and stores dontRate as 1.
        Assert.True(On("Character") && PlayerPrefs.GetInt("dontRate") == 1);
    }

    [Fact]
    public void Name_IsKeptAndShownAtTheNextStartAndInTheSettings()
    {
        g.Do("type CharacterNameTextField Bob\npress RoomManager SaveName");
        g = g.Restart();
        Assert.Equal("Bob", Show("", "input CharacterNameTextField: "));
        // Text typed but not saved is replaced by the saved name when the settings open.
        Assert.Equal("Bob", Show("type CharacterNameTextField typo\npress Settingspan OpenSet", "input CharacterNameTextField: "));
    }

    [Fact]
    public void Outfits_SwitchAndComeBackAtTheNextStart()
    {
        // The odelo outfit is on at a first launch; Haljine swaps it for haljina, and the choice
        // survives a restart.
        Assert.True(On("odelo"));
        g.Do("press RoomManager Haljine");
        g = g.Restart();
        Assert.True(On("haljina") && !On("odelo"));
        g.Do("press RoomManager Odela");
        g = g.Restart();
        Assert.True(g.Find("odelo").activeSelf && !g.Find("haljina").activeSelf);
    }

    [Fact]
    public void Pause_EscapeSavesAndNoQuitRestoresTheRoom_QuitEnds()
    {
        // A key set just before escape must turn up in the prefs file, which shows that escape
        // writes the prefs to disk.
        PlayerPrefs.SetInt("probe", 1);
        g.Do("key escape");
        // The pause hides Play, switches the animator to Settings and moves the character to
        // PausePosition.
        Assert.True(On("QuitPanel") && !On("Play") && State() == "Settings" && Pos() == Room.PausePosition);
        Assert.Contains("probe", File.ReadAllText(prefs));
        g.Do("press RoomManager NoQuit");
        Assert.True(!On("QuitPanel") && Pos() == Room.CharacterLivingRoomPostion);
        // NoQuit brings back every listed HUD object.
        Assert.All(new[] { "Play", "Guitar", "WarderobeIcon", "Open", "ArrangeIcon", "Volume", "CoinsIcon", "MicObject" }, n => Assert.True(On(n)));
        Assert.Contains("Quit", g.Do("key escape\npress RoomManager Quit"));
        Assert.True(g.Ended);
    }

    [Fact]
    public void Pause_IgnoredWithTheMiniGamesOpen_InTheKitchen_SupermarketAndShopGoBack()
    {
        // With the mini-games open, escape opens no quit panel.
        g.Do("tap MiniGames\nkey escape");
        Assert.False(On("QuitPanel"));
        // In the kitchen, pausing, tapping the fridge and then NoQuit leaves only the kitchen
        // open, with the character at the kitchen spot and Play and MicObject still hidden.
        Assert.Equal("Kitchen", Rooms("press MiniGames Close\npress RoomManager goToKitchen\nkey escape\ntap ClickOnFridge\npress RoomManager NoQuit"));
        Assert.Equal(Room.CharacterKitchenPostion, Pos());
        Assert.False(On("Play") || On("MicObject"));
        // With the supermarket open, escape closes it within 0.3 s.
        Assert.Equal("Kitchen", Rooms("tap ClickOnFridge\nkey escape\nwait 0.3"));
        // With the shop open, escape closes the shop within 0.4 s and opens no pause panel.
        g.Do("press Ui OpenShop\nkey escape\nwait 0.4");
        Assert.False(On("ShopPanelMain") || On("QuitPanel"));
    }

    [Fact]
    public void Focus_LossLeavesArrangementAndSavesTheRoom_RegainRestoresIt()
    {
        // Arrangement mode is entered in the kitchen, so losing focus stores 1 as lastLoadedRoom.
        g.Do("press RoomManager goToKitchen\npress ArrangementManager ArrangementMode true");
        Assert.True(On("KitchenArrangementCanvas"));
        g.Do("focus false");
        Assert.False(g.Get<ArrangementManager>().isActiveArrangment || On("KitchenArrangementCanvas"));
        Assert.True(PlayerPrefs.GetInt("lastLoadedRoom") == 1 && State() == "Settings");
        Assert.Equal("Kitchen", Rooms("focus true"));
        // Regaining focus reopens the kitchen and returns the animator to 1_Idle.
        Assert.Equal("1_Idle", State());
    }

    [Fact]
    public void Settings_OpenClose_SocialRewardsOnce_AndLinks()
    {
        g.Do("press Settingspan OpenSet");
        Assert.True(On("SettingsPanel"));
        // Each social button is pressed twice: the link opens both times, but coins are paid only
        // once per button, so 50 becomes 150 in total.
        var text = g.Do("press Settingspan Instagram\npress Settingspan Instagram\npress Settingspan Facebook\npress Settingspan Facebook\nshow");
        Assert.Equal(2, text.Split('\n').Count(l => l.EndsWith("instagram.com/briroren_app/")));
        Assert.Equal(2, text.Split('\n').Count(l => l.EndsWith("facebook.com/brirorenapp/")));
        Assert.Equal("150", Line(text, "text coinDisplay: "));
        Assert.False(On("instagramcoins") || On("facebookcoins"));
        Assert.Contains("OpenURL https://sites.google.com/view/brirorens/", g.Do("press Settingspan Privacy"));
        Assert.Contains("OpenURL market://details?id=com.bob.tallking.game", g.Do("press Settingspan BobOpen"));
        g.Do("press Settingspan QuitSettings");
        Assert.False(On("SettingsPanel"));
        g = g.Restart();
        // The reward icons stay hidden after a restart.
        Assert.False(g.Find("instagramcoins").activeSelf);
    }

    [Fact]
    public void Shop_PanelsFollowTheFlags()
    {
        g.Do("press Ui OpenShop\npress Ui OpenBuy");
        // Opening the shop hides the Rooms object and the gym icon.
        Assert.True(On("ShopPanelMain") && On("BuyCoinsPanel") && On("OpenFreeCoinsPanel"));
        Assert.False(g.Find("Rooms").activeSelf || On("GoToGymIcon"));
        // The closing takes effect only after the 0.2 s wait; the living room and the gym icon
        // then come back.
        g.Do("press Ui CloseBUYfree\nwait 0.2");
        Assert.False(g.Find("ShopPanelMain").activeSelf || g.Find("BuyCoinsPanel").activeSelf);
        Assert.True(On("livingRoom") && On("GoToGymIcon"));
        // After OpenFree, closing the main panel in the kitchen leaves BuyCoinsPanel set active,
        // and the gym icon stays hidden outside the living room.
        g.Do("press Ui OpenFree\npress RoomManager goToKitchen\npress Ui OpenShop\npress Ui CloseMain\nwait 0.2");
        Assert.True(g.Find("BuyCoinsPanel").activeSelf);
        Assert.False(On("GoToGymIcon"));
    }

    [Fact]
    public void MiniGames_PanelOpensAndCloses_TheListShowsOneEntry()
    {
        g.Do("tap MiniGames");
        // Opening the panel hides the HUD canvas.
        Assert.True(On("MiniGamePanel") && !On("HudCanvas"));
        foreach (var f in new[] { "F3", "F5", "F1" })
        {
            // f[1] is the digit, so pressing F3 must leave f3 as the only visible entry among f1
            // to f5.
            g.Do("press Minigamelist " + f);
            Assert.Equal(new[] { "f" + f[1] }, new[] { "f1", "f2", "f3", "f4", "f5" }.Where(On));
        }
        g.Do("press MiniGames Close");
        Assert.False(On("MiniGamePanel"));
        // The panel's animator reaches the MiniGame state within 0.4 s.
        g.Do("press MiniGames OpenMiniButton\nwait 0.4");
        Assert.True(On("MiniGamePanel") && State("MiniGamePanel") == "MiniGame");
        g.Do("press RoomManager Exit");
        // Exit both hides the panel and stores 0 as OpenMini.
        Assert.True(!On("MiniGamePanel") && PlayerPrefs.GetInt("OpenMini") == 0);
        // Open at quit, closed at the next start: ArrangementManager.Startup calls RoomManager.Exit.
        g.Do("tap MiniGames");
        g = g.Restart();
        Assert.False(On("MiniGamePanel"));
    }

    [Fact]
    public void MiniGames_AreBlockedAtSleep10OrAsleep_TheHintShowsBelow10()
    {
        var player = g.Get<PlayerManager>();
        // A sleep value of 10 already blocks the panel, and the hint stays hidden.
        player.sleep.SetValue(10);
        g.Do("tap MiniGames");
        Assert.False(On("MiniGamePanel") || On("SleepPotion"));
        // At 5 the panel stays blocked, the SleepPotion hint appears and it is gone again within 2
        // s.
        player.sleep.SetValue(5);
        g.Do("tap MiniGames");
        Assert.True(On("SleepPotion"));
        g.Do("wait 2");
        Assert.False(On("SleepPotion"));
        // Even at a sleep value of 50, a character that is not awake cannot open the panel.
        player.sleep.SetValue(50);
        player.isAwake = false;
        g.Do("tap MiniGames");
        Assert.False(On("MiniGamePanel"));
    }

    [Fact]
    public void MiniGames_ButtonsSaveAndLoadTheirScenes_AndTheHouseComesBack()
    {
        // Each button is paired with the scene index it must build first.
        foreach (var (button, scene) in new[] { ("GameMiniMAnager OpenColor", 2), ("GameMiniMAnager Numbershoter", 3), ("GameMiniMAnager Dropbox", 4),
            ("GameMiniMAnager towerjump", 5), ("GameMiniMAnager Mole", 6), ("minigameList OpenCircleGame", 2), ("minigameList OpenTapAndJump", 3),
            ("minigameList CloseGameList", 0), ("test OpenTest", 6), ("test LoadTest", 0) })
        {
            // Every case starts over from empty prefs, so no earlier case's saved values leak in.
            File.Delete(prefs);
            g = new Game(prefs);
            g.Get<PlayerManager>().play.SetValue(42);
            var built = Built();
            g.Do("tap MiniGames\npress " + button + "\nwait 0.4");
            Assert.Equal(scene, built[0]);
            // For buttons that build scenes 0, 2 or 4 the loaded level ends up at 1; for the
            // others it stays on the built scene. For example, Dropbox builds 4 and ends on 1.
            Assert.Equal(new[] { 0, 2, 4 }.Contains(scene) ? 1 : scene, Application.loadedLevel);
            // The play value set before the button press must already be saved to prefs when the
            // scene changes.
            Assert.Equal(42, PlayerPrefs.GetFloat("play"));
        }
        Assert.Equal(42, g.Get<PlayerManager>().play.value);
        var seven = Built();
        Assert.Equal("WC", Rooms("press RoomManager goToWC\ntap gotosminka\nwait 0.1"));
        // gotosminka builds scene 7 and then 1, and the WC is open again afterwards.
        Assert.Equal(new[] { 7, 1 }, seven);
    }

    [Fact]
    public void SmallParts_Sounds()
    {
        // The dump line gives the clip name, a number and the pitch; PlayAnim_2 plays at pitch 1.
        Assert.Equal("Anim_2 1 s pitch 1", Show("press Character PlayAnim_2", "audio Character: "));
        var show = g.Do("tap headCollider\nshow");
        Assert.Equal("HeadTouch", Line(show, "animator Character: "));
        Assert.StartsWith("Anim_1 ", Line(show, "audio Character: "));
        Assert.StartsWith("a3 ", Show("press UISOUND Play3", "audio UISOUND: "));
        Assert.StartsWith("CoinSound ", Show("press UISoundPlayer PlayCoinSound", "audio UISoundPlayer: "));
        var anim = g.Find("Character").GetComponent<Animator>();
        // After three BrojacZaDve presses, brojacanim is back at 0 and Vrati is set.
        g.Do("press Character BrojacZaDve\npress Character BrojacZaDve\npress Character BrojacZaDve");
        Assert.True(anim.GetInteger("brojacanim") == 0 && anim.GetBool("Vrati"));
        // When PlayDrink is pressed twice, the last clip heard is Anim_17.
        Assert.StartsWith("Anim_17 ", Show("press Character PlayDrink\npress Character PlayDrink", "audio Character: "));
    }

    [Fact]
    public void SmallParts_IconsMicrophoneToggleAndScratches()
    {
        g.Do("press Iconclick Klik\nwait 0.3");
        // Klik in the living room leaves Iconclick at pocetno, while in the kitchen it reaches
        // kliknuto.
        Assert.Equal("pocetno", State("Iconclick"));
        g.Do("press RoomManager goToKitchen\npress Iconclick Klik\nwait 0.3");
        Assert.Equal("kliknuto", State("Iconclick"));
        // Each Volume tap toggles MasterVolume, first to -80 and then to -3.9.
        Assert.Contains("MasterVolume -80", Show("tap Volume", "mixer Mixer: "));
        Assert.Contains("MasterVolume -3.9", Show("tap Volume", "mixer Mixer: "));
        // A left-hand tap in the living room shows Grebe within 2.1 s.
        g.Do("press RoomManager goToLivingRoom\ntap handColliderLeft\nwait 2.1");
        Assert.True(On("Grebe"));
        g.Do("press Grebe GrebeDestroy");
        Assert.False(On("Grebe"));
    }

    [Fact]
    public void SmallParts_ToyNeckShadowStrokaAndPlates()
    {
        var toy = g.Find("Moving").GetComponent<Rigidbody>();
        // The Moving toy starts out falling below a height of 2.5 and has stopped within 0.6 s,
        // checked to four decimals.
        Assert.True(toy.transform.position.y < 2.5f && toy.velocity.y < 0);
        g.Do("wait 0.6");
        Assert.Equal(0, toy.velocity.y, 4);
        var neck = g.Find("Neck").transform;
        g.Do("click 900 1500");
        var look = neck.rotation;
        g.Do("click 100 1700");
        // A click at a different screen point turns the neck.
        Assert.NotEqual(look, neck.rotation);
        look = neck.rotation;
        g.Find("Character").GetComponent<Animator>().Play("Rep");
        g.Do("click 900 1500");
        // While the Rep state plays, clicks leave the neck where it was.
        Assert.Equal(look, neck.rotation);
        Vector3 shadow = Pos("ShadowScript"), foot = Pos("touchFoot");
        g.Do("key escape");
        var moved = Pos("touchFoot") - foot;
        // Escape lowers touchFoot; the shadow follows the foot's x and z movement but keeps its
        // height, within 1e-4.
        Assert.True(moved.y < 0 && (shadow + new Vector3(moved.x, 0, moved.z) - Pos("ShadowScript")).magnitude < 1e-4f);
        // A first launch stores 100 as StrokaLevel1.
        Assert.Equal(100, PlayerPrefs.GetInt("StrokaLevel1"));
        g.Do("press RoomManager NoQuit\npress RoomManager goToKitchen");
        // slikaplus shows in the kitchen until the food shelf is tapped in the supermarket.
        Assert.True(On("slikaplus"));
        g.Do("tap ClickOnFridge\ntap foodShelf1_1\npress RoomManager goToKitchen\nwait 0.05");
        Assert.False(On("slikaplus"));
        // A saved level goes on falling from where it was.
        g.Do("quit");
        PlayerPrefs.SetInt("StrokaLevel1", 50);
        PlayerPrefs.Save();
        g = new Game(prefs);
        // 50 is read at the next start and is stored as 49 by the time the constructor returns.
        Assert.Equal(49, PlayerPrefs.GetInt("StrokaLevel1"));
    }
}
