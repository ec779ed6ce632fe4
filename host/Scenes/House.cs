using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // Scene 1: the house, with every manager and every house script on its object. Objects are
        // named after the fields that point at them; panels the code hides at start start hidden.
        static void House(SceneKit k)
        {
            var cam = k.Obj("Main Camera");
            cam.tag = "MainCamera";
            k.Add<Camera>(cam).orthographic = true;
            cam.transform.position = new Vector3(0, 0, -10);

            var managers = k.Obj("Managers");
            k.Add<Managers>(managers);
            k.Add<DatabaseManager>(managers);
            k.Add<PlayerManager>(managers);
            k.Add<CoinManager>(managers);
            k.Add<LevelManager>(managers);
            k.Add<InventoryManager>(managers);
            var room = k.Add<RoomManager>(managers);
            k.Add<ArrangementManager>(managers);
            k.Add<WardrobeMenager>(managers);
            k.Add<FoodShelfManager>(managers);
            room.GlobalAudioSource = k.Add<AudioSource>(managers);

            HouseRooms(k, room);
            HouseUi(k, room);
            HouseCharacter(k, room);

            HouseNeeds(k);
            HouseItems(k);
            HouseFood(k);
            HouseTalk(k);
            HouseBath(k);
            k.AutoFill();
        }

        static void HouseRooms(SceneKit k, RoomManager room)
        {
            // At load only the bedroom shows: there RoomManager finds the lamp by name when the pet
            // sleeps, the first launch and the goTo methods switch the rooms, and goToBedRoom
            // leaves the other rooms as they are when the bedroom already shows.
            var rooms = k.Obj("Rooms");
            var living = k.Obj("livingRoom", rooms, false);
            var kitchen = k.Obj("Kitchen", rooms, false);
            var wc = k.Obj("WC", rooms, false);
            var bed = k.Obj("BedRoom", rooms);
            var gym = k.Obj("Gym", rooms, false);
            var market = k.Obj("Supermarket", rooms, false);
            k.Obj("PresvlacenjeRoom", rooms, false);
            k.Obj("Showersoba", rooms, false);

            // Living room: the name tag, a floating toy and the guitar.
            room.CharacterNameTextField = k.Add<InputField>(k.Obj("CharacterNameTextField", living));
            var toy = k.Obj("Moving", living);
            k.Add<Rigidbody>(toy);
            k.Add<Moving>(toy);
            toy.transform.position = new Vector3(1.8f, 2.5f, 0);

            // Kitchen: the fridge opens the supermarket; a "+" shows while no food is there (HouseFood).
            var fridge = k.Obj("ClickOnFridge", kitchen);
            fridge.transform.position = new Vector3(-2, 0.5f, 0);
            Box(k, fridge, new Vector3(1.2f, 3, 1));
            k.Add<ClickOnFridge>(fridge);
            var plates = k.Add<Checkfood>(k.Obj("Checkfood", kitchen));
            plates.slikaplus = k.Obj("slikaplus", plates.gameObject);

            // WC: the shower curtain and its two stops, the door, the shower, the cup, the mirror.
            var curtainOpen = k.Obj("ZavesaOtvorena", wc);
            curtainOpen.transform.position = new Vector3(-2.4f, 1, 0);
            var curtainShut = k.Obj("ZavesaZatvorena", wc);
            curtainShut.transform.position = new Vector3(-0.8f, 1, 0);
            room.ZavesaOtvorena = curtainOpen.transform;
            room.ZavesaZatvorena = curtainShut.transform;
            k.Obj("Zavesa", wc).transform.position = curtainOpen.transform.position;
            room.vrata = Box(k, k.Obj("vrata", wc), new Vector3(1, 3, 1));
            var shower = k.Obj("Shower", wc);
            shower.transform.position = new Vector3(-1.6f, 0.5f, 0);
            Box(k, k.Obj("gotoshower", shower), new Vector3(1.5f, 3, 1));
            k.Add<gotoshower>(k.Obj("gotoshower"));
            foreach (var name in new[] { "kapljice", "sapunicaslika", "svetlokada" })
                k.Obj(name, wc, false);
            var water = k.Obj("ShowerEffect", wc, false);
            k.Add<ParticleSystem>(water);
            k.Add<Destroy>(water);
            k.Add<Destroy.ParticleCollision>(water);
            k.Obj("wccamera", wc);
            var cup = k.Obj("solja", wc);
            cup.transform.position = new Vector3(1.6f, -0.2f, 0);
            Box(k, cup, new Vector3(0.5f, 0.5f, 0.5f));
            k.Add<solja>(cup);
            var mirror = k.Obj("gotosminka", wc);
            mirror.transform.position = new Vector3(1.5f, 2, 0);
            Box(k, mirror, new Vector3(1, 1.4f, 1));
            k.Add<gotosminka>(mirror);

            // Bedroom: the lamp (LightToggle, found by name by RoomManager) and its switch.
            var lamp = k.Obj("LampScript", bed);
            lamp.transform.position = new Vector3(1.9f, 1.2f, 0);
            k.Add<SphereCollider>(lamp);
            // Off at load: LightToggle.Start sets it from the pet's state, and a Toggle before that
            // (a room's goTo while the pet sleeps) finds it as a sleeping pet left it.
            k.Add<Light>(lamp).enabled = false;
            Sound(k, lamp, "LampSwitch", false);
            var light = k.Add<LightToggle>(lamp);
            light.lamp = k.Add<Animator>(lamp);
            light.moreLights = new Light[0];
            k.Obj("blackscreen", bed, false);
            var switchObj = k.Obj("Lampa", bed);
            switchObj.transform.position = new Vector3(-2.2f, 0.8f, 0);
            var lampa = k.Add<Lampa>(switchObj);
            lampa.light = light;
            // The switch keeps its own collider; kolajderlampa is the lamp's, which it switches off
            // when it wakes a pet that has not slept enough.
            k.Add<SphereCollider>(switchObj);
            lampa.kolajderlampa = lamp.GetComponent<SphereCollider>();
            room.Prekidac = k.Add<Button>(switchObj);

            // Gym: the two weights.
            k.Obj("Tegovi1", gym, false);
            k.Obj("Tegovi2", gym, false);

            k.Add<TextMesh>(k.Obj("coinDisplaySupermarket", market));
            k.Add<Stroksi>(k.Obj("Stroksi")).DecSpeed = 5;
        }

        static void HouseUi(SceneKit k, RoomManager room)
        {
            var canvas = k.Obj("Canvas");
            var hud = k.Obj("HUD", canvas);
            room.PlayButton = k.Add<Button>(k.Obj("PlayButton", hud));
            room.EatButton = k.Add<Button>(k.Obj("EatButton", hud));
            room.WcButton = k.Add<Button>(k.Obj("WcButton", hud));
            room.SleepButton = k.Add<Button>(k.Obj("SleepButton", hud));
            // The highlights and percentages start as the bedroom, shown at load, has them.
            foreach (var name in new[] { "playHighLight", "eatHighLight", "wcHighLight", "sleepHighLight", "GymLight" })
                k.Obj(name, hud, name == "sleepHighLight");

            // Top bar: settings, coins, shop, the room dots.
            var top = k.Obj("HudCanvas", canvas);
            var coins = k.Obj("CoinsIcon", top);
            k.Add<Text>(k.Obj("coinDisplay", coins));
            k.Add<Ui>(k.Obj("Ui", top));
            k.Add<Settingspan>(k.Obj("Settingspan", top));
            foreach (var name in new[] { "pr", "dr", "tr", "ce" })
                k.Obj(name, top, name == "pr");

            // Bottom icons.
            var icons = k.Obj("HudIkoniceDole", canvas);
            foreach (var name in new[] { "ArrangeIcon", "WarderobeIcon", "Open", "Play", "Guitar", "GoToGymIcon", "MicObject" })
                k.Obj(name, icons);
            k.Obj("TrakaIcon", icons, false);
            k.Obj("TegoviIcon", icons, false);
            // The sound toggle (on: muted) calls ToogleSound; one mixer holds the game's volumes.
            var volume = k.Obj("Volume", icons);
            k.Add<AudioSource>(volume);
            var sound = k.Add<MicControlC>(volume);
            sound.isSoundOn = k.Add<Toggle>(volume);
            sound.isSoundOn.isOn = false;
            sound.isSoundOn.onValueChanged.AddListener(on => sound.ToogleSound());
            sound.mixer = k.Add<PlayerManager>(k.Obj("Managers")).KarakterZvuk = new AudioMixer { name = "Mixer" };
            var icon = k.Obj("Iconclick", icons);
            k.Add<Iconclick>(icon).anima = k.Add<Animator>(icon);

            // The mini-game console icon, shown in the living room.
            var console = k.Obj("MiniGames", k.Obj("minigamehud", canvas));
            var mini = k.Add<MiniGames>(console);
            mini.ovaj = k.Add<BoxCollider2D>(console);
            room.konzola = mini.ovaj;

            k.Add<AudioSource>(k.Obj("UISOUND", canvas));
            k.Add<UISOUND>(k.Obj("UISOUND"));
            k.Add<AudioSource>(k.Obj("UISoundPlayer", canvas));
            k.Add<UISoundPlayer>(k.Obj("UISoundPlayer"));

            // Panels, hidden until the code opens them.
            foreach (var name in new[] { "QuitPanel", "rateMenu", "SettingsPanel", "MiniGamePanel", "ShopPanelMain", "Giftpanel", "GiftPanelsupermaket",
                "WarderobeCanvas", "livingRoomArrangementCanvas", "KitchenArrangementCanvas", "BedRoomArrangementCanvas", "WCArrangementCanvas",
                "GymArrangmentCanvas", "levelUpCanvas", "SleepPotion" })
                k.Obj(name, canvas, false);
            var settings = k.Get("SettingsPanel");
            var set = k.Get("Settingspan").GetComponent<Settingspan>();
            set.SetPopUp = settings;
            set.noint = k.Obj("noint", settings, false);
            set.facebookcoins = k.Obj("facebookcoins", settings);
            set.instagramcoins = k.Obj("instagramcoins", settings);
            mini.Settings = settings;
            mini.MiniGamesPanel = k.Get("MiniGamePanel");
            mini.GiftPan = k.Get("Giftpanel");

            var shop = k.Get("ShopPanelMain");
            foreach (var name in new[] { "BuyCoinsPanel", "FreeCoinsPanel", "OpenFreeCoinsPanel", "OpenBuyCoinsPanel" })
                k.Obj(name, shop, false);

            // The mini-game list: five entries, the game buttons, the older list and a test button.
            var panel = k.Get("MiniGamePanel");
            var list = k.Add<Minigamelist>(k.Obj("Minigamelist", panel));
            list.f1 = k.Obj("f1", list.gameObject);
            list.f2 = k.Obj("f2", list.gameObject, false);
            list.f3 = k.Obj("f3", list.gameObject, false);
            list.f4 = k.Obj("f4", list.gameObject, false);
            list.f5 = k.Obj("f5", list.gameObject, false);
            k.Add<GameMiniMAnager>(k.Obj("GameMiniMAnager", panel));
            k.Add<minigameList>(k.Obj("minigameList", panel));
            k.Add<test>(k.Obj("test", panel));
            mini.MiniGame = k.Add<Animator>(panel);

            // The scratch marks left by a hand tap; an animation event hides them again.
            var scratch = k.Obj("Grebe", canvas, false);
            k.Add<RectTransform>(scratch);
            k.Add<NovoGrebanje>(scratch).Grebe = scratch;
        }

        static void HouseCharacter(SceneKit k, RoomManager room)
        {
            var character = k.Obj("Character");
            room.Character = character;
            var anim = k.Add<Animator>(character);
            k.Add<AudioSource>(character);
            k.Add<CharacterSoundPlayer>(character);
            k.Add<ROTATECHARACTER>(character);
            anim.AddStateBehaviour("HeadTouch", new PlayHii { tmp = character });
            anim.AddTransition("Cuddle", "Cuddle Iddle", 1f);
            // The one-off reactions no script ends run back to idle when their clip ends.
            foreach (var state in new[] { "Rep", "HeadTouch", "Head Touch2", "Fall", "Right Leg", "Right Leg2", "Left Leg", "Left Leg2", "Stomach Touch", "Cuddle End", "Sleep Wake", "Eat Second", "Eat Lag", "NoLag" })
                anim.AddTransition(state, "1_Idle", 1f);
            anim.AddTransition("HeadTouchsleep", "Sleep", 1f);
            character.transform.position = new Vector3(0, -1.5f, 0);

            foreach (var name in new[] { "odelo", "haljina", "Kape" })
                k.Obj(name, character);
            // Shown by animation events, hidden again by the sound player.
            foreach (var name in new[] { "food", "EfekatVatra", "EfekatZvezdice" })
                k.Obj(name, character, false);
            // The touch areas, boxes around the body parts (the character is about 3 units tall).
            k.Add<Play>(Part(k, character, "playCollider", new Vector3(0, 0, 0), new Vector3(1.2f, 1, 1)));
            // The mouth is a trigger: EatFood feeds on the food that stays in it.
            var mouth = Part(k, character, "eatCollider", new Vector3(0, 0.9f, -0.1f), new Vector3(0.6f, 0.4f, 1));
            mouth.GetComponent<BoxCollider>().isTrigger = true;
            k.Add<EatFood>(mouth);
            k.Add<HeadTouch>(Part(k, character, "headCollider", new Vector3(0, 1.5f, 0), new Vector3(1.4f, 0.8f, 1)));
            k.Add<HandTouch>(Part(k, character, "handColliderLeft", new Vector3(-0.8f, 0.2f, 0), new Vector3(0.4f, 0.6f, 1)));
            k.Add<HandTouch>(Part(k, character, "handColliderRight", new Vector3(0.8f, 0.2f, 0), new Vector3(0.4f, 0.6f, 1)));
            var feet = k.Obj("footCollider", character);
            feet.transform.localPosition = Vector3.zero;
            k.Add<touchFoot>(Part(k, feet, "touchFoot", new Vector3(0.4f, -1.4f, 0), new Vector3(0.5f, 0.4f, 1)));
            k.Add<foottouchl>(Part(k, feet, "foottouchl", new Vector3(-0.4f, -1.4f, 0), new Vector3(0.5f, 0.4f, 1)));
            k.Add<Rep>(Part(k, character, "RepCollider", new Vector3(0.7f, -0.9f, 0), new Vector3(0.5f, 0.4f, 1)));
            room.After = k.Add<ParticleSystem>(k.Obj("After", character));

            // The floor shadow under the right foot; RoomManager shows it in the living room.
            var shadows = k.Obj("Shadows");
            k.Add<Shadow>(shadows);
            var shadow = k.Obj("ShadowScript", shadows);
            shadow.transform.position = new Vector3(0, -3.1f, 0);
            k.Add<SpriteRenderer>(shadow);
            k.Add<ShadowScript>(shadow).refLeg = k.Get("touchFoot").transform;
            var neck = k.Add<RotateNeck>(k.Obj("RotateNeck", character));
            neck.lookingObj = k.Obj("Neck", character).transform;
            neck.otherAnimator = anim;

            // Where the character stands in each room (the camera shows x -2.8..2.8, y -5..5).
            room.CharacterLivingRoomPostion = new Vector3(0, -1.5f, 0);
            room.CharacterLivingRoomScale = new Vector3(1, 1, 1);
            room.CharacterLivingRoomRotation = new Vector3(0, 180, 0);
            // DragFood moves a food only above y 0.7, so the kitchen pose puts the mouth there.
            room.CharacterKitchenPostion = new Vector3(0.6f, 0.5f, 0);
            room.CharacterKithchenScale = new Vector3(0.9f, 0.9f, 0.9f);
            room.CharacterKitchenRotation = new Vector3(0, 160, 0);
            room.CharacterWCPostion = new Vector3(0.8f, -1.8f, 0);
            room.CharacterWCScale = new Vector3(0.85f, 0.85f, 0.85f);
            room.CharacterWCRotation = new Vector3(0, 200, 0);
            room.CharacterWCPostionToilet = new Vector3(1.2f, -1.1f, 0);
            room.CharacterWCScaleToilet = new Vector3(0.8f, 0.8f, 0.8f);
            room.CharacterWCRotationToilet = new Vector3(0, 190, 0);
            room.CharacterBedRoomPostion = new Vector3(-0.4f, -0.9f, 0);
            room.CharacterBedRoomScale = new Vector3(0.95f, 0.95f, 0.95f);
            room.CharacterBedRoomRotation = new Vector3(0, 170, 0);
            room.CharacterSuperMarketPosition = new Vector3(-1.9f, -3.6f, 0);
            room.GymRPosition = new Vector3(-0.2f, -1.7f, 0);
            room.GymRotation = new Vector3(0, 185, 0);
            room.PresvlacenjePostion = new Vector3(0, -1.2f, 0);
            room.PresvlacenjeScale = new Vector3(1.1f, 1.1f, 1.1f);
            room.PresvlacenjeRotation = new Vector3(0, 175, 0);
            room.PausePosition = new Vector3(0.8f, -3.2f, 0);
            // The shower pose: under the shower head's track, the chest at world y -0.5.
            room.showerpos = new Vector3(2, -0.95f, 0);
            room.showerrot = new Vector3(0, 210, 0);
            room.showerscale = new Vector3(0.9f, 0.9f, 0.9f);
        }

        static BoxCollider Box(SceneKit k, GameObject go, Vector3 size)
        {
            var box = k.Add<BoxCollider>(go);
            box.size = size;
            return box;
        }

        // A body part of the character: a box at a place relative to the character.
        static GameObject Part(SceneKit k, GameObject parent, string name, Vector3 at, Vector3 size)
        {
            var go = k.Obj(name, parent);
            go.transform.localPosition = at;
            Box(k, go, size);
            return go;
        }
    }
}
