using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Arrangement and wardrobe: an item container (InstantiateItems) for each room category in
        /// its room and for each wardrobe category on the character, the rooms' arrangement canvases,
        /// the arrangement panel with its texts and buttons, and the eye materials.
        /// </summary>
        static partial void HouseItems(SceneKit k)
        {
            var managers = k.Obj("Managers");
            var arrangement = k.Add<ArrangementManager>(managers);
            var wardrobe = k.Add<WardrobeMenager>(managers);
            var canvas = k.Obj("Canvas");
            var character = k.Obj("Character");

            ItemsContainers(k, k.Obj("livingRoom"), "item-container", "living-room", "tv", "carpet", "wall", "floor", "picture");
            ItemsContainers(k, k.Obj("Kitchen"), "item-container", "kitchen", "fridge1", "window", "table");
            ItemsContainers(k, k.Obj("WC"), "item-container", "wc", "tile", "toilet", "carpet", "curtain");
            ItemsContainers(k, k.Obj("BedRoom"), "item-container", "bed-room", "lamp", "bed-clothes", "bed");
            // Eyes change through CicleEyes; the outfits sit on the suit and the dress RoomManager switches.
            ItemsContainers(k, k.Obj("Kape", character), "wardrobe-container", "wardrobe", "hats");
            ItemsContainers(k, character, "wardrobe-container", "wardrobe", "glasses", "fur");
            ItemsContainers(k, k.Obj("odelo", character), "wardrobe-container", "wardrobe", "clothes");
            ItemsContainers(k, k.Obj("haljina", character), "wardrobe-container", "wardrobe", "haljine");
            foreach (var eye in new[] { "leftEye", "rightEye" })
                k.Add<MeshRenderer>(k.Obj(eye, character)).sharedMaterial = new Material { name = eye };
            wardrobe.leftEye = k.Obj("leftEye").GetComponent<MeshRenderer>().sharedMaterial;
            wardrobe.rightEye = k.Obj("rightEye").GetComponent<MeshRenderer>().sharedMaterial;

            foreach (var name in new[] { "livingRoomArrangementCanvas", "KitchenArrangementCanvas", "WCArrangementCanvas", "BedRoomArrangementCanvas", "GymArrangmentCanvas" })
                k.Obj(name, canvas, false);
            var panel = k.Obj("arrangementPanel", canvas, false);
            arrangement.arrangementPanel = panel;
            arrangement.itemTitle = k.Add<Text>(k.Obj("itemTitle", panel));
            arrangement.itemPriceText = k.Add<Text>(k.Obj("itemPriceText", panel));
            arrangement.levelUnlockDisplay = k.Obj("levelUnlockDisplay", panel);
            arrangement.itemUnlockLevelText = k.Add<Text>(k.Obj("itemUnlockLevelText", arrangement.levelUnlockDisplay));
            arrangement.lockImage = k.Obj("lockImage", panel, false);
            arrangement.buyButton = k.Obj("buyButton", panel);
            arrangement.selectButton = k.Obj("selectButton", panel, false);
            arrangement.playerUI = k.Obj("playerUI", canvas);
            arrangement.enterArrangementButton = k.Obj("enterArrangementButton", canvas);
            arrangement.exitArrangementButton = k.Obj("exitArrangementButton", canvas, false);

            // One panel and one set of buttons serve both modes.
            wardrobe.ArrangementPanel = panel;
            wardrobe.PlayerUI = arrangement.playerUI;
            wardrobe.EnterArrangementMode = arrangement.enterArrangementButton;
            wardrobe.WardrobeCanvas = k.Obj("WarderobeCanvas", canvas, false);
            wardrobe.ExitWardrobeMode = k.Obj("ExitWardrobeMode", canvas, false);

            // What the two modes move, hide and show: the pet, the lamp switch, the shower, the mic
            // icon, the wardrobe and arrangement icons (each with its click animation) and the
            // console's collider. The soap and the kitchen's food slots are HouseBath's and HouseFood's.
            arrangement.character = character;
            arrangement.prekidac = k.Get("Lampa");
            arrangement.shower = k.Get("Shower");
            arrangement.PushRecord = k.Get("MicObject");
            arrangement.EnterWardrobeMode = wardrobe.EnterWardrobeMode = k.Get("WarderobeIcon");
            wardrobe.WarderobeAnim = k.Add<Animator>(wardrobe.EnterWardrobeMode);
            arrangement.ArangmentIcon = k.Add<Animator>(k.Get("ArrangeIcon"));
            arrangement.consolegame = k.Get("MiniGames").GetComponent<BoxCollider2D>();
        }

        // One container a category, named "<room>-<category>", under parent.
        static void ItemsContainers(SceneKit k, GameObject parent, string tag, string room, params string[] categories)
        {
            foreach (var category in categories)
            {
                var go = k.Obj(room + "-" + category, parent);
                go.tag = tag;
                k.Add<MeshRenderer>(go);
                // Tapped to open its panel; it stands behind the pet's touch areas.
                k.Add<BoxCollider>(go).center = new Vector3(0, 0, 1.5f);
                var items = k.Add<InstantiateItems>(go);
                items.room = room;
                items.category = category;
            }
        }
    }
}
