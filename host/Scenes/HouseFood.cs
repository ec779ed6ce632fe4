using System.Collections.Generic;
using Stores;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The supermarket (three shelves of three slots, labels, background), the kitchen's food
        /// slots with their counts and the food prefab. The fridge and the mouth (eatCollider with
        /// EatFood) are House()'s.
        /// </summary>
        static partial void HouseFood(SceneKit k)
        {
            var managers = k.Obj("Managers");
            var shelf = k.Add<FoodShelfManager>(managers);
            var inventory = k.Add<InventoryManager>(managers);
            var market = k.Obj("Supermarket");
            var kitchen = k.Obj("Kitchen");

            shelf.foodTypes = new[] { "desserts", "drinks", "fast-food", "fruits", "meals", "vegetables", "potions" };
            shelf.foodContainers = new GameObject[0];
            shelf.foodInCart = new List<GameObject>();
            shelf.foodShelf1 = FoodShelf(k, market, 1);
            shelf.foodShelf2 = FoodShelf(k, market, 2);
            shelf.foodShelf3 = FoodShelf(k, market, 3);
            k.Add<MeshRenderer>(k.Obj("Background", market));
            shelf.FoodTypeDisplay = k.Add<TextMesh>(k.Obj("FoodTypeDisplay", market));
            for (int i = 1; i <= 3; i++)
            {
                k.Add<TextMesh>(k.Obj("shelf" + i + "Price", k.Obj("ShelfPrice" + i, market)));
                k.Add<TextMesh>(k.Obj("shelf" + i + "Restors", k.Obj("ShelfRestor" + i, market)));
            }

            // The prefab stands off screen; bought copies and kitchen foods are its clones.
            var prefab = k.Obj("foodPrefab");
            prefab.tag = "food";
            prefab.transform.position = new Vector3(0, -20, 0);
            k.Add<MeshRenderer>(prefab);
            k.Add<BoxCollider>(prefab).size = new Vector3(0.8f, 0.8f, 0.8f);
            k.Add<DragFood>(prefab);
            shelf.foodPrefab = prefab;
            inventory.foodPrefab = prefab;

            // The kitchen's food slots (FoodKontejer) on its food canvas, as their counts are UI
            // texts; arrangement hides both. A slot's picture shows while it holds a food; the
            // first three are Checkfood's, which shows the "+" while none of them shows.
            var arrangement = k.Add<ArrangementManager>(managers);
            arrangement.foodCanvas = k.Obj("foodCanvas", kitchen);
            var slots = arrangement.FoodKontejer = k.Obj("FoodKontejer", arrangement.foodCanvas);
            inventory.foodContainers = new FoodContainer[6];
            for (int i = 0; i < 6; i++)
            {
                var slot = k.Obj("foodContainer" + (i + 1), slots);
                slot.transform.position = new Vector3(-2.25f + 0.9f * i, -3.5f, 0);
                k.Add<MeshRenderer>(slot).enabled = false;
                inventory.foodContainers[i] = new FoodContainer { container = slot, count = k.Add<Text>(k.Obj("foodCount" + (i + 1), slot)) };
            }
            var plus = k.Get("Checkfood").GetComponent<Checkfood>();
            plus.slika1 = inventory.foodContainers[0].container;
            plus.slika2 = inventory.foodContainers[1].container;
            plus.slika3 = inventory.foodContainers[2].container;
        }

        // One shelf row of three slots, each a buyable item: renderer, animator, BuyFood. The rows
        // stand above the pet, which waits at the bottom left with its mouth clear of them.
        static GameObject[] FoodShelf(SceneKit k, GameObject market, int row)
        {
            var slots = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                slots[i] = k.Obj("foodShelf" + row + "_" + (i + 1), market);
                slots[i].transform.position = new Vector3(-1.5f + 1.5f * i, 6.3f - 2.5f * row, 0);
                k.Add<MeshRenderer>(slots[i]);
                k.Add<BoxCollider>(slots[i]);
                k.Add<Animator>(slots[i]);
                k.Add<BuyFood>(slots[i]);
            }
            return slots;
        }
    }
}
